/*
 * Pairs a numeric id with a string code and a description.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurModalidadDto
    {
        public int MdiId { get; set; }

        public string IdModalidadInversion { get; set; }

        public string StrDescripcion { get; set; }
    }
}
