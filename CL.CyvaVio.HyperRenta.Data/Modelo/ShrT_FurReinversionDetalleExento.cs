using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Exempt-income detail of a reinvestment, under its totals row. Rda_IdDetalleExento is the
    /// key.
    /// </summary>
    public class ShrT_FurReinversionDetalleExento
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_FurReinversionDetalleExento()
        {
            this.ShrT_FurReinversionDetalleSdoExento = new HashSet<ShrT_FurReinversionDetalleSdoExento>();
        }

        /// <summary>Obtiene o establece el valor de Rda_IdDetalleExento.</summary>
        /// <value>Rda_IdDetalleExento.</value>
        public int Rda_IdDetalleExento { set; get; }
        /// <summary>Obtiene o establece el valor de Rde_DblUtilidadBruta.</summary>
        /// <value>Rde_DblUtilidadBruta.</value>
        public long? Rde_DblUtilidadBruta { set; get; }
        /// <summary>Obtiene o establece el valor de Rde_DblIncremento.</summary>
        /// <value>Rde_DblIncremento.</value>
        public long? Rde_DblIncremento { set; get; }
        /// <summary>Obtiene o establece el valor de Rde_DblCreditoConDerecho.</summary>
        /// <value>Rde_DblCreditoConDerecho.</value>
        public long? Rde_DblCreditoConDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Rde_DblCreditoSinDerecho.</summary>
        /// <value>Rde_DblCreditoSinDerecho.</value>
        public long? Rde_DblCreditoSinDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Rde_DblCreditoImpuestoExterior.</summary>
        /// <value>Rde_DblCreditoImpuestoExterior.</value>
        public long? Rde_DblCreditoImpuestoExterior { set; get; }
        /// <summary>Obtiene o establece el valor de Rde_DblCreditoExteriorArt21.</summary>
        /// <value>Rde_DblCreditoExteriorArt21.</value>
        public long? Rde_DblCreditoExteriorArt21 { set; get; }
        /// <summary>Obtiene o establece el valor de Rde_DblExcesoRetiros.</summary>
        /// <value>Rde_DblExcesoRetiros.</value>
        public long? Rde_DblExcesoRetiros { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_IdDetalleTotales.</summary>
        /// <value>Rdt_IdDetalleTotales.</value>
        public int Rdt_IdDetalleTotales { set; get; }
        /// <summary>Obtiene o establece el valor de Rde_DblIngresoNoRenta.</summary>
        /// <value>Rde_DblIngresoNoRenta.</value>
        public long? Rde_DblIngresoNoRenta { set; get; }
        /// <summary>
        /// The ShrT_FurReinversionDetalleSdoExento rows whose Rda_IdDetalleExento points to this
        /// row.
        /// </summary>
        public virtual ICollection<ShrT_FurReinversionDetalleSdoExento> ShrT_FurReinversionDetalleSdoExento { set; get; }
    }
}
