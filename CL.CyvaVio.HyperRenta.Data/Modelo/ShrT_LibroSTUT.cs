using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// STUT ledger value of a step; it shares Sec_Orden with ShrT_Secuencia. Sec_Orden is the key.
    /// </summary>
    public class ShrT_LibroSTUT
    {
        /// <summary>Obtiene o establece el valor de Sec_Orden.</summary>
        /// <value>Sec_Orden.</value>
        public string Sec_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Stu_Valor.</summary>
        /// <value>Stu_Valor.</value>
        public long? Stu_Valor { set; get; }
        /// <summary>Obtiene o establece el valor de Stu_Fecha.</summary>
        /// <value>Stu_Fecha.</value>
        public DateTime? Stu_Fecha { set; get; }
        /// <summary>Obtiene o establece el valor de Stu_SubTotal.</summary>
        /// <value>Stu_SubTotal.</value>
        public bool Stu_SubTotal { set; get; }
    }
}
