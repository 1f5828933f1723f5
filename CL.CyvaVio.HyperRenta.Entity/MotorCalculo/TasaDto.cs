/*
 * One rate entry with an int Id and nullable AnnioComercial, TipoRegimen, Tasa and Tipo, so a
 * missing rate reads null rather than 0.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class TasaDto
    {
        public int Id { get; set; }
        public int? AnnioComercial { get; set; }
        public int? TipoRegimen { get; set; }
        public decimal? Tasa { get; set; }
        public int? Tipo { get; set; }
    }
}
