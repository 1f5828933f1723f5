namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Rates in force for a ledger step; it shares Sec_Orden with ShrT_Secuencia. Sec_Orden is the
    /// key.
    /// </summary>
    public class ShrT_LibroContexto
    {
        /// <summary>Obtiene o establece el valor de Sec_Orden.</summary>
        /// <value>Sec_Orden.</value>
        public string Sec_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Lct_TasaCreditoVigente.</summary>
        /// <value>Lct_TasaCreditoVigente.</value>
        public decimal? Lct_TasaCreditoVigente { set; get; }
        /// <summary>Obtiene o establece el valor de Lct_TasaEfectiva.</summary>
        /// <value>Lct_TasaEfectiva.</value>
        public decimal Lct_TasaEfectiva { set; get; }
        /// <summary>Obtiene o establece el valor de Lct_TasaIpe.</summary>
        /// <value>Lct_TasaIpe.</value>
        public decimal Lct_TasaIpe { set; get; }
    }
}
