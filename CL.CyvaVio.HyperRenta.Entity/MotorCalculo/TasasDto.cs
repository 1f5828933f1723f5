/*
 * Carries a string SecOrden with three nullable decimal rates: TasaCreditoVigente, TasaEfectiva
 * and TasaIpe.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class TasasDto
    {
        public string SecOrden { get; set; }
        public decimal? TasaCreditoVigente { get; set; }
        public decimal? TasaEfectiva { get; set; }
        public decimal? TasaIpe { get; set; }
    }
}
