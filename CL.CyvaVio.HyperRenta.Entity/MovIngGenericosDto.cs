/*
 * Holds one serializable row keyed by IngPropRutEmp and an Int32 field, with a city and a date
 * kept as text rather than a DateTime.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class MovIngGenericosDto
    {
        public string IngPropRutEmp { get; set; }
        public Int32 IngGenATIngreso { get; set; }

        public int IngGenAnosConsidera { get; set; }

        public string IngGenCiudad { get; set; }

        public string IngGenFecha { get; set; }

    }
}
