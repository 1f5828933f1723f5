/*
 * NoRenta detail keyed by RdtIdDetalleTotales, holding three nullable amounts: non-income, an Ais
 * withdrawal and excess withdrawals.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReinversionDetalleNoRentaDto
    {
        public int RdaIdDetalleNoRenta { get; set; }
        public int RdtIdDetalleTotales { get; set; }
        public long? RddDbIngresoNoRenta { get; set; }
        public long? RddDbMontoRetiroIngNoRtaAis { get; set; }
        public long? RddDbIngresoExcesoRetiros { get; set; }
    }
}
