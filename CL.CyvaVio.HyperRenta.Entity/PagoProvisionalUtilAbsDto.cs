/*
 * Holds a loss amount, two Ppua amounts and a decimal, and derives PpuaTotal as the sum of the two
 * Ppua amounts on each read.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class PagoProvisionalUtilAbsDto
    {
        public long PerdidaTributaria { get; set; }
        public long PpuaSinDerechoDev { get; set; }
        public long PpuaConDerechoDev { get; set; }
        public long PpuaTotal
        {
            get
            {
                return PpuaSinDerechoDev + PpuaConDerechoDev;
            }
        }
        public decimal PerdidaNoAbsAnnioSig { get; set; }
    }
}
