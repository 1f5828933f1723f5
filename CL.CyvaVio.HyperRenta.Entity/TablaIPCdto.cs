/*
 * One index value for a given year and month pair.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class TablaIPCdto
    {
        public int nAnio { get; set; }
        public int nMes { get; set; }

        public decimal nIPC { get; set; }
    }
}
