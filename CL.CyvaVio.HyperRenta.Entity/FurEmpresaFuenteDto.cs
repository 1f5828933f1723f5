/*
 * Pairs a string identifier with a name for one source entry and has no logic.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurEmpresaFuenteDto
    {
        public string Emf_SRutEmpresaFuente { get; set; }

        public string Emf_SNombreEmpresaFuente { get; set; }
    }
}
