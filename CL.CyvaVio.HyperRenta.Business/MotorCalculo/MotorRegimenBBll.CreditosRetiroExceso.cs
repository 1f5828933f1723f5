/*
 * Works out the credits tied to imputed withdrawals and dividends, then takes a further credit
 * from three rate-specific balances. CalculaCreditosRmteInicialRetiroExceso runs the
 * initial-remainder credit calculation for the RAI book's imputed total and then for the DDAN
 * book's. It adds each result into running totals on libroSacBll and copies those totals into
 * combined, RAI-only and DDAN-only summaries. If the CredArt21 balances hold anything,
 * CalculaCreditoArt21 uses them up tier by tier and returns a negative-signed SAC entry, which is
 * posted and taken out of the combined SinCredito. Both methods change shared instance state, so
 * repeated calls keep using up balances and adding to totals.
 */
using System;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using System.Dynamic;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class MotorRegimenBBll : MotorCalculoBaseBll, IDisposable
    {
        #region minmin_gastos_rechazados_imp
        /// <summary>
        /// Spreads montoBuscaCredito over the three CredArt21 tiers in order, using up each tier's
        /// balance and deducting it from saldosInicialesData. It returns null for a negative
        /// amount. The caller must make sure CredArt21 is non-null, because it is dereferenced
        /// right away.
        /// </summary>
        private SacDto CalculaCreditoArt21(long montoBuscaCredito, string orden)
        {
            SacDto libroSac = new SacDto();
            // Working copies of the remaining balance and rate per tier; a missing value counts as
            // zero, so that tier gives no credit.
            long saldoTasa1 = saldosInicialesData.CredArt21.MontoTasa1 ?? 0;
            long saldoTasa2 = saldosInicialesData.CredArt21.MontoTasa2 ?? 0;
            long saldoTasa3 = saldosInicialesData.CredArt21.MontoTasa3 ?? 0;
            decimal _tasa1 = saldosInicialesData.CredArt21.Tasa1 ?? 0;
            decimal _tasa2 = saldosInicialesData.CredArt21.Tasa2 ?? 0;
            decimal _tasa3 = saldosInicialesData.CredArt21.Tasa3 ?? 0;

            long creditoTasa1 = 0;
            long creditoTasa2 = 0;
            long creditoTasa3 = 0;
            // montoDiferencia is the base still waiting for credit; each tier lowers it by the
            // base its credit covers.
            long montoDiferencia = montoBuscaCredito;
            long montoAuxiliar = 0;
            if (montoDiferencia < 0) return null;

            // Tier 1 needs no montoDiferencia > 0 check, because the negative case has already
            // returned; a zero base gives a zero credit. A tier with a zero rate is skipped, and
            // its base passes whole to the next tier.
            if (_tasa1 > 0)
            {
                // The credit is base × rate rounded to whole units, capped by the tier balance.
                // Example: base 1000, rate 0.25, balance 100 gives min(250, 100) = 100.
                creditoTasa1 = Math.Min(Convert.ToInt64(Math.Round(Convert.ToDecimal(montoDiferencia) * _tasa1, 0)), saldoTasa1);
                // Converts the credit back to the base it covers, so only that part leaves
                // montoDiferencia. With credit 100 and rate 0.25 that is 400, leaving 600 for tier
                // 2. With rate 0.1 and enough balance, that gives 60 and leaves 0, so tier 3 adds
                // nothing.
                montoAuxiliar = Convert.ToInt64(Math.Round(Convert.ToDecimal(creditoTasa1) / _tasa1, 0));
                montoDiferencia = montoDiferencia - montoAuxiliar;
            }

            if (montoDiferencia > 0)
            {
                if (_tasa2 > 0)
                {
                    creditoTasa2 = Math.Min(Convert.ToInt64(Math.Round(Convert.ToDecimal(montoDiferencia) * _tasa2, 0)), saldoTasa2);
                    montoAuxiliar = Convert.ToInt64(Math.Round(Convert.ToDecimal(creditoTasa2) / _tasa2, 0));
                    montoDiferencia = montoDiferencia - montoAuxiliar;
                }
            }

            if (montoDiferencia > 0)
            {
                if (_tasa3 > 0)
                {
                    creditoTasa3 = Math.Min(Convert.ToInt64(Math.Round(Convert.ToDecimal(montoDiferencia) * _tasa3, 0)), saldoTasa3);
                    montoAuxiliar = Convert.ToInt64(Math.Round(Convert.ToDecimal(creditoTasa3) / _tasa3, 0));
                    montoDiferencia = montoDiferencia - montoAuxiliar;
                }
            }

            // Takes each tier's credit out of the shared balances, so any later call only sees
            // what is left.
            saldosInicialesData.CredArt21.MontoTasa1 = saldosInicialesData.CredArt21.MontoTasa1 + (creditoTasa1 * -1);
            saldosInicialesData.CredArt21.MontoTasa2 = saldosInicialesData.CredArt21.MontoTasa2 + (creditoTasa2 * -1);
            saldosInicialesData.CredArt21.MontoTasa3 = saldosInicialesData.CredArt21.MontoTasa3 + (creditoTasa3 * -1);
            // CreditoArt21 builds up the total taken as a negative figure (−160 in the example
            // above).
            saldosInicialesData.CredArt21.CreditoArt21 = (saldosInicialesData.CredArt21.CreditoArt21 ?? 0) + ((creditoTasa1 + creditoTasa2 + creditoTasa3) * -1);

            libroSac.Orden = orden;
            // The returned entry carries the credits as negatives, matching the deductions made to
            // the balances.
            libroSac.CreditoArt21 = (creditoTasa1 + creditoTasa2 + creditoTasa3) * -1;
            libroSac.MontoTasa1 = creditoTasa1 * -1;
            libroSac.MontoTasa2 = creditoTasa2 * -1;
            libroSac.MontoTasa3 = creditoTasa3 * -1;
            return libroSac;
        }
        #endregion

        #region Calcula creditos rmte inicial/ret,dis y exceso
        /// <summary>
        /// Builds the credit summaries for this period's withdrawals (RAI) and dividends (DDAN),
        /// then adds the Art. 21 rate credit. It relies on libroRaiBll, libroDdanBll, libroRexBll
        /// and libroSacBll already holding this period's imputed figures.
        /// </summary>
        public void CalculaCreditosRmteInicialRetiroExceso(DateTime? fechaCorte, string secOrden)
        {
            // The ref variables receive per-category amounts from CalculaCreditosRmteInicial.
            // auxCredConCredito01/31 go to both calls, so the DDAN call receives whatever the RAI
            // call left in them. The withdrawal, dividend and no-credit amounts each have their
            // own variables per book.
            long auxCredConCredito01 = 0, auxRetMontoCredito01 = 0, auxSinCredito01 = 0, auxDivMontoCredito01 = 0;
            long auxCredConCredito31 = 0, auxRetMontoCredito31 = 0, auxDivMontoCredito31 = 0;
            long auxSinCreditoDdan = 0;

            var libroRai = CalculaCreditosRmteInicial(CorrelativoId, libroRaiBll.TotalMontoImputado,
                ref auxCredConCredito01, ref auxRetMontoCredito01, ref auxCredConCredito31, ref auxRetMontoCredito31, fechaCorte, ref auxSinCredito01, secOrden);

            // A null result adds nothing to the RAI totals; the summaries below still read
            // whatever libroSacBll already holds.
            if (libroRai != null)
            {
                #region Suma RAI a SAC 
                // Uses += rather than assignment, so these RAI totals add to any earlier values on
                // libroSacBll. A missing field counts as zero.
                libroSacBll.CreditosRaiAnioAcum01NoRestSinDev += (libroRai.Acum01NoRestSinDerechoDev ?? 0);
                libroSacBll.CreditosRaiAnioAcum01NoRestConDev += (libroRai.Acum01NoRestConDerechoDev ?? 0);

                libroSacBll.CreditosRaiAnioRegBNoRes2020SinDev += libroRai.RegBNoRes2020SinDev ?? 0;
                libroSacBll.CreditosRaiAnioRegBNoRes2020ConDev += libroRai.RegBNoRes2020ConDev ?? 0;

                libroSacBll.CreditosRaiAnioAcum01RestSinDev += (libroRai.Acum01RestSinDerechoDev ?? 0);
                libroSacBll.CreditosRaiAnioAcum01RestConDev += (libroRai.Acum01RestConDerechoDev ?? 0);
                libroSacBll.CreditosRaiAnioCreditoTotDisponible01 += (libroRai.Credito01Ipe ?? 0);

                libroSacBll.CreditosRaiAnioAcum31SinDerechoDev += (libroRai.Acum31SinDerechoDev ?? 0);
                libroSacBll.CreditosRaiAnioAcum31ConDerechoDev += (libroRai.Acum31ConDerechoDev ?? 0);
                libroSacBll.CreditosRaiAnioCreditoTotDisponible += (libroRai.Credito31Ipe ?? 0);
                #endregion
            }

            var libroDdan = CalculaCreditosRmteInicial(CorrelativoId, libroDdanBll.TotalMontoImputado,
                ref auxCredConCredito01, ref auxDivMontoCredito01, ref auxCredConCredito31, ref auxDivMontoCredito31, fechaCorte, ref auxSinCreditoDdan, secOrden);

            // Same pattern as the RAI block, feeding the DDAN-side accumulators.
            if (libroDdan != null)
            {
                #region Suma DDAN a SAC
                libroSacBll.CreditosDdanAnioAcum01NoRestSinDev += (libroDdan.Acum01NoRestSinDerechoDev ?? 0);
                libroSacBll.CreditosDdanAnioAcum01NoRestConDev += (libroDdan.Acum01NoRestConDerechoDev ?? 0);

                libroSacBll.CreditosDdanAnioRegBNoRes2020SinDev += libroDdan.RegBNoRes2020SinDev ?? 0;
                libroSacBll.CreditosDdanAnioRegBNoRes2020ConDev += libroDdan.RegBNoRes2020ConDev ?? 0;

                libroSacBll.CreditosDdanAnioAcum01RestSinDev += (libroDdan.Acum01RestSinDerechoDev ?? 0);
                libroSacBll.CreditosDdanAnioAcum01RestConDev += (libroDdan.Acum01RestConDerechoDev ?? 0);
                libroSacBll.CreditosDdanAnioCreditoTotDisponible01 += (libroDdan.Credito01Ipe ?? 0);

                libroSacBll.CreditosDdanAnioAcum31SinDerechoDev += (libroDdan.Acum31SinDerechoDev ?? 0);
                libroSacBll.CreditosDdanAnioAcum31ConDerechoDev += (libroDdan.Acum31ConDerechoDev ?? 0);
                libroSacBll.CreditosDdanAnioCreditoTotDisponible += (libroDdan.Credito31Ipe ?? 0);
                #endregion
            }

            #region ResumenCodigos
            // The combined summary merges both books. Its SinCredito is the sum of the two
            // no-credit amounts, and each Acum field is the DDAN total plus the RAI total.
            composionAcumRetDiv.ConCredito01 = auxCredConCredito01;
            composionAcumRetDiv.ConCredito31 = auxCredConCredito31;
            composionAcumRetDiv.SinCredito = auxSinCreditoDdan + auxSinCredito01;

            // Exempt and other income categories come directly from the libroRexBll imputed
            // totals, not from the credit calculation.
            composionAcumRetDiv.RentasExentas = libroRexBll.TotalMontoImputadoRentasExentas;
            composionAcumRetDiv.INR = libroRexBll.TotalMontoImputadoINR;
            composionAcumRetDiv.OtrasRentas = libroRexBll.TotalMontoImputadoOtrasRentas;
            composionAcumRetDiv.RentasRAP = libroRexBll.TotalMontoImputadoRentasRap;
            composionAcumRetDiv.RentasIsFut = libroRexBll.TotalMontoImputadoRtaIsFut;
            composionAcumRetDiv.RentasExcesoDistrD = libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD;
            composionAcumRetDiv.RentasG31121983 = libroRexBll.TotalMontoImputadoRegBRentasG31121983;

            composionAcumRetDiv.RentasCapPopu = libroRexBll.TotalMontoImputadoRenCapPopu;
            
            composionAcumRetDiv.AcumNoRestSinDev01 = libroSacBll.CreditosDdanAnioAcum01NoRestSinDev + libroSacBll.CreditosRaiAnioAcum01NoRestSinDev;
            composionAcumRetDiv.AcumNoRestConDev01 = libroSacBll.CreditosDdanAnioAcum01NoRestConDev + libroSacBll.CreditosRaiAnioAcum01NoRestConDev;
            composionAcumRetDiv.AcumNoRestSinDev2020 = libroSacBll.CreditosDdanAnioRegBNoRes2020SinDev + libroSacBll.CreditosRaiAnioRegBNoRes2020SinDev;
            composionAcumRetDiv.AcumNoRestConDev2020 = libroSacBll.CreditosDdanAnioRegBNoRes2020ConDev + libroSacBll.CreditosRaiAnioRegBNoRes2020ConDev;

            composionAcumRetDiv.AcumRestSinDev01 = libroSacBll.CreditosDdanAnioAcum01RestSinDev + libroSacBll.CreditosRaiAnioAcum01RestSinDev;
            composionAcumRetDiv.AcumRestConDev01 = libroSacBll.CreditosDdanAnioAcum01RestConDev + libroSacBll.CreditosRaiAnioAcum01RestConDev;
            composionAcumRetDiv.Acum01CreditoIPE = libroSacBll.CreditosDdanAnioCreditoTotDisponible01 + libroSacBll.CreditosRaiAnioCreditoTotDisponible01;

            composionAcumRetDiv.Acum31ConDev = libroSacBll.CreditosDdanAnioAcum31ConDerechoDev + libroSacBll.CreditosRaiAnioAcum31ConDerechoDev;
            composionAcumRetDiv.Acum31SinDev = libroSacBll.CreditosDdanAnioAcum31SinDerechoDev + libroSacBll.CreditosRaiAnioAcum31SinDerechoDev;
            composionAcumRetDiv.Acum31CreditoIPE = libroSacBll.CreditosDdanAnioCreditoTotDisponible + libroSacBll.CreditosRaiAnioCreditoTotDisponible;

            // Reset to zero here, so CreditoImpTasaEx21Lir only becomes non-zero when the Art. 21
            // block below runs; DevCapitalArt17 is always left at zero.
            composionAcumRetDiv.CreditoImpTasaEx21Lir = 0;
            composionAcumRetDiv.DevCapitalArt17 = 0;

            // The combined Total includes SinCredito. The RAI and DDAN Totals below add only the
            // two with-credit amounts.
            composionAcumRetDiv.Total = composionAcumRetDiv.ConCredito01 + composionAcumRetDiv.ConCredito31 + composionAcumRetDiv.SinCredito;

            // The RAI-only summary takes the withdrawal-side ref values and the RAI accumulators.
            composionAcumRetDivRaiAnio.ConCredito01 = auxRetMontoCredito01;
            composionAcumRetDivRaiAnio.ConCredito31 = auxRetMontoCredito31;
            composionAcumRetDivRaiAnio.SinCredito = auxSinCredito01;

            composionAcumRetDivRaiAnio.AcumNoRestConDev01 = libroSacBll.CreditosRaiAnioAcum01NoRestConDev;
            composionAcumRetDivRaiAnio.AcumNoRestSinDev01 = libroSacBll.CreditosRaiAnioAcum01NoRestSinDev;
            composionAcumRetDivRaiAnio.AcumNoRestSinDev2020 = libroSacBll.CreditosRaiAnioRegBNoRes2020SinDev;
            composionAcumRetDivRaiAnio.AcumNoRestConDev2020 = libroSacBll.CreditosRaiAnioRegBNoRes2020ConDev;
            composionAcumRetDivRaiAnio.AcumRestConDev01 = libroSacBll.CreditosRaiAnioAcum01RestConDev;
            composionAcumRetDivRaiAnio.AcumRestSinDev01 = libroSacBll.CreditosRaiAnioAcum01RestSinDev;
            composionAcumRetDivRaiAnio.Acum01CreditoIPE = libroSacBll.CreditosRaiAnioCreditoTotDisponible01;

            composionAcumRetDivRaiAnio.Acum31ConDev = libroSacBll.CreditosRaiAnioAcum31ConDerechoDev;
            composionAcumRetDivRaiAnio.Acum31SinDev = libroSacBll.CreditosRaiAnioAcum31SinDerechoDev;
            composionAcumRetDivRaiAnio.Acum31CreditoIPE = libroSacBll.CreditosRaiAnioCreditoTotDisponible;

            composionAcumRetDivRaiAnio.Total = composionAcumRetDivRaiAnio.ConCredito01 + composionAcumRetDivRaiAnio.ConCredito31;

            // The DDAN-only summary takes the dividend-side ref values and the DDAN accumulators.
            composionAcumRetDivDdanAnio.ConCredito01 = auxDivMontoCredito01;
            composionAcumRetDivDdanAnio.ConCredito31 = auxDivMontoCredito31;
            composionAcumRetDivDdanAnio.SinCredito = auxSinCreditoDdan;

            composionAcumRetDivDdanAnio.AcumNoRestSinDev01 = libroSacBll.CreditosDdanAnioAcum01NoRestSinDev;
            composionAcumRetDivDdanAnio.AcumNoRestConDev01 = libroSacBll.CreditosDdanAnioAcum01NoRestConDev;
            composionAcumRetDivDdanAnio.AcumNoRestSinDev2020 = libroSacBll.CreditosDdanAnioRegBNoRes2020SinDev;
            composionAcumRetDivDdanAnio.AcumNoRestConDev2020 = libroSacBll.CreditosDdanAnioRegBNoRes2020ConDev;
            composionAcumRetDivDdanAnio.AcumRestSinDev01 = libroSacBll.CreditosDdanAnioAcum01RestSinDev;
            composionAcumRetDivDdanAnio.AcumRestConDev01 = libroSacBll.CreditosDdanAnioAcum01RestConDev;
            composionAcumRetDivDdanAnio.Acum01CreditoIPE = libroSacBll.CreditosDdanAnioCreditoTotDisponible01;

            composionAcumRetDivDdanAnio.Acum31ConDev = libroSacBll.CreditosDdanAnioAcum31ConDerechoDev;
            composionAcumRetDivDdanAnio.Acum31SinDev = libroSacBll.CreditosDdanAnioAcum31SinDerechoDev;
            composionAcumRetDivDdanAnio.Acum31CreditoIPE = libroSacBll.CreditosDdanAnioCreditoTotDisponible;

            composionAcumRetDivDdanAnio.Total = composionAcumRetDivDdanAnio.ConCredito01 + composionAcumRetDivDdanAnio.ConCredito31;
            #endregion

            #region Calcula Credito Art 21 tasa 1,2 y 3
            // Only runs when CredArt21 exists and its three balances add up to more than zero;
            // missing balances count as zero.
            if (saldosInicialesData.CredArt21 != null &&
              (saldosInicialesData.CredArt21.MontoTasa1 ?? 0) + (saldosInicialesData.CredArt21.MontoTasa2 ?? 0) + (saldosInicialesData.CredArt21.MontoTasa3 ?? 0) > 0)
            {
                // The base is read from composionAcumRetDivDdan, which is a separate object from
                // the composionAcumRetDivDdanAnio filled above. It is Total plus both Acum31
                // amounts, minus SinCredito.
                var montoBuscaCredito = composionAcumRetDivDdan.Total + (composionAcumRetDivDdan.Acum31ConDev + composionAcumRetDivDdan.Acum31SinDev) - composionAcumRetDivDdan.SinCredito;

                var libroSacCredArt21 = CalculaCreditoArt21(montoBuscaCredito, "A_4.2.1.12");
                // The fixed order code passed in is replaced by the caller's secOrden before
                // posting, and the entry is dated fechaCorte.
                libroSacCredArt21.Orden = secOrden;
                libroSacCredArt21.MontoTasa1 = libroSacCredArt21.MontoTasa1;
                libroSacCredArt21.MontoTasa2 = libroSacCredArt21.MontoTasa2;
                libroSacCredArt21.MontoTasa3 = libroSacCredArt21.MontoTasa3;
                libroSacCredArt21.CreditoArt21 = libroSacCredArt21.CreditoArt21;
                libroSacCredArt21.Fecha = fechaCorte;
                libroSacBll.AgregarValorSac(libroSacCredArt21.Orden, libroSacCredArt21, false);

                // CreditoArt21 is stored as a negative figure, so Math.Abs turns it positive. For
                // −160, SinCredito falls by 160 and CreditoImpTasaEx21Lir becomes 160.
                composionAcumRetDiv.SinCredito -= Math.Abs((libroSacCredArt21.CreditoArt21 ?? 0));
                composionAcumRetDiv.CreditoImpTasaEx21Lir = Math.Abs((libroSacCredArt21.CreditoArt21 ?? 0));
            }
            #endregion
        }
        #endregion
    }
}
