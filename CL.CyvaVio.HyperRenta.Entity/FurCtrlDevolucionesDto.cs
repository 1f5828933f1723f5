/*
 * Records one refund for a contributor and fiscal year, with its date, a nullable amount and a
 * free text field.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurCtrlDevolucionesDto
    {
        public int CldIdDevolucion { get; set; }
        public string CldSRutContribuyente { get; set; }
        public int CldIAnnioEjercicio { get; set; }
        public DateTime CldDFechaDevolucion { get; set; }    
        public long? CldNMontoDevolucion { get; set; }
        public string CldCampo1 { get; set; }
    }
}
