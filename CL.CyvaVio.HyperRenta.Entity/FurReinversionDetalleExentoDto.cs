/*
 * Exento detail keyed by RdtIdDetalleTotales, holding nullable gross profit, increment, credits
 * with and without right, exterior and Art21 credits, non-income and excess withdrawals.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReinversionDetalleExentoDto
    {
        public int RdaIdDetalleExento { get; set; }
        public int RdtIdDetalleTotales { get; set; }
        public long? RdeDblUtilidadBruta { get; set; }
        public long? RdeDblIncremento { get; set; }
        public long? RdeDblCreditoConDerecho { get; set; }
        public long? RdeDblCreditoSinDerecho { get; set; }
        public long? RdeDblCreditoImpuestoExterior { get; set; }
        public long? RdeDblCreditoExteriorArt21 { get; set; }
        public long? RdeDblIngresoNoRenta { get; set; }
        public long? RdeDblExcesoRetiros { get; set; }
    }
}
