/*
 * Holds optional balance parts and derives a total from them, where the total is never negative
 * and never null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class SaldoRentaAtribuidaDto
    {
        public long? Ren_IdRenAtri { get; set; }
        public long? Ren_CPTPositivo { get; set; }
        public long? Ren_ExcesosRetiros { get; set; }
        public long? Ren_REX { get; set; }
        public long? Ren_Capital { get; set; }
        public long? Ren_SACIDPC_sinRes { get; set; }
        public long? Ren_SACIDPC_conRes { get; set; }
        public long? Ren_TotalSaldoRentaAtrib
        {
            get
            {
                // Each missing part counts as 0. For example, CPT 1000, excesos 200, REX 300,
                // capital 500 and credits 50 and 0 give 1200 - 800 + 50 = 450. With REX at 2000
                // the sum is negative and the total returns 0.
                long d = ((Ren_CPTPositivo.GetValueOrDefault() + Ren_ExcesosRetiros.GetValueOrDefault()) -
                        (Ren_REX.GetValueOrDefault() + Ren_Capital.GetValueOrDefault()) + Ren_SACIDPC_sinRes.GetValueOrDefault() + Ren_SACIDPC_conRes.GetValueOrDefault());
                return Math.Max(0, d);
            }
        }
    }
}
