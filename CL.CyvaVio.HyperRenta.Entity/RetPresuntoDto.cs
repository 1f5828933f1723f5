/*
 * Holds one row of named fields for a contributor and an asset, most of them whole-number amounts
 * or month counts.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class RetPresuntoDto
    {
        public string NomContri { get; set; }
        public string RutContri { get; set; }
        public int MesUtiliz { get; set; }
        public string TipDeBien { get; set; }
        public string Descripci { get; set; }
        public long ValNetTri { get; set; }
        public long PorValTri { get; set; }
        public long DeprAnual { get; set; }
        public long MonMinBen { get; set; }
        public int NumMesUso { get; set; }
        public long MonMinUso { get; set; }
        /// <summary>
        /// This is the only decimal field, so it can keep a fractional percentage. The long amounts
        /// beside it hold whole units only.
        /// </summary>
        public decimal PorUsoInd { get; set; }
        public long MonMinInd { get; set; }
        public long SumPagUso { get; set; }
        public long MonBenAfe { get; set; }
    }
}
