/*
 * Entity giving each currency row an id, code, name and integer sort order.
 */
namespace CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting
{
    public class ShrT_Moneda
    {
        public int Mon_Id { get; set; }
        public string Mon_Codigo { get; set; }
        public string Mon_Moneda { get; set; }
        public int Mon_Orden { get; set; }
    }
}
