/*
 * Pairs a branch label with an optional amount under an int id.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ZonaFrancaDto
    {
        public int Id { get; set; }
        public string Sucursal { get; set; }
        public long? Monto { get; set; }
    }
}
