using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Serializable for binary copying, like DetftremDbf.
    /// </summary>
    [Serializable()]
    public class FurDetalleReinversionAfectoDto
    {
        public int IdCertificadoAccessAfecto { get; set; }

        public int IdDetalleAfecto { get; set; }

        public int IdDetalleTotales { get; set; }

        /// <summary>
        /// Nullable year of origin. A null value means it is unknown, not year 0.
        /// </summary>
        public Int32? IAnnioOrigen { get; set; }

        public decimal? DblTasa { get; set; }

        /// <summary>
        /// Utilidades Brutas
        /// </summary>
        public Int64? DblUtilidadBruta { get; set; }

        public Int64? DblUtilidadNetaConCredito { get; set; }

        public Int64? DblUtilidadNetaSinCredito { get; set; }

        public Int64? DblIncremento { get; set; }

        /// <summary>
        /// Crédito del impuesto de primera categoría (Art. 63 LIR)
        /// </summary>
        public Int64? DblCreditoConDerecho { get; set; }

        public Int64? DblCreditoSinDerecho { get; set; }

        /// <summary>
        /// Crédito imputable a Impuesto Global Complementario
        /// </summary>
        public Int64? DblCreditoImpuestoExterior { get; set; }

        /// <summary>
        /// The 40, 30 and 15 in these names are fixed labels. Each holds an amount, not a rate.
        /// </summary>
        public Int64? DblBase40 { get; set; }

        public Int64? DblBase30 { get; set; }

        public Int64? DblBase15 { get; set; }

        /// <summary>
        /// S2) Crédito del Impuesto de Primera Categoría, Art. 21 LIR,
        /// Ex-TasaEx21LIR
        /// </summary>
        public Int64? DblCreditoExterior21 { get; set; }
    }
}
