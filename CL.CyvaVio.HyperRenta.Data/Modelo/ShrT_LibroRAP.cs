using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// RAP ledger value of a step; it shares Sec_Orden with ShrT_Secuencia. Sec_Orden is the key.
    /// </summary>
    public class ShrT_LibroRAP
    {
        /// <summary>Obtiene o establece el valor de Sec_Orden.</summary>
        /// <value>Sec_Orden.</value>
        public string Sec_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Rap_Valor.</summary>
        /// <value>Rap_Valor.</value>
        public long? Rap_Valor { set; get; }
        /// <summary>Obtiene o establece el valor de Rap_SubTotal.</summary>
        /// <value>Rap_SubTotal.</value>
        public bool Rap_SubTotal { set; get; }
        /// <summary>Obtiene o establece el valor de Rap_Fecha.</summary>
        /// <value>Rap_Fecha.</value>
        public DateTime? Rap_Fecha { set; get; }
    }
}
