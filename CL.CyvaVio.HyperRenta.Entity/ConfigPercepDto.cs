/*
 * Per-perception settings: each of three credit options under RegA and under RegB has a bool flag
 * and a nullable order, six pairs in all, and an order stays null when not set.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ConfigPercepDto
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public bool CredContar01RegA { get; set; }
        public int? Contar01AOrden { get; set; }
        public bool CredHasta31RegA { get; set; }
        public int? Hasta31AOrden { get; set; }
        public bool CredPagVolRegA { get; set; }
        public int? PagVolAOrden { get; set; }
        public bool CredContar01RegB { get; set; }
        public int? Contar01BOrden { get; set; }
        public bool CredHasta31RegB { get; set; }
        public int? Hasta31BOrden { get; set; }
        public bool CredPagVolRegB { get; set; }
        public int? PagVolBOrden { get; set; }
    }
}
