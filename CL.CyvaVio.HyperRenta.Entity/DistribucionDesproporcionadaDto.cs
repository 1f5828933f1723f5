/*
 * Every property has an initial value, empty strings, zeros or false, so a new instance never
 * holds null text.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class DistribucionDesproporcionadaDto
    {
        public string NomSoc { get; set; } = "";
        public string RutSoc { get; set; } = "";
        public int TipPer { get; set; } = 0;
        public string TipGlo { get; set; } = "";
        public long RetDiv { get; set; } = 0;
        public long RepUti { get; set; } = 0;
        public long DesRet { get; set; } = 0;
        public decimal PrcCap { get; set; } =0;
        public bool Aplica { get; set; } = false;
    }
}
