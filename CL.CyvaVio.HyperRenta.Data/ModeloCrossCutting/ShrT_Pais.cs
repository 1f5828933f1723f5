/*
 * Entity with id, code and name, plus one boolean flag, Pai_Cdti.
 */
namespace CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting
{
    public class ShrT_Pais
    {
        public int Pai_Id { get; set; }
        public string Pai_Codigo { get; set; }
        public string Pai_Pais { get; set; }
        public bool Pai_Cdti { get; set; }
    }
}
