/*
 * Holds one dated record with an integer Rut and a separate DvRut string, a name and two nullable
 * amounts, and builds a display string from Rut and DvRut.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class CredTermGiroDto
    {
        public int Id { get; set; }

        public DateTime? Fecha { get; set; }

        public int Rut { get; set; }

        public string DvRut { get; set; }

        public string RutStrIngreso { get; set; }

        public string RutFormat
        {
            get
            {
                // Group separators come from the current culture: Rut 12345678 with DvRut "K"
                // gives "12,345,678-K" under en-US. A null DvRut leaves a trailing dash.
                // RutStrIngreso is never used here.
                return Rut.ToString("N0") + "-" + DvRut;
            }
        }

        public string Nombre { get; set; }

        public long? MontSinDev { get; set; }

        public long? MontConDev { get; set; }
    }
}
