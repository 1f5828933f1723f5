/*
 * Bundles filter values: a RUT string, an optional year where null means unset, a regime, a
 * partner RUT and a type.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FiltroPrincFurDto
    {
        public string SRut { get; set; }

        public int? IAnnioEjercicio { get; set; }

        public string TipoRegimen { get; set; }

        public string RutSoc { get; set; }

        public string Tipo { get; set; }
    }
}
