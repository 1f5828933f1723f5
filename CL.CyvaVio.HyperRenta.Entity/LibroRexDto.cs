/*
 * Holds one row of nullable amounts keyed by the string SecOrden, with a date and a RexSubTotal
 * flag; no logic.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{    
    public class LibroRexDto
    {
        public string SecOrden { get; set; }

        public Nullable<long> RexExentoGc { get; set; }

        public Nullable<long> RexInr { get; set; }

        public Nullable<long> RexOtrasRentas { get; set; }

        public Nullable<long> RexRentasRap { get; set; }

        public Nullable<long> RexRtaIsFut { get; set; }

        /// <summary>
        /// Nullable bool, so a row can be marked subtotal, not subtotal, or left as null.
        /// </summary>
        public Nullable<bool> RexSubTotal { get; set; }

        public Nullable<DateTime> RexFecha { get; set; }

        public Nullable<long> RexRentasExcesoDistrD { get; set; }

        public Nullable<long> RexBRentasG31121983 { get; set; }

        public Nullable<long> RexRenCapPopu { get; set; }
    }
}
