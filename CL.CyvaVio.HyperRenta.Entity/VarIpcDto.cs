/*
 * Holds a month number fixed by the constructor, a non-nullable Valor and thirteen nullable
 * values, ValorMesZero and one per month, and turns the month number into a Spanish month name.
 * Nothing links ContextoMes to which ValorMes field is read; callers choose the field.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class VarIpcDto
    {
        /// <summary>
        /// With no parameterless constructor, every instance needs a month up front. The value is
        /// not range-checked and can be changed later through the setter.
        /// </summary>
        public VarIpcDto(int contextMes)
        {
            ContextoMes = contextMes;
        }

        public int ContextoMes { get; set; }

        public decimal Valor { get; set; }

        public decimal? ValorMesZero { get; set; }

        public decimal? ValorMesEne { get; set; }

        public decimal? ValorMesFeb { get; set; }

        public decimal? ValorMesMar { get; set; }

        public decimal? ValorMesAbr { get; set; }

        public decimal? ValorMesMay { get; set; }

        public decimal? ValorMesJun { get; set; }

        public decimal? ValorMesJul { get; set; }

        public decimal? ValorMesAgo { get; set; }

        public decimal? ValorMesSep { get; set; }

        public decimal? ValorMesOct { get; set; }

        public decimal? ValorMesNov { get; set; }

        public decimal? ValorMesDic { get; set; }

        public string ContextoMesGlosa
        {
            get
            {
                // Maps 1 to "Enero" through 12 to "Diciembre". Zero, 13 or any other number gives
                // an empty string rather than an error.
                return ContextoMes == 1 ? "Enero" : ContextoMes == 2 ? "Febrero" : ContextoMes == 3 ? "Marzo" : ContextoMes == 4 ? "Abril" : ContextoMes == 5 ? "Mayo" : ContextoMes == 6 ? "Junio"
                    : ContextoMes == 7 ? "Julio" : ContextoMes == 8 ? "Agosto" : ContextoMes == 9 ? "Septiembre" : ContextoMes == 10 ? "Octubre" : ContextoMes == 11 ? "Noviembre" : ContextoMes == 12 ? "Diciembre" : string.Empty;
            }
        }
    }
}
