using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Exempt-side counterpart of FurDetalleReinversionAfectoDto. It adds the no-income and
    /// excess-withdrawal amounts.
    /// </summary>
    [Serializable()]
    public class FurDetalleReinversionExentoDto
    {
        public int IdCertificadoAccessExento { get; set; }

        public int IdDetalleExento { get; set; }

        public int IdDetalleTotales { get; set; }

        public int IdDetalleNoRenta { get; set; }

        /// <summary>
        /// Utilidades Brutas
        /// </summary>
        public Int64? DblUtilidadBruta { get; set; }

        public Int64? DblIncremento { get; set; }

        /// <summary>
        /// Crédito del impuesto de primera categoría (Art. 63 LIR)y por
        /// Ex-TasaEx21LIR
        /// </summary>
        public Int64? DblCreditoConDerecho { get; set; }

        public Int64? DblCreditoSinDerecho { get; set; }

        /// <summary>
        /// Crédito imputable a Impuesto Global Complementario
        /// </summary>
        public Int64? DblCreditoImpuestoExterior { get; set; }

        /// <summary>
        /// S2) Crédito del Impuesto de Primera Categoría, Art. 21 LIR,
        /// Ex-TasaEx21LIR
        /// </summary>
        public Int64? DblCreditoExterior21 { get; set; }

        public Int64? DblIngresoNoRenta { get; set; }

        public Int64? DblExcesoRetiros { get; set; }

        /// <summary>
        /// These two fields split the no-income amount into the part that was taken up and the part
        /// that was not. This class does not enforce that they add up to DblIngresoNoRenta.
        /// </summary>
        public Int64? INRNoAcogido { get; set; }

        public Int64? INRAcogido { get; set; }
    }
}
