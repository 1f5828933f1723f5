/*
 * Carries a year, a shareholder RUT and two nullable totals, Tot_Enaj and Tot_Reaj.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurEnajenacionesDsReajAccDto
    {
        public int? Com_IAnnioEjercicio { get; set; }

        public string Ejc_SRutAccionista { get; set; }

        public Int64? Tot_Enaj { get; set; }

        public Int64? Tot_Reaj { get; set; }
    }
}
