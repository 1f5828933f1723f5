/*
 * Holds the ids and labels for one node: its own id, its parent's id, a contributor id with an
 * optional mirror id, a template id and two display texts.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ContextoFrmDto
    {
        public int Estructura_Id { get; set; }

        public int Estructura_ParentId { get; set; }

        public int EstructuraContrib_Id { get; set; }

        public int? EstructuraContrib_IdMirror { get; set; }

        public int Plantilla_Id { get; set; }

        public string NombreNodo { get; set; }

        public string GlosaConcepto { get; set; }
    }
}
