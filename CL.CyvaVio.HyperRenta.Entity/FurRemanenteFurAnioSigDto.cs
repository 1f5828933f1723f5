/*
 * Holds a required year, a taxpayer RUT and a nullable decimal reinvestment total.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurRemanenteFurAnioSigDto
    {
        public int Com_IAnnioEjercicio { get; set; }

        public string Cld_SRutContribuyente { get; set; }

        public decimal? Tot_Reinver { get; set; }
    }
}
