/*
 * Sdo counterpart of FurReinversionDetalleExentoDto with an Sde prefix, holding the same eight
 * nullable amounts and two integer ids, RdaIdDetalleExento and SdeIdDetalleExento.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReinversionDetalleSdoExentoDto
    {
        public int RdaIdDetalleExento { get; set; }
        public long? SdeDblUtilidadBruta { get; set; }
        public long? SdeDblIncremento { get; set; }
        public long? SdeDblCreditoConDerecho { get; set; }
        public long? SdeDblCreditoSinDerecho { get; set; }
        public long? SdeDblCreditoImpuestoExterior { get; set; }
        public long? SdeDblCreditoExteriorArt21 { get; set; }
        public long? SdeDblIngresoNoRenta { get; set; }
        public long? SdeDblExcesoRetiros { get; set; }
        public int SdeIdDetalleExento { get; set; }
    }
}
