/*
 * Entity mapping an id to a code and its relation text.
 */
namespace CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting
{
    public class ShrT_RelacionDj
    {
        public int Rdj_Id { get; set; }
        public string Rdj_Codigo { get; set; }
        public string Rdj_Relacion { get; set; }
    }
}
