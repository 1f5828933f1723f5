/*
 * Derives RliEstPerm from four caller-set amounts, then a grossed-up figure on it at TasaIdpc.
 * Both are recomputed on each read.
 */
using System;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FExEstPermanenteDto
    {
        public int Id { get; set; }
        public string NomRazSocial { get; set; }
        public string TaxId { get; set; }
        public bool ChkPaisCdti { get; set; }
        public int IdPais { get; set; }
        public int NumRelacion { get; set; }
        public decimal PorcentPart { get; set; }
        public long MontoInversion { get; set; }
        public int IdOperacion { get; set; }
        public long IngPercDev { get; set; }
        public long CostGastPagAde { get; set; }
        public long AgregadosRli { get; set; }
        public long DeduccionesRli { get; set; }
        /// <summary>
        /// Income less costs, plus additions, less deductions: 1000 − 300 + 50 − 20 gives 730.
        /// </summary>
        public long RliEstPerm { get { return IngPercDev - CostGastPagAde + AgregadosRli - DeduccionesRli; } }
        public long GastAfectArt { get; set; }
        public long ImpPagDir { get; set; }
        /// <summary>
        /// Grosses up at TasaIdpc percent and floors at 0: 730 at 27 gives 270, and a negative
        /// RliEstPerm gives 0.
        /// </summary>
        public long FactorIdpcRliEp { get { return Convert.ToInt64(Math.Max(Math.Round(Convert.ToDecimal(RliEstPerm) * (TasaIdpc / 100) / (1 - TasaIdpc / 100), 0, MidpointRounding.AwayFromZero), 0)); } }
        public decimal TasaIdpc { get; set; }
    }
}
