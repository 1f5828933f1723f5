/*
 * Pairs a numeric id with a string code and a description.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurConceptoRecibidoDto
    {
        public int CnrId { get; set; }

        public string IdConceptoRecibido { get; set; }

        public string StrDescripcion { get; set; }
    }
}
