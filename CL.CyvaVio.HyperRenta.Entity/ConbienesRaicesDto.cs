/*
 * Id with the non-null amounts MontoPagadasAnnio and MontoPagadasEneroAbril, both 0 by default.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{   
    public class ConBienesRaicesDto
    {
        public int Id { get; set; }                       
        public long MontoPagadasAnnio { get; set; }               
        public long MontoPagadasEneroAbril { get; set; }          
    }
}
