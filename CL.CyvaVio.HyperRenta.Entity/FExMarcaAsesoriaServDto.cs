/*
 * Converts MontoMonExtranjera by TipoCambio into MontoMonChileno, rounding midpoints away from
 * zero. It then derives two grossed-up figures from that amount, one at TasaImpReten and one at
 * TasaIdpc.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FExMarcaAsesoriaServDto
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
        public DateTime FechaRenta { get; set; }
        public int IdMoneda { get; set; } 
        public decimal TipoCambio { get; set; }
        public decimal MontoMonExtranjera { get; set; }
        public long MontoMonChileno { get { return Convert.ToInt64(Math.Round(TipoCambio * MontoMonExtranjera , 0, MidpointRounding.AwayFromZero)); } }
        public long GastosAsociados { get; set; }
        public decimal TasaImpReten { get; set; }
        /// <summary>
        /// Computes amount × r / (1 − r) with r as a percent: 800 at 20 gives 200, and a rate of
        /// 100 or more gives 0.
        /// </summary>
        public long ImpPagRet { get { return TasaImpReten >= 100 ? 0 : Convert.ToInt64(Math.Round(Convert.ToDecimal(MontoMonChileno) * (TasaImpReten / 100 / (1 - TasaImpReten / 100)),0, MidpointRounding.AwayFromZero)); } }
        /// <summary>
        /// Same formula at TasaIdpc, with no floor, so a negative amount gives a negative result.
        /// </summary>
        public long FactorIdpcMarAse { get { return Convert.ToInt64(Math.Round(Convert.ToDecimal(MontoMonChileno) * (TasaIdpc / 100 / (1 - TasaIdpc / 100)),0,MidpointRounding.AwayFromZero)); } }
        public decimal TasaIdpc { get; set; }
    }
}
