/*
 * Detail row with origin, RUT, name, year and income type; Monto is always present while
 * MontoTotal and Fecha are nullable, and TipoIngresoTexto is stored separately rather than derived
 * from TipoIngreso.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class CPTSimpliDetalleDto
    {
        public int Id { get; set; }
        public int TipoOrigen { get; set; }
        public string Rut { get; set; }
        public string Nombre { get; set; }
        public int Año { get; set; }
        public long Monto { get; set; }
        public int TipoIngreso { get; set; }
        public string TipoIngresoTexto { get; set; }
        public long? MontoTotal { get; set; }
        public DateTime? Fecha { get; set; }
        public int Orden { get; set; }
       
    }
}
