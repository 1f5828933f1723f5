/*
 * Holds one numbered row with a DiaPag date and seven Int64 amounts; nothing is computed here, so
 * any relation between the amounts is kept by the code that fills it.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class IsfutDetalleValoresDto
    {  
        public Int32 Numero { get; set; }
        public DateTime DiaPag { get; set; }
        public Int64 UtiAco { get; set; }
        public Int64 SinDev { get; set; }
        public Int64 ConDev { get; set; }
        public Int64 BasInc { get; set; }
        public Int64 IsfTas { get; set; }
        public Int64 CreIdp { get; set; }
        public Int64 IsfPag { get; set; }   
    }
}
