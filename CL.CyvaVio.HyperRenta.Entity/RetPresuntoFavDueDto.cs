/*
 * Carries four of the RetPresuntoDto fields under the same names and types.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class RetPresuntoFavDueDto
    {
        public int MesUtiliz { get; set; }
        public string TipDeBien { get; set; }
        public string Descripci { get; set; }
        public long MonBenAfe { get; set; }
    }
}
