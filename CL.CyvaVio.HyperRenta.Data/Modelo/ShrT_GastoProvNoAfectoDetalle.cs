using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Non-affected provisioned expense of a taxpayer, with its provisioned balance and payment,
    /// historical and adjusted. Gnd_Id is the key.
    /// </summary>
    public class ShrT_GastoProvNoAfectoDetalle
    {
        /// <summary>Obtiene o establece el valor de Gnd_Id.</summary>
        /// <value>Gnd_Id.</value>
        public int Gnd_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Agr_Id.</summary>
        /// <value>Agr_Id.</value>
        public int? Agr_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Gna_Id.</summary>
        /// <value>Gna_Id.</value>
        public int Gna_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Gnd_AnnioProv.</summary>
        /// <value>Gnd_AnnioProv.</value>
        public decimal Gnd_AnnioProv { set; get; }
        /// <summary>Obtiene o establece el valor de Gnd_Descripcion.</summary>
        /// <value>Gnd_Descripcion.</value>
        public string Gnd_Descripcion { set; get; }
        /// <summary>Obtiene o establece el valor de Gnd_SaldoProv.</summary>
        /// <value>Gnd_SaldoProv.</value>
        public long Gnd_SaldoProv { set; get; }
        /// <summary>Obtiene o establece el valor de Gnd_MontoPagado.</summary>
        /// <value>Gnd_MontoPagado.</value>
        public long Gnd_MontoPagado { set; get; }
        /// <summary>Obtiene o establece el valor de Gnd_FechaPago.</summary>
        /// <value>Gnd_FechaPago.</value>
        public DateTime Gnd_FechaPago { set; get; }
        /// <summary>Obtiene o establece el valor de Gnd_MontoPagadoAct.</summary>
        /// <value>Gnd_MontoPagadoAct.</value>
        public long Gnd_MontoPagadoAct { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Agr_Id to the
        /// ShrT_AgregadoAdeudado row.
        /// </summary>
        public virtual ShrT_AgregadoAdeudado ShrT_AgregadoAdeudado { set; get; }
    }
}
