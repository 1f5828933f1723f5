/*
 * Plain row for one donation line: order, code, three flags, a description and an amount that may
 * be null.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class DonacionRecuadroDto
    {
        public int Orden { get; set; }
        public int Codigo { get; set; }
        public bool AfectaLGA { get; set; }
        public bool GtoRechazado { get; set; }
        public bool GtoTotal { get; set; }
        public string Descripcion { get; set; }
        public long? Monto { get; set; }
    }
}
