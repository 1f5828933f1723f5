using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// SAC ledger values of a step, one column per credit kind; it shares Sec_Orden with
    /// ShrT_Secuencia. Sec_Orden is the key.
    /// </summary>
    public class ShrT_LibroSAC
    {
        /// <summary>Obtiene o establece el valor de Sec_Orden.</summary>
        /// <value>Sec_Orden.</value>
        public string Sec_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Acum01NoRestConDev.</summary>
        /// <value>Sac_Acum01NoRestConDev.</value>
        public long? Sac_Acum01NoRestConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Acum01RestSinDev.</summary>
        /// <value>Sac_Acum01RestSinDev.</value>
        public long? Sac_Acum01RestSinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Acum01RestConDev.</summary>
        /// <value>Sac_Acum01RestConDev.</value>
        public long? Sac_Acum01RestConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Credito01Ipe.</summary>
        /// <value>Sac_Credito01Ipe.</value>
        public long? Sac_Credito01Ipe { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Acum31ConDerechoDev.</summary>
        /// <value>Sac_Acum31ConDerechoDev.</value>
        public long? Sac_Acum31ConDerechoDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Acum31SinDerechoDev.</summary>
        /// <value>Sac_Acum31SinDerechoDev.</value>
        public long? Sac_Acum31SinDerechoDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_CredTotDisponible.</summary>
        /// <value>Sac_CredTotDisponible.</value>
        public long? Sac_CredTotDisponible { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_MontoTasa1.</summary>
        /// <value>Sac_MontoTasa1.</value>
        public long? Sac_MontoTasa1 { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_MontoTasa2.</summary>
        /// <value>Sac_MontoTasa2.</value>
        public long? Sac_MontoTasa2 { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_MontoTasa3.</summary>
        /// <value>Sac_MontoTasa3.</value>
        public long? Sac_MontoTasa3 { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_RegBNoRes2020SinDev.</summary>
        /// <value>Sac_RegBNoRes2020SinDev.</value>
        public long? Sac_RegBNoRes2020SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_RegBNoRes2020ConDev.</summary>
        /// <value>Sac_RegBNoRes2020ConDev.</value>
        public long? Sac_RegBNoRes2020ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Acum01NoRestSinDev.</summary>
        /// <value>Sac_Acum01NoRestSinDev.</value>
        public long? Sac_Acum01NoRestSinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_CreditoArt21.</summary>
        /// <value>Sac_CreditoArt21.</value>
        public long? Sac_CreditoArt21 { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_TasaCreditoVigente.</summary>
        /// <value>Sac_TasaCreditoVigente.</value>
        public decimal? Sac_TasaCreditoVigente { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_TasaEfectiva.</summary>
        /// <value>Sac_TasaEfectiva.</value>
        public decimal? Sac_TasaEfectiva { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_TasaIpe.</summary>
        /// <value>Sac_TasaIpe.</value>
        public decimal? Sac_TasaIpe { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Acum01ConDerechoDev.</summary>
        /// <value>Sac_Acum01ConDerechoDev.</value>
        public long? Sac_Acum01ConDerechoDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Acum01SinDerechoDev.</summary>
        /// <value>Sac_Acum01SinDerechoDev.</value>
        public long? Sac_Acum01SinDerechoDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_SubTotal.</summary>
        /// <value>Sac_SubTotal.</value>
        public bool Sac_SubTotal { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Fecha.</summary>
        /// <value>Sac_Fecha.</value>
        public DateTime? Sac_Fecha { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It is the ledger step with the same
        /// Sec_Orden.
        /// </summary>
        public virtual ShrT_Secuencia ShrT_Secuencia { set; get; }
    }
}
