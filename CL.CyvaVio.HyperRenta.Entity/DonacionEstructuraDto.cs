/*
 * Links a donation id to a structure id and a group type, under a row id of its own.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class DonacionEstructuraDto
    {
        public int Id { get; set; }

        public int IdDonacion { get; set; }

        public int IdEstructura { get; set; }

        public int TipoGrupo { get; set; }
    }
}
