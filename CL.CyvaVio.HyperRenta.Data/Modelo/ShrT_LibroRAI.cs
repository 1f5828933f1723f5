using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// RAI ledger value of a step; it shares Sec_Orden with ShrT_Secuencia. Sec_Orden is the key.
    /// </summary>
    public class ShrT_LibroRAI
    {
        /// <summary>Obtiene o establece el valor de Sec_Orden.</summary>
        /// <value>Sec_Orden.</value>
        public string Sec_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Rai_Valor.</summary>
        /// <value>Rai_Valor.</value>
        public long? Rai_Valor { set; get; }
        /// <summary>Obtiene o establece el valor de Rai_SubTotal.</summary>
        /// <value>Rai_SubTotal.</value>
        public bool Rai_SubTotal { set; get; }
        /// <summary>Obtiene o establece el valor de Rai_Fecha.</summary>
        /// <value>Rai_Fecha.</value>
        public DateTime? Rai_Fecha { set; get; }
    }
}
