/*
 * One selectable row with a name, a percentage, an integer amount and a selection flag.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class SocioAsigConyugeDto
    {
        public string Nombre { get; set; }

        public decimal Porcentaje { get; set; }

        public int Monto { get; set; }

        public bool Select { get; set; }
    }
}
