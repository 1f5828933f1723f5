/*
 * Sdo counterpart of FurReinversionDetalleNoRentaDto, holding the same three nullable amounts and
 * two ids, RddIdDetalleNoRenta and SddIdDetalleNoRenta.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReinversionDetalleSdoNoRentaDto
    {

        public int RddIdDetalleNoRenta { get; set; }
        public long? SddDbIngresoNoRenta { get; set; }
        public long? RddDbMontoRetiroIngNoRtaAis { get; set; }
        public long? SddDbIngresoExcesoRetiros { get; set; }
        public int SddIdDetalleNoRenta { get; set; }
    }
}
