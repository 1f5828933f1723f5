/*
 * Computes the starting credit balances for the RAI and DDAN books and, on the year path, also for
 * the non-imputed balance saldoRetDivImpNormalNoImp. Each source's imputed total goes through the
 * same overload of CalculaCreditosRmteInicial. Each returned SacDto is added into running counters
 * on libroSacBll, and the composition objects are then filled from those counters and from locals
 * that the overload fills by ref. The anio flag picks the path. Without it, only books with a
 * positive total are processed and per-book compositions are filled. With it, every source is
 * processed, year compositions are filled, and an Art21 credit may be recorded and taken out of
 * the general composition.
 */
namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    using System;
    using CL.CyvaVio.HyperRenta.Entity;
    using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

    public partial class MotorRegimenBBll : MotorCalculoBaseBll, IDisposable
    {
        /// <summary>
        /// Passed as the first argument of every overload call below and never assigned in this
        /// method, so callers set it beforehand; left alone it passes 0.
        /// </summary>
        public int CorrelativoId = 0;

        /// <summary>
        /// Needs libroRaiBll, libroDdanBll, libroSacBll, libroRexBll and the composition objects to
        /// be set, and saldosInicialesData on the year path. fechaCorteCredito and secOrden are
        /// handed unchanged to each overload call, and secOrden also becomes the Orden of the Art21
        /// entry. The method returns nothing; its results live in libroSacBll and the
        /// composionAcumRetDiv objects.
        /// </summary>
        public void CalculaCreditosRmteInicial( DateTime? fechaCorteCredito, bool anio = false, string secOrden = null )
        {
            // These two are passed as the first and third ref arguments of every overload call, so
            // all sources in one run share them. Whatever the calls leave in them becomes
            // ConCredito01 and ConCredito31 of the general composition.
            long creditoTasaFinEj21Lir = 0, creditoExcesoTasaFinEj21Lir = 0;
            // Per-source locals that receive the second, fourth and fifth ref arguments. Only the
            // locals of the active path are passed to a call, so the others stay 0 and add nothing
            // to the SinCredito sum further down.
            long creditoAcumRai01Acum01RestSdd = 0, creditoAcumRai01Acum01RestCdd = 0, creditoAcumRai01Acum01NoRestSdd = 0;
            long creditoAcumDdan01Acum01RestSdd = 0, creditoAcumDdan01Acum01RestCdd = 0, creditoDdan01Acum01NoRestSdd = 0;
            long creditoAcumRai01NoRestSddAnio = 0, creditoAcumRai01NoRestCddAnio = 0, creditoAcumRai31Acum31SinDerechoDevAnio = 0;
            long creditoAcumDdan01NoRestSddAnio = 0, creditoAcumDdan01NoRestCddAnio = 0, creditoAcumDdan01Acum31SinDerechoDevAnio = 0;
            long creditoAcumRaiNoImp01NoRestSddAnio = 0, creditoAcumRaiNoImp01NoRestCddAnio = 0, creditoRai01NoRestSddAnio = 0;
            // Non-year path: the two books are processed only when they hold an imputed amount,
            // and the non-imputed balance is taken as is instead of going through the overload.
            if ( !anio )
            {

                // A book with a zero or negative total is skipped entirely. Its ref locals stay 0
                // and its libroSacBll counters are not touched.
                if ( this.libroRaiBll.TotalMontoImputado > 0 )
                {

                    // The argument order matters: amount, then shared rate local, book local,
                    // shared excess local, book local, cut-off date, the fifth local that later
                    // feeds SinCredito, and the order key.
                    SacDto resultado = CalculaCreditosRmteInicial( CorrelativoId, this.libroRaiBll.TotalMontoImputado, ref creditoTasaFinEj21Lir, ref creditoAcumRai01Acum01RestSdd, ref creditoExcesoTasaFinEj21Lir, ref creditoAcumRai01Acum01RestCdd, fechaCorteCredito, ref creditoAcumRai01Acum01NoRestSdd, secOrden );

                    // A null result skips only the counter updates; the ref locals are still read
                    // later when the compositions are built.
                    if ( resultado != null )
                    {

                        // GetValueOrDefault turns a null DTO field into 0, so each += always adds
                        // a number. The counters are only added to, never reset here, so repeated
                        // calls on the same object keep piling up.
                        this.libroSacBll.CreditosRaiAcum01NoRestSinDev += resultado.Acum01NoRestSinDerechoDev.GetValueOrDefault();
                        this.libroSacBll.CreditosRaiAcum01NoRestConDev += resultado.Acum01NoRestConDerechoDev.GetValueOrDefault();

                        this.libroSacBll.CreditosRaiAcum01RestSinDev += resultado.Acum01RestSinDerechoDev.GetValueOrDefault();
                        this.libroSacBll.CreditosRaiAcum01RestConDev += resultado.Acum01RestConDerechoDev.GetValueOrDefault();
                        // Credito01Ipe feeds the ...TotDisponible01 counter and Credito31Ipe feeds
                        // the unsuffixed ...TotDisponible counter; keep that pairing when adding
                        // fields.
                        this.libroSacBll.CreditosRaiCreditoTotDisponible01 += resultado.Credito01Ipe.GetValueOrDefault();

                        this.libroSacBll.CreditosRaiAcum31SinDerechoDev += resultado.Acum31SinDerechoDev.GetValueOrDefault();
                        this.libroSacBll.CreditosRaiAcum31ConDerechoDev += resultado.Acum31ConDerechoDev.GetValueOrDefault();
                        this.libroSacBll.CreditosRaiCreditoTotDisponible += resultado.Credito31Ipe.GetValueOrDefault();
                    }
                }

                // Same handling as the RAI block, but into the Ddan counters and the Ddan locals.
                if ( this.libroDdanBll.TotalMontoImputado > 0 )
                {

                    SacDto resultado = CalculaCreditosRmteInicial( CorrelativoId, this.libroDdanBll.TotalMontoImputado, ref creditoTasaFinEj21Lir, ref creditoAcumDdan01Acum01RestSdd, ref creditoExcesoTasaFinEj21Lir, ref creditoAcumDdan01Acum01RestCdd, fechaCorteCredito, ref creditoDdan01Acum01NoRestSdd, secOrden );

                    if ( resultado != null )
                    {

                        // The field-to-counter mapping here mirrors the RAI block exactly, so Ddan
                        // and Rai compositions can be built the same way later.
                        this.libroSacBll.CreditosDdanAcum01NoRestSinDev += resultado.Acum01NoRestSinDerechoDev.GetValueOrDefault();
                        this.libroSacBll.CreditosDdanAcum01NoRestConDev += resultado.Acum01NoRestConDerechoDev.GetValueOrDefault();

                        this.libroSacBll.CreditosDdanAcum01RestSinDev += resultado.Acum01RestSinDerechoDev.GetValueOrDefault();
                        this.libroSacBll.CreditosDdanAcum01RestConDev += resultado.Acum01RestConDerechoDev.GetValueOrDefault();
                        this.libroSacBll.CreditosDdanCreditoTotDisponible01 += resultado.Credito01Ipe.GetValueOrDefault();

                        this.libroSacBll.CreditosDdanAcum31SinDerechoDev += resultado.Acum31SinDerechoDev.GetValueOrDefault();
                        this.libroSacBll.CreditosDdanAcum31ConDerechoDev += resultado.Acum31ConDerechoDev.GetValueOrDefault();
                        this.libroSacBll.CreditosDdanCreditoTotDisponible += resultado.Credito31Ipe.GetValueOrDefault();
                    }
                }

                // On this path the raw non-imputed balance lands directly in the local that later
                // counts toward both the general SinCredito and the NoImp SinCredito. Example: a
                // balance of 120 adds 120 to each.
                creditoRai01NoRestSddAnio = this.saldoRetDivImpNormalNoImp;
            }
            else
            {
                // Year path: no positivity guard, so the overload runs even when a book's total is
                // 0.
                SacDto resultado = CalculaCreditosRmteInicial( CorrelativoId, this.libroRaiBll.TotalMontoImputado, ref creditoTasaFinEj21Lir, ref creditoAcumRai01NoRestSddAnio, ref creditoExcesoTasaFinEj21Lir, ref creditoAcumRai01NoRestCddAnio, fechaCorteCredito, ref creditoAcumRai31Acum31SinDerechoDevAnio, secOrden );

                if ( resultado != null )
                {
                    // Only the year path adds the RegBNoRes2020 fields; the non-year blocks above
                    // never read them from the result.
                    this.libroSacBll.CreditosRaiAnioAcum01NoRestSinDev += resultado.Acum01NoRestSinDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosRaiAnioAcum01NoRestConDev += resultado.Acum01NoRestConDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosRaiAnioRegBNoRes2020SinDev += resultado.RegBNoRes2020SinDev.GetValueOrDefault();
                    this.libroSacBll.CreditosRaiAnioRegBNoRes2020ConDev += resultado.RegBNoRes2020ConDev.GetValueOrDefault();

                    this.libroSacBll.CreditosRaiAnioAcum01RestSinDev += resultado.Acum01RestSinDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosRaiAnioAcum01RestConDev += resultado.Acum01RestConDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosRaiAnioCreditoTotDisponible01 += resultado.Credito01Ipe.GetValueOrDefault();

                    this.libroSacBll.CreditosRaiAnioAcum31SinDerechoDev += resultado.Acum31SinDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosRaiAnioAcum31ConDerechoDev += resultado.Acum31ConDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosRaiAnioCreditoTotDisponible += resultado.Credito31Ipe.GetValueOrDefault();
                }

                // resultado is reused. Each call's result is consumed before the next call
                // replaces it, so the blocks must keep this order.
                resultado = CalculaCreditosRmteInicial( CorrelativoId, this.libroDdanBll.TotalMontoImputado, ref creditoTasaFinEj21Lir, ref creditoAcumDdan01NoRestSddAnio, ref creditoExcesoTasaFinEj21Lir, ref creditoAcumDdan01NoRestCddAnio, fechaCorteCredito, ref creditoAcumDdan01Acum31SinDerechoDevAnio, secOrden );

                if ( resultado != null )
                {
                    this.libroSacBll.CreditosDdanAnioAcum01NoRestSinDev += resultado.Acum01NoRestSinDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosDdanAnioAcum01NoRestConDev += resultado.Acum01NoRestConDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosDdanAnioRegBNoRes2020SinDev += resultado.RegBNoRes2020SinDev.GetValueOrDefault();
                    this.libroSacBll.CreditosDdanAnioRegBNoRes2020ConDev += resultado.RegBNoRes2020ConDev.GetValueOrDefault();

                    this.libroSacBll.CreditosDdanAnioAcum01RestSinDev += resultado.Acum01RestSinDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosDdanAnioAcum01RestConDev += resultado.Acum01RestConDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosDdanAnioCreditoTotDisponible01 += resultado.Credito01Ipe.GetValueOrDefault();

                    this.libroSacBll.CreditosDdanAnioAcum31SinDerechoDev += resultado.Acum31SinDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosDdanAnioAcum31ConDerechoDev += resultado.Acum31ConDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosDdanAnioCreditoTotDisponible += resultado.Credito31Ipe.GetValueOrDefault();
                }

                // The third source on the year path is the non-imputed balance, fed through the
                // same overload as the books. Its results are the only ones that reach the NoImp
                // counters in this method.
                resultado = CalculaCreditosRmteInicial( CorrelativoId, this.saldoRetDivImpNormalNoImp, ref creditoTasaFinEj21Lir, ref creditoAcumRaiNoImp01NoRestSddAnio, ref creditoExcesoTasaFinEj21Lir, ref creditoAcumRaiNoImp01NoRestCddAnio, fechaCorteCredito, ref creditoRai01NoRestSddAnio, secOrden );

                if ( resultado != null )
                {
                    this.libroSacBll.CreditosNoImpAcum01NoRestSinDev += resultado.Acum01NoRestSinDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosNoImpAcum01NoRestConDev += resultado.Acum01NoRestConDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosNoImpnRegBNoRes2020SinDev += resultado.RegBNoRes2020SinDev.GetValueOrDefault();
                    this.libroSacBll.CreditosNoImpRegBNoRes2020ConDev += resultado.RegBNoRes2020ConDev.GetValueOrDefault();

                    this.libroSacBll.CreditosNoImpAcum01RestSinDev += resultado.Acum01RestSinDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosNoImpAcum01RestConDev += resultado.Acum01RestConDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosNoImpCreditoTotDisponible01 += resultado.Credito01Ipe.GetValueOrDefault();

                    this.libroSacBll.CreditosNoImpAcum31SinDerechoDev += resultado.Acum31SinDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosNoImpAcum31ConDerechoDev += resultado.Acum31ConDerechoDev.GetValueOrDefault();
                    this.libroSacBll.CreditosNoImpCreditoTotDisponible += resultado.Credito31Ipe.GetValueOrDefault();
                }
            }


            // The shared rate locals give the general credit amounts on both paths.
            this.composionAcumRetDiv.ConCredito01 = creditoTasaFinEj21Lir;
            this.composionAcumRetDiv.ConCredito31 = creditoExcesoTasaFinEj21Lir;

            // Sums the five "no credit" locals; only the ones passed on the active path can be
            // non-zero. Example on the non-year path: balance 120, DDAN fifth local 30, RAI fifth
            // local 50 gives 200, while the two year locals stay 0.
            this.composionAcumRetDiv.SinCredito = creditoRai01NoRestSddAnio + creditoDdan01Acum01NoRestSdd + creditoAcumDdan01Acum31SinDerechoDevAnio + creditoAcumRai01Acum01NoRestSdd + creditoAcumRai31Acum31SinDerechoDevAnio;
            // The exempt and other income amounts are copied straight from libroRexBll's imputed
            // totals on both paths, with no credit calculation.
            this.composionAcumRetDiv.RentasExentas = this.libroRexBll.TotalMontoImputadoRentasExentas;
            this.composionAcumRetDiv.INR = this.libroRexBll.TotalMontoImputadoINR;
            this.composionAcumRetDiv.OtrasRentas = this.libroRexBll.TotalMontoImputadoOtrasRentas;
            this.composionAcumRetDiv.RentasRAP = this.libroRexBll.TotalMontoImputadoRentasRap;
            this.composionAcumRetDiv.RentasIsFut = this.libroRexBll.TotalMontoImputadoRtaIsFut;
            this.composionAcumRetDiv.RentasExcesoDistrD = this.libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD;
            this.composionAcumRetDiv.RentasG31121983 = this.libroRexBll.TotalMontoImputadoRegBRentasG31121983;
            this.composionAcumRetDiv.RentasCapPopu = this.libroRexBll.TotalMontoImputadoRenCapPopu;

            // Each accumulated field sums the year, non-year and NoImp counters. Because counters
            // only grow, a year run after a non-year run on the same object reports both. Example:
            // Ddan 10, Rai 20 from an earlier run plus DdanAnio 5, RaiAnio 7 and NoImp 3 gives 45.
            this.composionAcumRetDiv.AcumNoRestSinDev01 = this.libroSacBll.CreditosDdanAnioAcum01NoRestSinDev + this.libroSacBll.CreditosRaiAnioAcum01NoRestSinDev + this.libroSacBll.CreditosDdanAcum01NoRestSinDev + this.libroSacBll.CreditosRaiAcum01NoRestSinDev + this.libroSacBll.CreditosNoImpAcum01NoRestSinDev;
            this.composionAcumRetDiv.AcumNoRestConDev01 = this.libroSacBll.CreditosDdanAnioAcum01NoRestConDev + this.libroSacBll.CreditosRaiAnioAcum01NoRestConDev + this.libroSacBll.CreditosDdanAcum01NoRestConDev + this.libroSacBll.CreditosRaiAcum01NoRestConDev + this.libroSacBll.CreditosNoImpAcum01NoRestConDev;

            // The non-year Ddan and Rai RegBNoRes2020 counters are never added to in this method,
            // so they contribute whatever they already held.
            this.composionAcumRetDiv.AcumNoRestSinDev2020 = this.libroSacBll.CreditosDdanAnioRegBNoRes2020SinDev + this.libroSacBll.CreditosRaiAnioRegBNoRes2020SinDev + this.libroSacBll.CreditosDdanRegBNoRes2020SinDev + this.libroSacBll.CreditosRaiRegBNoRes2020SinDev + this.libroSacBll.CreditosNoImpnRegBNoRes2020SinDev;
            this.composionAcumRetDiv.AcumNoRestConDev2020 = this.libroSacBll.CreditosDdanAnioRegBNoRes2020ConDev + this.libroSacBll.CreditosRaiAnioRegBNoRes2020ConDev + this.libroSacBll.CreditosDdanRegBNoRes2020ConDev + this.libroSacBll.CreditosRaiRegBNoRes2020ConDev + this.libroSacBll.CreditosNoImpRegBNoRes2020ConDev;

            this.composionAcumRetDiv.AcumRestSinDev01 = this.libroSacBll.CreditosDdanAnioAcum01RestSinDev + this.libroSacBll.CreditosRaiAnioAcum01RestSinDev + this.libroSacBll.CreditosDdanAcum01RestSinDev + this.libroSacBll.CreditosRaiAcum01RestSinDev + this.libroSacBll.CreditosNoImpAcum01RestSinDev;
            this.composionAcumRetDiv.AcumRestConDev01 = this.libroSacBll.CreditosDdanAnioAcum01RestConDev + this.libroSacBll.CreditosRaiAnioAcum01RestConDev + this.libroSacBll.CreditosDdanAcum01RestConDev + this.libroSacBll.CreditosRaiAcum01RestConDev + this.libroSacBll.CreditosNoImpAcum01RestConDev;
            this.composionAcumRetDiv.Acum01CreditoIPE = this.libroSacBll.CreditosDdanAnioCreditoTotDisponible01 + this.libroSacBll.CreditosRaiAnioCreditoTotDisponible01 + this.libroSacBll.CreditosDdanCreditoTotDisponible01 + this.libroSacBll.CreditosRaiCreditoTotDisponible01 + this.libroSacBll.CreditosNoImpCreditoTotDisponible01;
            // The terms are listed in a different order than in the neighbouring lines, but each
            // composition field still sums all five matching counters.
            this.composionAcumRetDiv.Acum31ConDev = this.libroSacBll.CreditosDdanAcum31ConDerechoDev + this.libroSacBll.CreditosRaiAcum31ConDerechoDev + this.libroSacBll.CreditosDdanAnioAcum31ConDerechoDev + this.libroSacBll.CreditosRaiAnioAcum31ConDerechoDev + this.libroSacBll.CreditosNoImpAcum31ConDerechoDev;
            this.composionAcumRetDiv.Acum31SinDev = this.libroSacBll.CreditosDdanAnioAcum31SinDerechoDev + this.libroSacBll.CreditosRaiAnioAcum31SinDerechoDev + this.libroSacBll.CreditosDdanAcum31SinDerechoDev + this.libroSacBll.CreditosRaiAcum31SinDerechoDev + this.libroSacBll.CreditosNoImpAcum31SinDerechoDev;
            this.composionAcumRetDiv.Acum31CreditoIPE = this.libroSacBll.CreditosDdanAnioCreditoTotDisponible + this.libroSacBll.CreditosRaiAnioCreditoTotDisponible + this.libroSacBll.CreditosDdanCreditoTotDisponible + this.libroSacBll.CreditosRaiCreditoTotDisponible + this.libroSacBll.CreditosNoImpCreditoTotDisponible;

            // Reset to 0 on every run; only the Art21 step at the end of the year path sets it to
            // a non-zero value.
            this.composionAcumRetDiv.CreditoImpTasaEx21Lir = 0;
            this.composionAcumRetDiv.DevCapitalArt17 = 0;

            // Total is computed before the Art21 step, and that step changes only SinCredito, so
            // the Art21 adjustment never reaches this Total.
            this.composionAcumRetDiv.Total = this.composionAcumRetDiv.ConCredito01 + this.composionAcumRetDiv.ConCredito31;

            // The non-year path fills the per-book compositions from the non-year counters and the
            // book locals.
            if ( !anio )
            {
                // For DDAN the second and fourth ref locals of its call become ConCredito01 and
                // ConCredito31, and the fifth becomes SinCredito. If the book was skipped, all
                // three are 0.
                this.composionAcumRetDivDdan.ConCredito01 = creditoAcumDdan01Acum01RestSdd;
                this.composionAcumRetDivDdan.ConCredito31 = creditoAcumDdan01Acum01RestCdd;
                this.composionAcumRetDivDdan.SinCredito = creditoDdan01Acum01NoRestSdd;

                this.composionAcumRetDivDdan.AcumNoRestSinDev01 = this.libroSacBll.CreditosDdanAcum01NoRestSinDev;
                this.composionAcumRetDivDdan.AcumNoRestConDev01 = this.libroSacBll.CreditosDdanAcum01NoRestConDev;
                // These 2020 fields read counters that this path never updates, so they show
                // earlier values only.
                this.composionAcumRetDivDdan.AcumNoRestSinDev2020 = this.libroSacBll.CreditosDdanRegBNoRes2020SinDev;
                this.composionAcumRetDivDdan.AcumNoRestConDev2020 = this.libroSacBll.CreditosDdanRegBNoRes2020ConDev;
                this.composionAcumRetDivDdan.AcumRestSinDev01 = this.libroSacBll.CreditosDdanAcum01RestSinDev;
                this.composionAcumRetDivDdan.AcumRestConDev01 = this.libroSacBll.CreditosDdanAcum01RestConDev;
                this.composionAcumRetDivDdan.Acum01CreditoIPE = this.libroSacBll.CreditosDdanCreditoTotDisponible01;
                this.composionAcumRetDivDdan.Acum31ConDev = this.libroSacBll.CreditosDdanAcum31ConDerechoDev;
                this.composionAcumRetDivDdan.Acum31SinDev = this.libroSacBll.CreditosDdanAcum31SinDerechoDev;
                this.composionAcumRetDivDdan.Acum31CreditoIPE = this.libroSacBll.CreditosDdanCreditoTotDisponible;
                this.composionAcumRetDivDdan.DevCapitalArt17 = 0;
                // Example: ConCredito01 40 and ConCredito31 15 give a Total of 45, whatever
                // SinCredito holds.
                this.composionAcumRetDivDdan.Total = this.composionAcumRetDivDdan.ConCredito01 + this.composionAcumRetDivDdan.ConCredito31;

                // Same mapping as DDAN, using the RAI call's locals and the non-year RAI counters.
                this.composionAcumRetDivRai.ConCredito01 = creditoAcumRai01Acum01RestSdd;
                this.composionAcumRetDivRai.ConCredito31 = creditoAcumRai01Acum01RestCdd;
                this.composionAcumRetDivRai.SinCredito = creditoAcumRai01Acum01NoRestSdd;
                this.composionAcumRetDivRai.AcumNoRestSinDev01 = this.libroSacBll.CreditosRaiAcum01NoRestSinDev;
                this.composionAcumRetDivRai.AcumNoRestConDev01 = this.libroSacBll.CreditosRaiAcum01NoRestConDev;
                this.composionAcumRetDivRai.AcumNoRestSinDev2020 = this.libroSacBll.CreditosRaiRegBNoRes2020SinDev;
                this.composionAcumRetDivRai.AcumNoRestConDev2020 = this.libroSacBll.CreditosRaiRegBNoRes2020ConDev;
                this.composionAcumRetDivRai.AcumRestSinDev01 = this.libroSacBll.CreditosRaiAcum01RestSinDev;
                this.composionAcumRetDivRai.AcumRestConDev01 = this.libroSacBll.CreditosRaiAcum01RestConDev;
                this.composionAcumRetDivRai.Acum01CreditoIPE = this.libroSacBll.CreditosRaiCreditoTotDisponible01;
                this.composionAcumRetDivRai.Acum31ConDev = this.libroSacBll.CreditosRaiAcum31ConDerechoDev;
                this.composionAcumRetDivRai.Acum31SinDev = this.libroSacBll.CreditosRaiAcum31SinDerechoDev;
                this.composionAcumRetDivRai.Acum31CreditoIPE = this.libroSacBll.CreditosRaiCreditoTotDisponible;
                this.composionAcumRetDivRai.DevCapitalArt17 = 0;
                this.composionAcumRetDivRai.Total = this.composionAcumRetDivRai.ConCredito01 + this.composionAcumRetDivRai.ConCredito31;

                // No NoImp call runs on this path, so both ConCredito locals here are still 0 and
                // the Total below is 0. SinCredito gets the raw balance set earlier, and the
                // counter fields show only what earlier year runs added.
                this.composionAcumRetDivNoImp.ConCredito31 = creditoAcumRaiNoImp01NoRestCddAnio;
                this.composionAcumRetDivNoImp.ConCredito01 = creditoAcumRaiNoImp01NoRestSddAnio;
                this.composionAcumRetDivNoImp.SinCredito = creditoRai01NoRestSddAnio;
                this.composionAcumRetDivNoImp.AcumNoRestSinDev01 = this.libroSacBll.CreditosNoImpAcum01NoRestSinDev;
                this.composionAcumRetDivNoImp.AcumNoRestConDev01 = this.libroSacBll.CreditosNoImpAcum01NoRestConDev;
                this.composionAcumRetDivNoImp.AcumNoRestSinDev2020 = this.libroSacBll.CreditosNoImpnRegBNoRes2020SinDev;
                this.composionAcumRetDivNoImp.AcumNoRestConDev2020 = this.libroSacBll.CreditosNoImpRegBNoRes2020ConDev;
                this.composionAcumRetDivNoImp.AcumRestSinDev01 = this.libroSacBll.CreditosNoImpAcum01RestSinDev;
                this.composionAcumRetDivNoImp.AcumRestConDev01 = this.libroSacBll.CreditosNoImpAcum01RestConDev;
                this.composionAcumRetDivNoImp.Acum01CreditoIPE = this.libroSacBll.CreditosNoImpCreditoTotDisponible01;
                this.composionAcumRetDivNoImp.Acum31ConDev = this.libroSacBll.CreditosNoImpAcum31ConDerechoDev;
                this.composionAcumRetDivNoImp.Acum31SinDev = this.libroSacBll.CreditosNoImpAcum31SinDerechoDev;
                this.composionAcumRetDivNoImp.Acum31CreditoIPE = this.libroSacBll.CreditosNoImpCreditoTotDisponible;
                this.composionAcumRetDivNoImp.DevCapitalArt17 = 0;
                this.composionAcumRetDivNoImp.Total = this.composionAcumRetDivNoImp.ConCredito01 + this.composionAcumRetDivNoImp.ConCredito31;
            }
            else
            {
                // The year path builds the RAI and DDAN year compositions from the year counters.
                // SinCredito takes the fifth ref local of each call.
                this.composionAcumRetDivRaiAnio.ConCredito01 = creditoAcumRai01NoRestSddAnio;
                this.composionAcumRetDivRaiAnio.ConCredito31 = creditoAcumRai01NoRestCddAnio;
                this.composionAcumRetDivRaiAnio.SinCredito = creditoAcumRai31Acum31SinDerechoDevAnio;
                this.composionAcumRetDivRaiAnio.AcumNoRestSinDev01 = this.libroSacBll.CreditosRaiAnioAcum01NoRestSinDev;
                this.composionAcumRetDivRaiAnio.AcumNoRestConDev01 = this.libroSacBll.CreditosRaiAnioAcum01NoRestConDev;
                this.composionAcumRetDivRaiAnio.AcumNoRestSinDev2020 = this.libroSacBll.CreditosRaiAnioRegBNoRes2020SinDev;
                this.composionAcumRetDivRaiAnio.AcumNoRestConDev2020 = this.libroSacBll.CreditosRaiAnioRegBNoRes2020ConDev;
                this.composionAcumRetDivRaiAnio.AcumRestSinDev01 = this.libroSacBll.CreditosRaiAnioAcum01RestSinDev;
                this.composionAcumRetDivRaiAnio.AcumRestConDev01 = this.libroSacBll.CreditosRaiAnioAcum01RestConDev;
                this.composionAcumRetDivRaiAnio.Acum01CreditoIPE = this.libroSacBll.CreditosRaiAnioCreditoTotDisponible01;
                this.composionAcumRetDivRaiAnio.Acum31ConDev = this.libroSacBll.CreditosRaiAnioAcum31ConDerechoDev;
                this.composionAcumRetDivRaiAnio.Acum31SinDev = this.libroSacBll.CreditosRaiAnioAcum31SinDerechoDev;
                this.composionAcumRetDivRaiAnio.Acum31CreditoIPE = this.libroSacBll.CreditosRaiAnioCreditoTotDisponible;
                this.composionAcumRetDivRaiAnio.DevCapitalArt17 = 0;
                this.composionAcumRetDivRaiAnio.Total = this.composionAcumRetDivRaiAnio.ConCredito01 + this.composionAcumRetDivRaiAnio.ConCredito31;

                // Mirrors the RaiAnio block for DDAN, using the second call's locals.
                this.composionAcumRetDivDdanAnio.ConCredito01 = creditoAcumDdan01NoRestSddAnio;
                this.composionAcumRetDivDdanAnio.ConCredito31 = creditoAcumDdan01NoRestCddAnio;
                this.composionAcumRetDivDdanAnio.SinCredito = creditoAcumDdan01Acum31SinDerechoDevAnio;
                this.composionAcumRetDivDdanAnio.AcumNoRestSinDev01 = this.libroSacBll.CreditosDdanAnioAcum01NoRestSinDev;
                this.composionAcumRetDivDdanAnio.AcumNoRestConDev01 = this.libroSacBll.CreditosDdanAnioAcum01NoRestConDev;
                this.composionAcumRetDivDdanAnio.AcumNoRestSinDev2020 = this.libroSacBll.CreditosDdanAnioRegBNoRes2020SinDev;
                this.composionAcumRetDivDdanAnio.AcumNoRestConDev2020 = this.libroSacBll.CreditosDdanAnioRegBNoRes2020ConDev;
                this.composionAcumRetDivDdanAnio.AcumRestSinDev01 = this.libroSacBll.CreditosDdanAnioAcum01RestSinDev;
                this.composionAcumRetDivDdanAnio.AcumRestConDev01 = this.libroSacBll.CreditosDdanAnioAcum01RestConDev;
                this.composionAcumRetDivDdanAnio.Acum01CreditoIPE = this.libroSacBll.CreditosDdanAnioCreditoTotDisponible01;
                this.composionAcumRetDivDdanAnio.Acum31ConDev = this.libroSacBll.CreditosDdanAnioAcum31ConDerechoDev;
                this.composionAcumRetDivDdanAnio.Acum31SinDev = this.libroSacBll.CreditosDdanAnioAcum31SinDerechoDev;
                this.composionAcumRetDivDdanAnio.Acum31CreditoIPE = this.libroSacBll.CreditosDdanAnioCreditoTotDisponible;
                this.composionAcumRetDivDdanAnio.DevCapitalArt17 = 0;
                this.composionAcumRetDivDdanAnio.Total = this.composionAcumRetDivDdanAnio.ConCredito01 + this.composionAcumRetDivDdanAnio.ConCredito31;

                // Same assignments as on the non-year path, but here the locals were filled by the
                // third overload call, so ConCredito01 and ConCredito31 can be non-zero.
                this.composionAcumRetDivNoImp.ConCredito31 = creditoAcumRaiNoImp01NoRestCddAnio;
                this.composionAcumRetDivNoImp.ConCredito01 = creditoAcumRaiNoImp01NoRestSddAnio;
                this.composionAcumRetDivNoImp.SinCredito = creditoRai01NoRestSddAnio;
                this.composionAcumRetDivNoImp.AcumNoRestSinDev01 = this.libroSacBll.CreditosNoImpAcum01NoRestSinDev;
                this.composionAcumRetDivNoImp.AcumNoRestConDev01 = this.libroSacBll.CreditosNoImpAcum01NoRestConDev;
                this.composionAcumRetDivNoImp.AcumNoRestSinDev2020 = this.libroSacBll.CreditosNoImpnRegBNoRes2020SinDev;
                this.composionAcumRetDivNoImp.AcumNoRestConDev2020 = this.libroSacBll.CreditosNoImpRegBNoRes2020ConDev;
                this.composionAcumRetDivNoImp.AcumRestSinDev01 = this.libroSacBll.CreditosNoImpAcum01RestSinDev;
                this.composionAcumRetDivNoImp.AcumRestConDev01 = this.libroSacBll.CreditosNoImpAcum01RestConDev;
                this.composionAcumRetDivNoImp.Acum01CreditoIPE = this.libroSacBll.CreditosNoImpCreditoTotDisponible01;
                this.composionAcumRetDivNoImp.Acum31ConDev = this.libroSacBll.CreditosNoImpAcum31ConDerechoDev;
                this.composionAcumRetDivNoImp.Acum31SinDev = this.libroSacBll.CreditosNoImpAcum31SinDerechoDev;
                this.composionAcumRetDivNoImp.Acum31CreditoIPE = this.libroSacBll.CreditosNoImpCreditoTotDisponible;
                this.composionAcumRetDivNoImp.DevCapitalArt17 = 0;
                // Like every other composition total, this counts only amounts with credit and
                // leaves out SinCredito. Example: 0 + 0 with SinCredito 120 gives 0.
                this.composionAcumRetDivNoImp.Total = this.composionAcumRetDivNoImp.ConCredito01 + this.composionAcumRetDivNoImp.ConCredito31;


                // Without starting Art21 data, no Art21 credit is recorded and SinCredito keeps
                // the sum from above.
                if ( saldosInicialesData.CredArt21 != null )
                {
                    // Null rates count as 0, so the step runs only when the three rates add up to
                    // more than 0. Example: 0, 0, 0 skips it, and 0, 0.5, 0 runs it.
                    if ( saldosInicialesData.CredArt21.MontoTasa1.GetValueOrDefault() + saldosInicialesData.CredArt21.MontoTasa2.GetValueOrDefault() + saldosInicialesData.CredArt21.MontoTasa3.GetValueOrDefault() > 0 )
                    {
                        // Base for the Art21 credit: the Totals, the Rest and NoRest fields and
                        // the Acum31 fields of the three year compositions. The CreditoIPE and
                        // SinCredito fields are left out. Example: Totals 100, 50, 0 plus 30
                        // across the other fields give 180.
                        long totalTemp = this.composionAcumRetDivDdanAnio.Total +
                                         this.composionAcumRetDivRaiAnio.Total +
                                         this.composionAcumRetDivNoImp.Total +
                                         this.composionAcumRetDivRaiAnio.AcumNoRestSinDev01 +
                                         this.composionAcumRetDivRaiAnio.AcumNoRestConDev01 +
                                         this.composionAcumRetDivRaiAnio.AcumNoRestSinDev2020 +
                                         this.composionAcumRetDivRaiAnio.AcumNoRestConDev2020 +
                                         this.composionAcumRetDivRaiAnio.AcumRestSinDev01 +
                                         this.composionAcumRetDivRaiAnio.AcumRestConDev01 +
                                         this.composionAcumRetDivDdanAnio.AcumNoRestSinDev01 +
                                         this.composionAcumRetDivDdanAnio.AcumNoRestConDev01 +
                                         this.composionAcumRetDivDdanAnio.AcumNoRestSinDev2020 +
                                         this.composionAcumRetDivDdanAnio.AcumNoRestConDev2020 +
                                         this.composionAcumRetDivDdanAnio.AcumRestSinDev01 +
                                         this.composionAcumRetDivDdanAnio.AcumRestConDev01 +
                                         this.composionAcumRetDivNoImp.AcumNoRestSinDev01 +
                                         this.composionAcumRetDivNoImp.AcumNoRestConDev01 +
                                         this.composionAcumRetDivNoImp.AcumNoRestSinDev2020 +
                                         this.composionAcumRetDivNoImp.AcumNoRestConDev2020 +
                                         this.composionAcumRetDivNoImp.AcumRestSinDev01 +
                                         this.composionAcumRetDivNoImp.AcumRestConDev01 +
                                         (this.composionAcumRetDivDdanAnio.Acum31ConDev +
                                          this.composionAcumRetDivDdanAnio.Acum31SinDev +
                                          this.composionAcumRetDivRaiAnio.Acum31ConDev +
                                          this.composionAcumRetDivRaiAnio.Acum31SinDev +
                                          this.composionAcumRetDivNoImp.Acum31ConDev +
                                          this.composionAcumRetDivNoImp.Acum31SinDev);

                        // The returned DTO is used directly. The literal key is passed to
                        // CalculaCreditoArt21 as it stands.
                        SacDto creditoA421 = CalculaCreditoArt21( totalTemp, "A_4.2.0.19" );
                        // The entry is stored under the caller's secOrden, the same key passed to
                        // the overload calls.
                        creditoA421.Orden = secOrden;
                        // Turns every null amount into 0 before storing, so the entry added to the
                        // book holds numbers rather than nulls.
                        creditoA421.MontoTasa1 = creditoA421.MontoTasa1.GetValueOrDefault();
                        creditoA421.MontoTasa2 = creditoA421.MontoTasa2.GetValueOrDefault();
                        creditoA421.MontoTasa3 = creditoA421.MontoTasa3.GetValueOrDefault();
                        creditoA421.CreditoArt21 = creditoA421.CreditoArt21.GetValueOrDefault();
                        // The entry is dated with FechaFinalBase rather than fechaCorteCredito.
                        creditoA421.Fecha = FechaFinalBase;
                        // The entry is added to the SAC book under its Orden, with false as the
                        // third argument.
                        this.libroSacBll.AgregarValorSac( creditoA421.Orden, creditoA421, false );
                        // Math.Abs makes the sign of the returned credit irrelevant. Example: a
                        // credit of -27 or 27 turns SinCredito 500 into 473. Math.Abs throws
                        // OverflowException for long.MinValue.
                        this.composionAcumRetDiv.SinCredito = this.composionAcumRetDiv.SinCredito - Math.Abs( creditoA421.CreditoArt21.GetValueOrDefault() );
                        // The same absolute value is recorded as the general composition's Art21
                        // credit, replacing the 0 set earlier in this run.
                        this.composionAcumRetDiv.CreditoImpTasaEx21Lir = Math.Abs( creditoA421.CreditoArt21.GetValueOrDefault() );
                    }
                }


            }
        }
    }
}
