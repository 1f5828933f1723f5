using System.Runtime.Serialization;
using System.ServiceModel;

namespace CL.CyvaVio.HyperRenta.Win.WsParametros
{
    // Contract of the economic parameters web service (an ASMX service spoken to as SOAP 1.1
    // through BasicHttpBinding) that ServiceSoapClient implements and calls: monthly values (UF,
    // UTM, IPC ...) by period and type, and daily values by date or period.

    /// <summary>Operations of the parameters service.</summary>
    [ServiceContract(Namespace = Ns.Servicio, ConfigurationName = "WsParametros.ServiceSoap")]
    public interface ServiceSoap
    {
        /// <summary>Every monthly parameter of a period.</summary>
        [OperationContract(Action = Ns.Servicio + "TraerLstParam", ReplyAction = "*")]
        TraerLstParamResponse TraerLstParam(TraerLstParamRequest request);

        /// <summary>The monthly parameters of one type over a period.</summary>
        [OperationContract(Action = Ns.Servicio + "TraerLstTipoParam", ReplyAction = "*")]
        TraerLstTipoParamResponse TraerLstTipoParam(TraerLstTipoParamRequest request);

        /// <summary>The parameter of one type for a month.</summary>
        [OperationContract(Action = Ns.Servicio + "TraerParamXTipoMesAnio", ReplyAction = "*")]
        TraerParamXTipoMesAnioResponse TraerParamXTipoMesAnio(TraerParamXTipoMesAnioRequest request);

        /// <summary>The daily parameter of one type for a date.</summary>
        [OperationContract(Action = Ns.Servicio + "TraerParamDiarioXTipoFecha", ReplyAction = "*")]
        TraerParamDiarioXTipoFechaResponse TraerParamDiarioXTipoFecha(TraerParamDiarioXTipoFechaRequest request);

        /// <summary>The daily parameters of one type between two dates.</summary>
        [OperationContract(Action = Ns.Servicio + "TraerParamDiarioXTipoPeriodo", ReplyAction = "*")]
        TraerParamDiarioXTipoPeriodoResponse TraerParamDiarioXTipoPeriodo(TraerParamDiarioXTipoPeriodoRequest request);
    }

    /// <summary>XML namespace of the service's messages and types (the ASMX default).</summary>
    internal static class Ns
    {
        /// <summary>
        /// Must equal the service's namespace exactly. The SOAP actions and every element name are
        /// built from it, so any change makes the service fail to recognise the calls.
        /// </summary>
        public const string Servicio = "http://tempuri.org/";
    }

    #region Tipos

    /// <summary>A monthly parameter value.</summary>
    [DataContract(Namespace = Ns.Servicio)]
    public class Parametro
    {
        /// <summary>
        /// Order gives the element sequence the service writes. DataContractSerializer reads
        /// members in order, and an element out of sequence is ignored, leaving the default value.
        /// </summary>
        [DataMember(Order = 0)] public string Tipo { get; set; }
        [DataMember(Order = 1)] public int Mes { get; set; }
        [DataMember(Order = 2)] public int Anio { get; set; }
        [DataMember(Order = 3)] public double Valor { get; set; }
    }

    /// <summary>A list of monthly parameter values.</summary>
    [DataContract(Namespace = Ns.Servicio)]
    public class LstParam
    {
        [DataMember(Order = 0)] public Parametro[] Items { get; set; }
    }

    /// <summary>A daily parameter value; Fecha as the service writes it.</summary>
    [DataContract(Namespace = Ns.Servicio)]
    public class ParamDiario
    {
        [DataMember(Order = 0)] public string Tipo { get; set; }
        /// <summary>
        /// Kept as the service's text; nothing here parses it as a date.
        /// </summary>
        [DataMember(Order = 1)] public string Fecha { get; set; }
        [DataMember(Order = 2)] public double Valor { get; set; }
    }

    #endregion

    #region TraerLstParam

    /// <summary>
    /// Unwrapped, so the single body member is itself the operation's element. Its Name must be the
    /// operation name in a request and the name plus "Response" in a reply.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class TraerLstParamRequest
    {
        [MessageBodyMember(Name = "TraerLstParam", Namespace = Ns.Servicio, Order = 0)]
        public TraerLstParamRequestBody Body;
    }

    [DataContract(Namespace = Ns.Servicio)]
    public class TraerLstParamRequestBody
    {
        [DataMember(Order = 0)] public int Mesini;
        /// <summary>
        /// Names and casing as the service spells them (Mesini, anioini); XML names are
        /// case-sensitive, so renaming a field breaks the call.
        /// </summary>
        [DataMember(Order = 1)] public int anioini;
        [DataMember(Order = 2)] public int Mesf;
        [DataMember(Order = 3)] public int aniof;
    }

    [MessageContract(IsWrapped = false)]
    public class TraerLstParamResponse
    {
        [MessageBodyMember(Name = "TraerLstParamResponse", Namespace = Ns.Servicio, Order = 0)]
        public TraerLstParamResponseBody Body;
    }

    [DataContract(Namespace = Ns.Servicio)]
    public class TraerLstParamResponseBody
    {
        /// <summary>
        /// When the reply carries no result element this stays null; callers must check before
        /// reading Items.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public LstParam TraerLstParamResult;
    }

