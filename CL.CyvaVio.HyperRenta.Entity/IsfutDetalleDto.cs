/*
 * Holds one numbered row with a DiaPag date and four Int64 amounts; the class has no logic.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class IsfutDetalleDto
    {
        public Int32 Numero { get; set; }
        public DateTime DiaPag { get; set; }
        public Int64 RebStu { get; set; }
        public Int64 SinDev { get; set; }
        public Int64 ConDev { get; set; }
        public Int64 SumRli { get; set; }   
    }
}
