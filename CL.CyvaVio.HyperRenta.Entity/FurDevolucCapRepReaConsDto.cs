/*
 * Holds two nullable totals, Tot_Devol and TotReaj, where null means no value.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurDevolucCapRepReaConsDto
    {
        public Int64? Tot_Devol { get; set; }

        public Int64? TotReaj { get; set; }
    }
}
