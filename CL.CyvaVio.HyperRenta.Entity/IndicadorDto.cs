/*
 * Holds one decimal value for a type, year and month, with the month also exposed as a Spanish
 * name.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class IndicadorDto
    {
        public int Id { get; set; }

        public int Tipo { get; set; }

        public int Anio { get; set; }

        public int Mes { get; set; }

        /// <summary>
        /// Chained conditionals turn Mes into its Spanish name, so Mes 3 yields Marzo. Anything
        /// outside 1 to 12, including the default 0, yields an empty string.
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
