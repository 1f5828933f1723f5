/*
 * Entity holding an integer type and a value per year and month, with year and month stored as
 * decimal.
 */
namespace CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting
{
    public class ShrT_Indicador
    {
        public int Ind_Id { get; set; }
        public int Ind_Tipo { get; set; }
        public decimal Ind_Anio { get; set; }
        public decimal Ind_Mes { get; set; }
        public decimal Ind_Valor { get; set; }
    }
}
