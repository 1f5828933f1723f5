/*
 * Holds one dated row that ties IdPersona and IdSocAcc to a Rut, a name, an integer TipoConcepto
 * and a nullable Monto.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class EjecucionBienesDto
    {
        public int Id { get; set; }

        public DateTime? Fecha { get; set; }

        public int IdPersona { get; set; }

        public int IdSocAcc { get; set; }

        public int Rut { get; set; }

        public string DvRut { get; set; }

        public string RutStrIngreso { get; set; }

        public string RutFormat
        {
            get
            {
                // Uses current-culture digit grouping. RutStrIngreso is kept separately and never
                // feeds this string.
                return Rut.ToString("N0") + "-" + DvRut;
            }
        }

        public string Nombre { get; set; }

        public int TipoConcepto { get; set; }

        public long? Monto { get; set; }
    }
}
