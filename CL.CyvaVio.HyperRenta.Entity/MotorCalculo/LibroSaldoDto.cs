/*
 * Pairs a nullable Monto with the LibroOrigen and ColumnaOrigen ints that LibroDetalleDto also
 * carries.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class LibroSaldoDto
    {
        public int LibroOrigen { get; set; }
        public int ColumnaOrigen { get; set; }
        public long? Monto { get; set; }
    }
}
