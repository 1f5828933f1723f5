using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Taxed-income detail of a reinvestment by year of origin, under its totals row.
    /// Rda_IdDetalleAfecto is the key.
    /// </summary>
    public class ShrT_FurReinversionDetalleAfecto
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_FurReinversionDetalleAfecto()
        {
            this.ShrT_FurReinversionDetalleSdoAfecto = new HashSet<ShrT_FurReinversionDetalleSdoAfecto>();
        }

        /// <summary>Obtiene o establece el valor de Rda_IdDetalleAfecto.</summary>
        /// <value>Rda_IdDetalleAfecto.</value>
        public int Rda_IdDetalleAfecto { set; get; }
        /// <summary>Obtiene o establece el valor de Rda_DblTasa.</summary>
        /// <value>Rda_DblTasa.</value>
        public decimal? Rda_DblTasa { set; get; }
        /// <summary>Obtiene o establece el valor de Rda_DblUtilidadBruta.</summary>
        /// <value>Rda_DblUtilidadBruta.</value>
        public long? Rda_DblUtilidadBruta { set; get; }
        /// <summary>Obtiene o establece el valor de Rda_DblUtilidadNetaConCredito.</summary>
        /// <value>Rda_DblUtilidadNetaConCredito.</value>
        public long? Rda_DblUtilidadNetaConCredito { set; get; }
        /// <summary>Obtiene o establece el valor de Rda_DblUtilidadNetaSinCredito.</summary>
        /// <value>Rda_DblUtilidadNetaSinCredito.</value>
        public long? Rda_DblUtilidadNetaSinCredito { set; get; }
        /// <summary>Obtiene o establece el valor de Rda_DblIncremento.</summary>
        /// <value>Rda_DblIncremento.</value>
        public long? Rda_DblIncremento { set; get; }
        /// <summary>Obtiene o establece el valor de Rda_DblCreditoConDerecho.</summary>
        /// <value>Rda_DblCreditoConDerecho.</value>
        public long? Rda_DblCreditoConDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Rda_DblCreditoSinDerecho.</summary>
        /// <value>Rda_DblCreditoSinDerecho.</value>
        public long? Rda_DblCreditoSinDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Rda_DblCreditoImpuestoExterior.</summary>
        /// <value>Rda_DblCreditoImpuestoExterior.</value>
        public long? Rda_DblCreditoImpuestoExterior { set; get; }
        /// <summary>Obtiene o establece el valor de Rda_DblCreditoExteriorArt21.</summary>
        /// <value>Rda_DblCreditoExteriorArt21.</value>
        public long? Rda_DblCreditoExteriorArt21 { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_IdDetalleTotales.</summary>
        /// <value>Rdt_IdDetalleTotales.</value>
        public int Rdt_IdDetalleTotales { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_IAnnioOrigen.</summary>
        /// <value>Ejc_IAnnioOrigen.</value>
        public int? Ejc_IAnnioOrigen { set; get; }
        /// <summary>
        /// The ShrT_FurReinversionDetalleSdoAfecto rows whose Rda_IdDetalleAfecto points to this
        /// row.
        /// </summary>
        public virtual ICollection<ShrT_FurReinversionDetalleSdoAfecto> ShrT_FurReinversionDetalleSdoAfecto { set; get; }
    }
}
