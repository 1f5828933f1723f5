using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Context variable: one of a nullable amount, decimal, date or flag, under a nullable context
    /// code. Vcx_Id is the key.
    /// </summary>
    public class ShrT_VariableContexto
    {
        /// <summary>Obtiene o establece el valor de Vcx_Id.</summary>
        /// <value>Vcx_Id.</value>
        public int Vcx_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Vcx_ValorMonto.</summary>
        /// <value>Vcx_ValorMonto.</value>
        public long? Vcx_ValorMonto { set; get; }
        /// <summary>Obtiene o establece el valor de Vcx_ValorDecimal.</summary>
        /// <value>Vcx_ValorDecimal.</value>
        public decimal? Vcx_ValorDecimal { set; get; }
        /// <summary>Obtiene o establece el valor de Vcx_ValorFecha.</summary>
        /// <value>Vcx_ValorFecha.</value>
        public DateTime? Vcx_ValorFecha { set; get; }
        /// <summary>Obtiene o establece el valor de Vcx_FechaCreacion.</summary>
        /// <value>Vcx_FechaCreacion.</value>
        public DateTime Vcx_FechaCreacion { set; get; }
        /// <summary>Obtiene o establece el valor de Vcx_Contexto.</summary>
        /// <value>Vcx_Contexto.</value>
        public int? Vcx_Contexto { set; get; }
        /// <summary>Obtiene o establece el valor de Vcx_Flag.</summary>
        /// <value>Vcx_Flag.</value>
        public bool? Vcx_Flag { set; get; }
    }
}
