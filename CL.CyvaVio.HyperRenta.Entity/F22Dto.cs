/*
 * Carries one amount, Monto, tagged by an optional Codigo and Linea, with optional text in Otros
 * and an optional Rut. Each constructor fills a different subset, and whatever it skips stays
 * null, or 0 for Monto.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class F22Dto
    {
        public int? Codigo { get; set; }
        public int? Linea { get; set; }
        
        public long Monto { get; set; }
        public string Otros { get; set; }

        public string Rut { get; set; }

        public F22Dto() { }
        
        public F22Dto(int codigo, long monto, string texto)
        {
            Codigo = codigo;
            Monto = monto;
            Otros = texto;
        }

        public F22Dto(int linea, int codigo, long monto, string texto)
        {
            Linea = linea;
            Codigo = codigo;
            Monto = monto;
            Otros = texto;
        }

        /// <summary>
        /// Sets the same fields as the linea-first overload with text. Only the parameter order
        /// tells them apart, so int, long, int, string arguments bind here.
        /// </summary>
        public F22Dto(int codigo, long monto, int linea, string texto)
        {
            Codigo = codigo;
            Monto = monto;
            Linea = linea;
            Otros = texto;
        }

        public F22Dto(int linea, int codigo, long monto)
        {
            Linea = linea;
            Codigo = codigo;
            Monto = monto;
        }

        /// <summary>
        /// Sets Rut, and this is the only constructor that does. Otros stays null.
        /// </summary>
        public F22Dto(int codigo, int linea, string rut, long monto)
        {
            Codigo = codigo;
            Linea = linea;
            Rut = rut;
            Monto = monto;
        }

    }
}
