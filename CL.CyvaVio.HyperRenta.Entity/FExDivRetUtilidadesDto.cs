/*
 * Converts MontoMonExtranjera by TipoCambio into MontoMonChileno, then derives tax amounts and two
 * limits from it. Each derived value is a getter recomputed on every read.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FExDivRetUtilidadesDto
    {
        public int Id { get; set; }
        public string NomRazSocial { get; set; }
        public string TaxId { get; set; }
        public bool ChkPaisCdti { get; set; }
        public bool ChkAcreditaRB { get; set; }
        public int IdPais { get; set; }
        public int NumRelacion { get; set; }
        public decimal PorcentPart { get; set; }
        public long MontoInversion { get; set; }
        public int IdOperacion { get; set; }
        public DateTime FechaRenta { get; set; }
        public int IdMoneda { get; set; }
        public decimal TipoCambio { get; set; }
        public decimal MontoMonExtranjera { get; set; }
        /// <summary>
        /// Rounds to a whole amount with midpoints away from zero: 1000.5 at a rate of 1 gives
        /// 1001.
        /// </summary>
        public long MontoMonChileno { get { return Convert.ToInt64(Math.Round(TipoCambio * MontoMonExtranjera, 0, MidpointRounding.AwayFromZero)); } }
        public long GastosAsociados { get; set; }
        public decimal TasaImpReten { get; set; }
        /// <summary>
        /// Grosses the amount up at a percent rate, amount × r / (1 − r): 1000 at 20 gives 250.
        /// Rates of 100 or more return 0 rather than dividing by zero or by a negative.
        /// </summary>
        public long ImpRetencion { get { return TasaImpReten >= 100 ? 0 : Convert.ToInt64(Math.Round(Convert.ToDecimal(MontoMonChileno) * (TasaImpReten / 100) / (1 - TasaImpReten / 100), 0, MidpointRounding.AwayFromZero)); } }
        public decimal TasaImpCoor { get; set; }
        /// <summary>
        /// Same gross-up at TasaImpCoor, applied to the amount plus ImpRetencion.
        /// </summary>
        public long ImpNivEmp { get { return TasaImpCoor >= 100 ? 0 : Convert.ToInt64(Math.Round((Convert.ToDecimal(MontoMonChileno) + ImpRetencion) * (TasaImpCoor / 100 / (1 - TasaImpCoor / 100)), 0, MidpointRounding.AwayFromZero)); } }
        public long ImpPagSub { get; set; }
        public long ImpPagAdi { get; set; }
        public long Limite1 { get { return ImpRetencion + ImpNivEmp + ImpPagSub + ImpPagAdi; } }
        /// <summary>
        /// decTopeUnilateral is a plain factor here, and the cast drops any fraction instead of
        /// rounding.
        /// </summary>
        public long Limite2_1 { get { return (Int64)((MontoMonChileno + Limite1) * decTopeUnilateral); } }
        /// <summary>
        /// ChkPaisCdti selects the bilateral factor. Math.Round without a mode rounds midpoints to
        /// even.
        /// </summary>
        public long Limite2_2 { get { return !ChkPaisCdti ? Convert.ToInt64(Math.Round(Convert.ToDecimal(MontoMonChileno) * decTopeUnilateral / (1 - decTopeUnilateral))) : Convert.ToInt64(Math.Round(Convert.ToDecimal(MontoMonChileno) * decTopeBilateral / (1 - decTopeBilateral))); } }
        public decimal decTopeUnilateral { get; set; }
        public decimal decTopeBilateral { get; set; }
    }
}
