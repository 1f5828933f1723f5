using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// DDAN ledger value of a step; it shares Sec_Orden with ShrT_Secuencia. Sec_Orden is the key.
    /// </summary>
    public class ShrT_LibroDDAN
    {
        /// <summary>Obtiene o establece el valor de Sec_Orden.</summary>
        /// <value>Sec_Orden.</value>
        public string Sec_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Dan_Valor.</summary>
        /// <value>Dan_Valor.</value>
        public long? Dan_Valor { set; get; }
        /// <summary>Obtiene o establece el valor de Dan_SubTotal.</summary>
        /// <value>Dan_SubTotal.</value>
        public bool Dan_SubTotal { set; get; }
        /// <summary>Obtiene o establece el valor de Dan_Fecha.</summary>
        /// <value>Dan_Fecha.</value>
        public DateTime? Dan_Fecha { set; get; }
    }
}
