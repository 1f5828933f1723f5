/*
 * Afecto detail for one row keyed by RdtIdDetalleTotales and origin year. It holds a nullable
 * rate, gross profit, net profit with and without credit, increment, credits with and without
 * right, and exterior and Art21 credits.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReinversionDetalleAfectoDto
    {
        public int RdaIdDetalleAfecto { get; set; }
        public int RdtIdDetalleTotales { get; set; }
        public int EjcIAnnioOrigen { get; set; }
        public decimal? RdaDblTasa { get; set; }
        public long? RdaDblUtilidadBruta { get; set; }
        public long? RdaDblUtilidadNetaConCredito { get; set; }
        public long? RdaDblUtilidadNetaSinCredito { get; set; }
        public long? RdaDblIncremento { get; set; }
        public long? RdaDblCreditoConDerecho { get; set; }
        public long? RdaDblCreditoSinDerecho { get; set; }
        public long? RdaDblCreditoImpuestoExterior { get; set; }
        public long? RdaDblCreditoExteriorArt21 { get; set; }
    }
}
