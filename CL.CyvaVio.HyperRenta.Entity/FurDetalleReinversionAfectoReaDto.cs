/*
 * Carries one detail row of reinvestment figures, keyed by three Int32 identifiers, with an
 * optional origin year, a decimal rate and a run of Int64 amounts; it has no behaviour of its own.
 */
using System;
using System.Data.SqlTypes;

namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Marked serializable so runtime formatters accept it; every member is a value type or a
    /// nullable value type.
    /// </summary>
    [Serializable]
    public class FurDetalleReinversionAfectoReaDto
    {
        public Int32 IdCertificadoAccessAfectoRea { get; set; }
        public Int32 IdDetalleAfectoRea { get; set; }
        public Int32 IdDetalleTotalesRea { get; set; }
      
        /// <summary>
        /// From here on every member is nullable and starts as null, so absent data stays distinct
        /// from a real zero.
        /// </summary>
        public Int32? IAnnioOrigenRea { get; set; }
        public decimal? DblTasaRea { get; set; }
        public Int64? DblUtilidadBrutaRea { get; set; }
        public Int64? DblUtilidadNetaConCreditoRea { get; set; }
        public Int64? DblUtilidadNetaSinCreditoRea { get; set; }
        public Int64? DblIncrementoRea { get; set; }
        public Int64? DblCreditoConDerechoRea { get; set; }
        public Int64? DblCreditoSinDerechoRea { get; set; }
        public Int64? DblCreditoImpuestoExteriorRea { get; set; }
        public Int64? DblBase40Rea { get; set; }
        public Int64? DblBase30Rea { get; set; }
        public Int64? DblBase15Rea { get; set; }
        public Int64? DblCreditoExterior21Rea { get; set; }


    }
}
