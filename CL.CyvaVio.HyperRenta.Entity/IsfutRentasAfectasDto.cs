/*
 * Holds six Int64 amounts under short lower-case names; no logic, and each defaults to 0.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class IsfutRentasAfectasDto
    {
        public Int64 rai { get; set; }

        public Int64 cpt { get; set; }

        public Int64 rap { get; set; }
        
        public Int64 rex { get; set; }

        public Int64 cap { get; set; }

        public Int64 ren { get; set; }


    }
}
