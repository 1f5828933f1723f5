/*
 * Name and optional amount for one annex line.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class AgregadosAnexoDto
    {
        public string Nombre { get; set; }
        public long? Monto { get; set; }
    }
}
