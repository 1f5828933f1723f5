/*
 * Sdo counterpart of FurReinversionDetalleAfectoDto with an Sda prefix, holding the same nullable
 * rate, profit, increment and credit amounts plus three decimal bases. It has two integer ids,
 * RdaIdDetalleAfecto and SdaIdDetalleAfecto, and no RdtIdDetalleTotales or year.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReinversionDetalleSdoAfectoDto
    {
        public int RdaIdDetalleAfecto { get; set; }
        public decimal? SdaDblTasa { get; set; }
        public long? SdaDblUtilidadBruta { get; set; }
        public long? SdaDblUtilidadNetaConCredito { get; set; }
        public long? SdaDblUtilidadNetaSinCredito { get; set; }
        public long? SdaDblIncremento { get; set; }
        public long? SdaDblCreditoConDerecho { get; set; }
        public long? SdaDblCreditoSinDerecho { get; set; }
        public long? SdaDblCreditoImpuestoExterior { get; set; }
        public decimal? SdaDblBase40 { get; set; }
        public decimal? SdaDblBase30 { get; set; }
        public decimal? SdaDblBase15 { get; set; }
        public long? SdaDblCreditoExteriorArt21 { get; set; }
        public int SdaIdDetalleAfecto { get; set; }
    }
}
