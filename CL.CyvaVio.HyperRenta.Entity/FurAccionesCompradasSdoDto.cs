/*
 * Holds one nullable total share balance, keyed by its own id and IdDetalleTotales.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurAccionesCompradasSdoDto
    {
        public int IdAccionesCompradasSdo { get; set; }
        public int IdDetalleTotales { get; set; }
        public long? TotalSaldoAcciones { get; set; }
    }
}
