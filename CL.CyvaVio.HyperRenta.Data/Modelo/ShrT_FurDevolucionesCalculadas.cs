using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Capital refund computed for a reinvestment, with the reductions it makes to each register.
    /// The amounts are nullable longs except the amount to refund. Dlc_IdDevolucionCalculadas is
    /// the key.
    /// </summary>
    public class ShrT_FurDevolucionesCalculadas
    {
        /// <summary>Obtiene o establece el valor de Dlc_IdDevolucionCalculadas.</summary>
        /// <value>Dlc_IdDevolucionCalculadas.</value>
        public int Dlc_IdDevolucionCalculadas { set; get; }
        /// <summary>Obtiene o establece el valor de XXX_SRutSocioAccionista.</summary>
        /// <value>XXX_SRutSocioAccionista.</value>
        public string XXX_SRutSocioAccionista { set; get; }
        /// <summary>Obtiene o establece el valor de Com_IAnnioEjercicio.</summary>
        /// <value>Com_IAnnioEjercicio.</value>
        public int? Com_IAnnioEjercicio { set; get; }
        /// <summary>Obtiene o establece el valor de Cld_DFechaDevolucion.</summary>
        /// <value>Cld_DFechaDevolucion.</value>
        public DateTime? Cld_DFechaDevolucion { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_NutilidaAfectaBruta.</summary>
        /// <value>Dlc_NutilidaAfectaBruta.</value>
        public long? Dlc_NutilidaAfectaBruta { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_NutilidadExentaBruta.</summary>
        /// <value>Dlc_NutilidadExentaBruta.</value>
        public long? Dlc_NutilidadExentaBruta { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_NutilidadAfectaCcred.</summary>
        /// <value>Dlc_NutilidadAfectaCcred.</value>
        public long? Dlc_NutilidadAfectaCcred { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_NutilidadAfectaScred.</summary>
        /// <value>Dlc_NutilidadAfectaScred.</value>
        public long? Dlc_NutilidadAfectaScred { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_DblMontoRebajaRasIrNois.</summary>
        /// <value>Dlc_DblMontoRebajaRasIrNois.</value>
        public long? Dlc_DblMontoRebajaRasIrNois { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_DblMontoRebajaRasInIdpc.</summary>
        /// <value>Dlc_DblMontoRebajaRasInIdpc.</value>
        public long? Dlc_DblMontoRebajaRasInIdpc { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_DblMontoRebajaRasImpExt.</summary>
        /// <value>Dlc_DblMontoRebajaRasImpExt.</value>
        public long? Dlc_DblMontoRebajaRasImpExt { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_DblMontoRebajaRasImpA21.</summary>
        /// <value>Dlc_DblMontoRebajaRasImpA21.</value>
        public long? Dlc_DblMontoRebajaRasImpA21 { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_DblMontoRebajaRasImpCdd.</summary>
        /// <value>Dlc_DblMontoRebajaRasImpCdd.</value>
        public long? Dlc_DblMontoRebajaRasImpCdd { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_DblMontoRebajaRasImpSdd.</summary>
        /// <value>Dlc_DblMontoRebajaRasImpSdd.</value>
        public long? Dlc_DblMontoRebajaRasImpSdd { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_DblMontoADevol.</summary>
        /// <value>Dlc_DblMontoADevol.</value>
        public long Dlc_DblMontoADevol { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_DblPorcImputado.</summary>
        /// <value>Dlc_DblPorcImputado.</value>
        public decimal Dlc_DblPorcImputado { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_DblMontoRebajaRasImpFut.</summary>
        /// <value>Dlc_DblMontoRebajaRasImpFut.</value>
        public long? Dlc_DblMontoRebajaRasImpFut { set; get; }
        /// <summary>Obtiene o establece el valor de Dlc_DblMontoRebajaRasIrNais.</summary>
        /// <value>Dlc_DblMontoRebajaRasIrNais.</value>
        public long? Dlc_DblMontoRebajaRasIrNais { set; get; }
    }
}
