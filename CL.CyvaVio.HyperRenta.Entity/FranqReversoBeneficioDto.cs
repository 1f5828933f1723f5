using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Tracks a pending balance that FactorAnioAnterior indexes and a reversal amount then reduces.
    /// TerminoGiro, set by the constructor but changeable later, decides whether the whole indexed
    /// balance is reversed. Every derived property reads the stored fields when accessed, so
    /// setters can run in any order.
    /// </summary>
    public class FranqReversoBeneficioDto
    {
        public FranqReversoBeneficioDto(bool terminoGiro)
        {
            TerminoGiro = terminoGiro;
        }
        public bool TerminoGiro { get; set; }
        public long TotalRetiroDividendo { get; set; }
        public decimal PorcentajeRetDiv { get; set; }
        public long MontoPorcentajeRetDiv
        {
            get
            {
                decimal result = PorcentajeRetDiv / 100 * Convert.ToDecimal(TotalRetiroDividendo);
                // Half units round away from zero. For example, 30 percent of 2000 gives 600.
                return (long)Math.Round(result, 0, MidpointRounding.AwayFromZero);
            }
        }
        public long SaldoReversarPendiente { get; set; }
        public decimal FactorAnioAnterior { get; set; }
        public long SaldoReversarReaj
        {
            get
            {
                // The product is truncated toward zero: 1000 times 1.035 gives 1035, so
                // ReajusteAnual is 35.
                return (long)(Convert.ToDecimal(SaldoReversarPendiente) * FactorAnioAnterior);
            }
        }
        public long ReajusteAnual
        {
            get
            {
                return SaldoReversarReaj - SaldoReversarPendiente;
            }
        }
        public long MontoMinReversoAplicar
        {
            get
            {
                // With TerminoGiro set, the full indexed balance is reversed. Otherwise the
                // smaller of it and MontoPorcentajeRetDiv is used.
                if (TerminoGiro)
                    return SaldoReversarReaj;
                else
                    return SaldoReversarReaj < MontoPorcentajeRetDiv ? SaldoReversarReaj : MontoPorcentajeRetDiv;
            }
        }
        public long DeduccionRentaLiquidaImponible { get; set; }
        public long SaldoReversar
        {
            get
            {
                // This reduces to SaldoReversarReaj plus DeduccionRentaLiquidaImponible minus
                // MontoMinReversoAplicar. With the numbers above and no deduction, 1000 + 35 + 0 -
                // 600 gives 435; with TerminoGiro set it gives 0.
                return SaldoReversarPendiente + ReajusteAnual + DeduccionRentaLiquidaImponible - MontoMinReversoAplicar;
            }
        }
    }
}
