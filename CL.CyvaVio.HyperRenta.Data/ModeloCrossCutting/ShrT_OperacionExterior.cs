/*
 * Entity mapping an id to a code and its text.
 */
namespace CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting
{
    public class ShrT_OperacionExterior
    {
        public int Oex_Id { get; set; }
        public string Oex_Codigo { get; set; }
        public string Oex_Operacion { get; set; }
    }
}
