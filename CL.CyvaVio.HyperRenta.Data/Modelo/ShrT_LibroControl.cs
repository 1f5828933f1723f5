using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Control ledger value of a step; it shares Sec_Orden with ShrT_Secuencia. Sec_Orden is the
    /// key.
    /// </summary>
    public class ShrT_LibroControl
    {
        /// <summary>Obtiene o establece el valor de Sec_Orden.</summary>
        /// <value>Sec_Orden.</value>
        public string Sec_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Ctl_Fecha.</summary>
        /// <value>Ctl_Fecha.</value>
        public DateTime? Ctl_Fecha { set; get; }
        /// <summary>Obtiene o establece el valor de Ctl_Valor.</summary>
        /// <value>Ctl_Valor.</value>
        public long? Ctl_Valor { set; get; }
        /// <summary>Obtiene o establece el valor de Ctl_SubTotal.</summary>
        /// <value>Ctl_SubTotal.</value>
        public bool Ctl_SubTotal { set; get; }
    }
}
