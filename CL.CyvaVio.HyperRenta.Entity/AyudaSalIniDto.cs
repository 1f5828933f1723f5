/*
 * Year, description, amount and optional date for one help row; Monto starts at 0.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
     public class AyudaSalIniDto
    {
        public int annio { get; set; }                       
        public string Descripcion { get; set; }               
        public long Monto { get; set; } = 0;    
        public DateTime? Fecha { get; set; }
    }
}
