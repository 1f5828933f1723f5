/*
 * Holds one attributed-income row per third party, with a tax id, a regime code and nullable
 * amounts. RutFormat is rebuilt on each read from Rut and DvRut, while RutStrIngreso is stored
 * separately and never parsed.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class RentasAtribuidasTercerosDto
    {
        public int Id { get; set; }
        public int IdContribuyente { get; set; }
        public string Nombre { get; set; }
        public int Rut { get; set; }
        public string DvRut { get; set; }
        public string RutStrIngreso { get; set; }
        public string RutFormat { get { return Rut.ToString("N0") + "-" + DvRut; } }
        public int TipoRegimen { get; set; }
        public long? MontoRentaAtribuida { get; set; }
        public long? ConDerechoDevolucion { get; set; }
        public long? SinDerechoDevolucion { get; set; }
        public long? CreditoIPE { get; set; }
    }
}
