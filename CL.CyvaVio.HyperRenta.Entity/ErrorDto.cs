/*
 * Records an error description at a row and column position.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ErrorDto
    {
        /// <summary>
        /// Takes the column first and the row second. Both are int, so swapping them at a call site
        /// compiles without warning.
        /// </summary>
        public ErrorDto(int columna, int fila, string descripcion)
        {
            Fila = fila;
            Columna = columna;
            Descripcion = descripcion;
        }

        public int Fila { get; set; }

        public int Columna { get; set; }

        public string Descripcion { get; set; }
    }
}
