/*
 * Describes one detail line: a textual Orden, an int Tipo, a description, a nullable Valor, and
 * the LibroOrigen/ColumnaOrigen pair that LibroSaldoDto also carries.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{    
    public class LibroDetalleDto
    {     
        public String Orden { get; set; }
        public int Tipo { get; set; }
        public string Descripcion { get; set; }
        public long? Valor { get; set; }
        public int LibroOrigen { get; set; }
        public int ColumnaOrigen { get; set; }
    }
}
