/*
 * Plain row holding Rut, Dv, name, a participation percentage, and capital amounts for the partner
 * and the company.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class Ddjj1803Dto
    {
        public int Rut { get; set; }
        public string Dv { get; set; }
        public string nombre { get; set; }
        public decimal PorcentajePart { get; set; }
        public long MontoCapitalSocio { get; set; }
        public long MontoCapitalEmpresa { get; set; }
    }
}
