namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Remaining balance of an exempt-income detail; Rda_IdDetalleExento points to the detail.
    /// Sde_IdDetalleExento is the key.
    /// </summary>
    public class ShrT_FurReinversionDetalleSdoExento
    {
        /// <summary>Obtiene o establece el valor de Sde_IdDetalleExento.</summary>
        /// <value>Sde_IdDetalleExento.</value>
        public int Sde_IdDetalleExento { set; get; }
        /// <summary>Obtiene o establece el valor de Rda_IdDetalleExento.</summary>
        /// <value>Rda_IdDetalleExento.</value>
        public int Rda_IdDetalleExento { set; get; }
        /// <summary>Obtiene o establece el valor de Sde_DblUtilidadBruta.</summary>
        /// <value>Sde_DblUtilidadBruta.</value>
        public long? Sde_DblUtilidadBruta { set; get; }
        /// <summary>Obtiene o establece el valor de Sde_DblIncremento.</summary>
        /// <value>Sde_DblIncremento.</value>
        public long? Sde_DblIncremento { set; get; }
        /// <summary>Obtiene o establece el valor de Sde_DblCreditoConDerecho.</summary>
        /// <value>Sde_DblCreditoConDerecho.</value>
        public long? Sde_DblCreditoConDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Sde_DblCreditoSinDerecho.</summary>
        /// <value>Sde_DblCreditoSinDerecho.</value>
        public long? Sde_DblCreditoSinDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Sde_DblCreditoImpuestoExterior.</summary>
        /// <value>Sde_DblCreditoImpuestoExterior.</value>
        public long? Sde_DblCreditoImpuestoExterior { set; get; }
        /// <summary>Obtiene o establece el valor de Sde_DblCreditoExteriorArt21.</summary>
        /// <value>Sde_DblCreditoExteriorArt21.</value>
        public long? Sde_DblCreditoExteriorArt21 { set; get; }
        /// <summary>Obtiene o establece el valor de Sde_DblExcesoRetiros.</summary>
        /// <value>Sde_DblExcesoRetiros.</value>
        public long? Sde_DblExcesoRetiros { set; get; }
        /// <summary>Obtiene o establece el valor de Sde_DblIngresoNoRenta.</summary>
        /// <value>Sde_DblIngresoNoRenta.</value>
        public long? Sde_DblIngresoNoRenta { set; get; }
    }
}
