namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Remaining balance of a taxed-income detail; Rda_IdDetalleAfecto points to the detail.
    /// Sda_IdDetalleAfecto is the key.
    /// </summary>
    public class ShrT_FurReinversionDetalleSdoAfecto
    {
        /// <summary>Obtiene o establece el valor de Sda_IdDetalleAfecto.</summary>
        /// <value>Sda_IdDetalleAfecto.</value>
        public int Sda_IdDetalleAfecto { set; get; }
        /// <summary>Obtiene o establece el valor de Rda_IdDetalleAfecto.</summary>
        /// <value>Rda_IdDetalleAfecto.</value>
        public int Rda_IdDetalleAfecto { set; get; }
        /// <summary>Obtiene o establece el valor de Sda_DblTasa.</summary>
        /// <value>Sda_DblTasa.</value>
        public decimal? Sda_DblTasa { set; get; }
        /// <summary>Obtiene o establece el valor de Sda_DblUtilidadBruta.</summary>
        /// <value>Sda_DblUtilidadBruta.</value>
        public long? Sda_DblUtilidadBruta { set; get; }
        /// <summary>Obtiene o establece el valor de Sda_DblUtilidadNetaConCredito.</summary>
        /// <value>Sda_DblUtilidadNetaConCredito.</value>
        public long? Sda_DblUtilidadNetaConCredito { set; get; }
        /// <summary>Obtiene o establece el valor de Sda_DblUtilidadNetaSinCredito.</summary>
        /// <value>Sda_DblUtilidadNetaSinCredito.</value>
        public long? Sda_DblUtilidadNetaSinCredito { set; get; }
        /// <summary>Obtiene o establece el valor de Sda_DblIncremento.</summary>
        /// <value>Sda_DblIncremento.</value>
        public long? Sda_DblIncremento { set; get; }
        /// <summary>Obtiene o establece el valor de Sda_DblCreditoConDerecho.</summary>
        /// <value>Sda_DblCreditoConDerecho.</value>
        public long? Sda_DblCreditoConDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Sda_DblCreditoSinDerecho.</summary>
        /// <value>Sda_DblCreditoSinDerecho.</value>
        public long? Sda_DblCreditoSinDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Sda_DblCreditoImpuestoExterior.</summary>
        /// <value>Sda_DblCreditoImpuestoExterior.</value>
        public long? Sda_DblCreditoImpuestoExterior { set; get; }
        /// <summary>Obtiene o establece el valor de Sda_DblCreditoExteriorArt21.</summary>
        /// <value>Sda_DblCreditoExteriorArt21.</value>
        public long? Sda_DblCreditoExteriorArt21 { set; get; }
    }
}
