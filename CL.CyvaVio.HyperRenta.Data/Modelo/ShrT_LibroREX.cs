using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// REX ledger values of a step, one column per exempt-income kind; it shares Sec_Orden with
    /// ShrT_Secuencia. Sec_Orden is the key.
    /// </summary>
    public class ShrT_LibroREX
    {
        /// <summary>Obtiene o establece el valor de Sec_Orden.</summary>
        /// <value>Sec_Orden.</value>
        public string Sec_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Rex_ExentoGc.</summary>
        /// <value>Rex_ExentoGc.</value>
        public long? Rex_ExentoGc { set; get; }
        /// <summary>Obtiene o establece el valor de Rex_Inr.</summary>
        /// <value>Rex_Inr.</value>
        public long? Rex_Inr { set; get; }
        /// <summary>Obtiene o establece el valor de Rex_OtrasRentas.</summary>
        /// <value>Rex_OtrasRentas.</value>
        public long? Rex_OtrasRentas { set; get; }
        /// <summary>Obtiene o establece el valor de Rex_RentasRap.</summary>
        /// <value>Rex_RentasRap.</value>
        public long? Rex_RentasRap { set; get; }
        /// <summary>Obtiene o establece el valor de Rex_RtaIsFut.</summary>
        /// <value>Rex_RtaIsFut.</value>
        public long? Rex_RtaIsFut { set; get; }
        /// <summary>Obtiene o establece el valor de Rex_RentasExcesoDistrD.</summary>
        /// <value>Rex_RentasExcesoDistrD.</value>
        public long? Rex_RentasExcesoDistrD { set; get; }
        /// <summary>Obtiene o establece el valor de Rex_RentasG31121983.</summary>
        /// <value>Rex_RentasG31121983.</value>
        public long? Rex_RentasG31121983 { set; get; }
        /// <summary>Obtiene o establece el valor de Rex_RenCapPopu.</summary>
        /// <value>Rex_RenCapPopu.</value>
        public long? Rex_RenCapPopu { set; get; }
        /// <summary>Obtiene o establece el valor de Rex_SubTotal.</summary>
        /// <value>Rex_SubTotal.</value>
        public bool Rex_SubTotal { set; get; }
        /// <summary>Obtiene o establece el valor de Rex_Fecha.</summary>
        /// <value>Rex_Fecha.</value>
        public DateTime? Rex_Fecha { set; get; }
    }
}