    #endregion

    #region TraerLstTipoParam

    [MessageContract(IsWrapped = false)]
    public class TraerLstTipoParamRequest
    {
        [MessageBodyMember(Name = "TraerLstTipoParam", Namespace = Ns.Servicio, Order = 0)]
        public TraerLstTipoParamRequestBody Body;
    }

    [DataContract(Namespace = Ns.Servicio)]
    public class TraerLstTipoParamRequestBody
    {
        [DataMember(Order = 0)] public int Mesini;
        [DataMember(Order = 1)] public int anioini;
        [DataMember(Order = 2)] public int Mesf;
        [DataMember(Order = 3)] public int aniof;
        /// <summary>
        /// A null Tipo is left out of the message rather than sent as nil.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 4)] public string Tipo;
    }

    [MessageContract(IsWrapped = false)]
    public class TraerLstTipoParamResponse
    {
        [MessageBodyMember(Name = "TraerLstTipoParamResponse", Namespace = Ns.Servicio, Order = 0)]
        public TraerLstTipoParamResponseBody Body;
    }

    [DataContract(Namespace = Ns.Servicio)]
    public class TraerLstTipoParamResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)] public LstParam TraerLstTipoParamResult;
    }

    #endregion

    #region TraerParamXTipoMesAnio

    [MessageContract(IsWrapped = false)]
    public class TraerParamXTipoMesAnioRequest
    {
        [MessageBodyMember(Name = "TraerParamXTipoMesAnio", Namespace = Ns.Servicio, Order = 0)]
        public TraerParamXTipoMesAnioRequestBody Body;
    }

    [DataContract(Namespace = Ns.Servicio)]
    public class TraerParamXTipoMesAnioRequestBody
    {
        /// <summary>
        /// Here the type comes first, unlike TraerLstTipoParam, because each body follows its own
        /// operation's parameter order.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string tipo;
        [DataMember(Order = 1)] public int mes;
        [DataMember(Order = 2)] public int anio;
    }

    [MessageContract(IsWrapped = false)]
    public class TraerParamXTipoMesAnioResponse
    {
        [MessageBodyMember(Name = "TraerParamXTipoMesAnioResponse", Namespace = Ns.Servicio, Order = 0)]
        public TraerParamXTipoMesAnioResponseBody Body;
    }

    [DataContract(Namespace = Ns.Servicio)]
    public class TraerParamXTipoMesAnioResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)] public Parametro TraerParamXTipoMesAnioResult;
    }

    #endregion

    #region TraerParamDiarioXTipoFecha

    [MessageContract(IsWrapped = false)]
    public class TraerParamDiarioXTipoFechaRequest
    {
        [MessageBodyMember(Name = "TraerParamDiarioXTipoFecha", Namespace = Ns.Servicio, Order = 0)]
        public TraerParamDiarioXTipoFechaRequestBody Body;
    }

    [DataContract(Namespace = Ns.Servicio)]
    public class TraerParamDiarioXTipoFechaRequestBody
    {
        /// <summary>
        /// Sent as given. The date format the service expects is up to the caller.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public string fecha;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string tipo;
    }

    [MessageContract(IsWrapped = false)]
    public class TraerParamDiarioXTipoFechaResponse
    {
        [MessageBodyMember(Name = "TraerParamDiarioXTipoFechaResponse", Namespace = Ns.Servicio, Order = 0)]
        public TraerParamDiarioXTipoFechaResponseBody Body;
    }

    [DataContract(Namespace = Ns.Servicio)]
    public class TraerParamDiarioXTipoFechaResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)] public ParamDiario TraerParamDiarioXTipoFechaResult;
    }

    #endregion

    #region TraerParamDiarioXTipoPeriodo

    [MessageContract(IsWrapped = false)]
    public class TraerParamDiarioXTipoPeriodoRequest
    {
        [MessageBodyMember(Name = "TraerParamDiarioXTipoPeriodo", Namespace = Ns.Servicio, Order = 0)]
        public TraerParamDiarioXTipoPeriodoRequestBody Body;
    }

    [DataContract(Namespace = Ns.Servicio)]
    public class TraerParamDiarioXTipoPeriodoRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)] public string fecha;
        [DataMember(EmitDefaultValue = false, Order = 1)] public string fechafin;
        [DataMember(EmitDefaultValue = false, Order = 2)] public string tipo;
    }

    [MessageContract(IsWrapped = false)]
    public class TraerParamDiarioXTipoPeriodoResponse
    {
        [MessageBodyMember(Name = "TraerParamDiarioXTipoPeriodoResponse", Namespace = Ns.Servicio, Order = 0)]
        public TraerParamDiarioXTipoPeriodoResponseBody Body;
    }

    [DataContract(Namespace = Ns.Servicio)]
    public class TraerParamDiarioXTipoPeriodoResponseBody
    {
        /// <summary>
        /// Null when the service returns no element, not an empty array.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 0)] public ParamDiario[] TraerParamDiarioXTipoPeriodoResult;
    }

    #endregion
}
