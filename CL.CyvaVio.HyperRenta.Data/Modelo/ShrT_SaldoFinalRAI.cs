namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Closing figures used for the final RAI: own and contributed capital and the FUR balance.
    /// Fra_Id is the key.
    /// </summary>
    public class ShrT_SaldoFinalRAI
    {
        /// <summary>Obtiene o establece el valor de Fra_Id.</summary>
        /// <value>Fra_Id.</value>
        public int Fra_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Fra_CapitalPropio.</summary>
        /// <value>Fra_CapitalPropio.</value>
        public long? Fra_CapitalPropio { set; get; }
        /// <summary>Obtiene o establece el valor de Fra_CapitalAportado.</summary>
        /// <value>Fra_CapitalAportado.</value>
        public long? Fra_CapitalAportado { set; get; }
        /// <summary>Obtiene o establece el valor de Fra_CapitalPropioNegativo.</summary>
        /// <value>Fra_CapitalPropioNegativo.</value>
        public long? Fra_CapitalPropioNegativo { set; get; }
        /// <summary>Obtiene o establece el valor de Fra_SaldoFUR.</summary>
        /// <value>Fra_SaldoFUR.</value>
        public long? Fra_SaldoFUR { set; get; }
        /// <summary>Obtiene o establece el valor de Fra_SobrePrecio.</summary>
        /// <value>Fra_SobrePrecio.</value>
        public long? Fra_SobrePrecio { set; get; }
    }
}
