/*
 * Holds one set of amounts as non-nullable longs, which default to 0.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class SaldoRaiTransicionDto
    {
        public long Sab_RAICapPTri { get; set; }
        public long Sab_RAIRegRexN { get; set; }
        public long Sab_RAISubToTP {get;set;}
        public long Sab_RAIRegRapP { get; set; }
        public long Sab_RAIRegRexP { get; set; }
        public long Sab_RAICapFur { get; set; }
        public long Sab_RAIRentaRai { get; set; }
        public long Sab_RAI31122019 { get; set; }
        /// <summary>
        /// This is the only int field here. It is not one of the long amounts.
        /// </summary>
        public int Sab_RAISINO { get; set; }
    }
}
