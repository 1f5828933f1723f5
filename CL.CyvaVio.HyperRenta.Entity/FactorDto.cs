/*
 * Holds one decimal value for a type, year and month, and also exposes the month as a Spanish
 * name.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FactorDto
    {
        public int Id { get; set; }

        public int Tipo { get; set; }

        public int Anio { get; set; }

        public int Mes { get; set; }

        /// <summary>
        /// Maps Mes 1 to 12 to a Spanish month name through chained conditionals. Mes 9 gives
        /// Septiembre, while 0, 13 or any other value outside the range gives an empty string
        /// rather than an error.
        /// </summary>
        public string MesGlosa { get { return Mes == 1 ? "Enero" :
                                              Mes == 2 ? "Febrero" :
                                              Mes == 3 ? "Marzo" :
                                              Mes == 4 ? "Abril" :
                                              Mes == 5 ? "Mayo" :
                                              Mes == 6 ? "Junio" :
                                              Mes == 7 ? "Julio" :
                                              Mes == 8 ? "Agosto" :
                                              Mes == 9 ? "Septiembre" :
                                              Mes == 10 ? "Octubre" :
                                              Mes == 11 ? "Noviembre" :
                                              Mes == 12 ? "Diciembre" : string.Empty; } }

        public decimal Valor { get; set; }
    }
}
