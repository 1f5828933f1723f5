/*
 * Plain row pairing a nominal and an updated amount with its own id and IdContrib.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class PerdidaArrastreDto
    {
        public int Id { get; set; }
        public int IdContrib { get; set; }
        public long MontoNominal { get; set; }
        public long MontoActualizado { get; set; }
        
    }
}
