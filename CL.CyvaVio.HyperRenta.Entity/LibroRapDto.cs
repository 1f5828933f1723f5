/*
 * Holds one row: a text ordering key, a nullable amount, a nullable subtotal flag and a date.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{    
    public class LibroRapDto
    {
        public string SecOrden { get; set; }

        public Nullable<long> RapValor { get; set; }

        public Nullable<bool> RapSubTotal { get; set; }

        public Nullable<DateTime> RapFecha { get; set; }
    }
}
