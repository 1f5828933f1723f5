/*
 * A row with a textual Orden, nullable Monto and Saldo, a SubTotal flag and an optional Fecha;
 * RexDto has the same Orden, SubTotal and Fecha members.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class LibroDto
    {      
        public String Orden { get; set; }
        public long? Monto { get; set; }       
        public long? Saldo { get; set; }
        public bool SubTotal { get; set; }
        public DateTime? Fecha { get; set; }
    }
}
