/*
 * Works out how far the imputed withdrawals are covered by accumulated tax credits, then fills the
 * composition summaries for withdrawals and dividends. CalculoCreditosRetirosExceso takes the
 * imputed total from the DDAN book and runs it through up to four stages. Each stage draws on a
 * different SAC balance, writes a negative SAC entry, and lowers the remaining amount by the part
 * it covers. It then copies the covered, uncovered and credit totals into composionAcumRetDiv and
 * composionAcumRetDivDdan, and may record an Art. 21 LIR credit. DeterminaComposicionRetDiv
 * chooses which composition routines to run, based on the distribution origin.
 */
namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    using System;
    using System.Linq;
    using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

    /// <summary>
    /// Clase encargada de orquestador la ejecución del motor de cálculo
    /// </summary>
    public partial class OrquestadorBll : IDisposable
    {
        /// <summary>
        /// Determina el credito
        /// </summary>
        public void CalculoCreditosRetirosExceso()
        {
            // Running totals of the covered amounts. The 01 pair is filled by the first two stages
            // and the 31 pair by the last two; they feed the two composition objects at the end.
            long total31Credito01 = 0;
            long total31Credito31 = 0;
            long totalCreditoDdan01 = 0;
            long totalCreditoDdan31 = 0;

            // Amount still uncovered. Each stage subtracts what it covers, and whatever is left at
            // the end becomes composionAcumRetDivDdan.SinCredito.
            long retirosImputados = libroDdanBll.TotalMontoImputado;

            // Absolute value of the IPE credit taken in the third stage. The fourth stage
            // subtracts it from Tope2, so both stages together draw on a single cap.
            long acumulador31 = 0;
            // When the imputed total is zero or negative, every stage is skipped. The credit
            // totals then stay at 0, and SinCredito in the DDAN composition is simply that total.
            if (retirosImputados > 0)
            {
                // IPE rates and caps are refreshed against the full imputed amount before the
                // first two stages read TasaCreditoIpeV1.Tope2 and TasaCreditoIpeV2.
                CalculoCreditoIpe();
                this.CalculaCreditoIpeTopes(retirosImputados);

                // First stage, using Acum01SinDerechoDev. The credit is (retirosImputados +
                // Tope2), cast to long (which truncates), times TasaVigente, capped by that SAC
                // balance.
                if (retirosImputados > 0)
                {
                    //TB_CREDITO_EMPRESAS.ACUM_CD_TASA_27
                    decimal creditoRetDivAcum01UsadoIngPropVTASA = Math.Min(((long)(Convert.ToDecimal(retirosImputados) + Convert.ToDecimal(this.TasaCreditoIpeV1.Tope2))) * this.TasaVigente, this.libroSacBll.SaldoAcum01SinDerechoDev);
                    // Covered amount. It stays 0 unless TasaVigente and FactorSacNuevoIDPC are
                    // both positive, which also keeps either divisor from being zero.
                    long factorSacNuevoIdpcV2 = 0;
                    if (this.TasaVigente > decimal.Zero)
                    {
                        if (this.TasaCreditoIpeV2.FactorSacNuevoIDPC > 0)
                        {
                            // Takes the larger of the two base amounts the credit implies, limited
                            // to what is still uncovered. Example: credit 100, TasaVigente 0.25,
                            // factor 0.2, uncovered 1000 gives max(400, 500) = 500, then min(1000,
                            // 500) = 500.
                            factorSacNuevoIdpcV2 = (long)Math.Round(Math.Min(retirosImputados, Math.Max(Convert.ToDecimal(creditoRetDivAcum01UsadoIngPropVTASA) / this.TasaVigente, Convert.ToDecimal(creditoRetDivAcum01UsadoIngPropVTASA) / this.TasaCreditoIpeV2.FactorSacNuevoIDPC)), 0);
                        }
                    }

                    //SACUsadoRtasVTASA
                    long creditoRetDivAcumUsadoIngPropVtasa = (long)Math.Round(creditoRetDivAcum01UsadoIngPropVTASA, 0);
                    // The credit is recorded as a negative amount under order A_4.2.1.8. It is
                    // written even when the covered amount came out 0.
                    SacDto creditoImpVTASA = new SacDto();
                    creditoImpVTASA.Orden = "A_4.2.1.8";
                    creditoImpVTASA.Acum01SinDerechoDev = (long)(creditoRetDivAcumUsadoIngPropVtasa * -1);

                    //SACUsadoRtasVTASASinCorrPropietario
                    //CREDITO_IMP_TASA_27
                    this.libroSacBll.AgregarValorSac(creditoImpVTASA.Orden, creditoImpVTASA, false);

                    // Multiplying by -1 again turns the stored entry back into a positive value,
                    // which accumulates the DDAN credit used from this balance.
                    this.libroSacBll.CreditosDdanAcum01SinDerechoDev += (long)(creditoImpVTASA.Acum01SinDerechoDev.Value * -1);
                    total31Credito01 += factorSacNuevoIdpcV2;
                    totalCreditoDdan01 += factorSacNuevoIdpcV2;
                    // Lowers the uncovered amount so later stages only work on the remainder.
                    // Since the covered amount is capped by the remainder, the remainder never
                    // drops below 0 here.
                    retirosImputados += (factorSacNuevoIdpcV2 * -1);
                }

                if (retirosImputados > 0)
                {
                    // TB_CREDITO_EMPRESAS.RET_UTIL_CD_TASA_25
                    decimal creditoRetDivAcum1UsadoIngPropVTASA = Math.Min(((long)Convert.ToDecimal(retirosImputados)) * this.TasaVigente, this.libroSacBll.SaldoAcum01ConDerechoDev);
                    // Same covered-amount rule as the first stage, applied to the credit from this
                    // balance.
                    long acumCd2V2 = 0;
                    if (this.TasaVigente > decimal.Zero)
                    {
                        if (this.TasaCreditoIpeV2.FactorSacNuevoIDPC > 0)
                        {
                            acumCd2V2 = (long)Math.Round(Math.Min(retirosImputados, Math.Max(Convert.ToDecimal(creditoRetDivAcum1UsadoIngPropVTASA) / this.TasaVigente, Convert.ToDecimal(creditoRetDivAcum1UsadoIngPropVTASA) / this.TasaCreditoIpeV2.FactorSacNuevoIDPC)), 0);
                        }
                    }

                    // The credit is rounded to whole units before it is negated and stored.
                    long creditoRetDivAcum1UsadoIngPropVtasa = (long)Math.Round(creditoRetDivAcum1UsadoIngPropVTASA, 0);
                    SacDto creditoImpVTASA1 = new SacDto();
                    creditoImpVTASA1.Orden = "A_4.2.1.9";
                    creditoImpVTASA1.Acum01ConDerechoDev = (long)(creditoRetDivAcum1UsadoIngPropVtasa * -1);

                    this.libroSacBll.AgregarValorSac(creditoImpVTASA1.Orden, creditoImpVTASA1, false);

                    this.libroSacBll.CreditosDdanAcum01ConDerechoDev += (long)(creditoImpVTASA1.Acum01ConDerechoDev.Value * -1);
                    total31Credito01 += acumCd2V2;
                    totalCreditoDdan01 += acumCd2V2;
                    retirosImputados += (acumCd2V2 * -1);
                }

                // IPE rates and caps are recomputed against the reduced remainder before the two
                // 31 stages use TasaEfectiva, the old-factor values and Tope2.
                CalculoCreditoIpe();
                this.CalculaCreditoIpeTopes(retirosImputados);

                // Third stage, using Acum31ConDerechoDev. The credit is (remainder + Tope2),
                // truncated to long, times TasaEfectiva, capped by that balance.
                if (retirosImputados > 0)
                {
                    //TB_CREDITO_EMPRESAS.ACUM_VTASA_ANT_TASA_27
                    decimal creditoRetDivAcum31UsadoIngPropVTASAANTIGUA = Math.Min(((long)(Convert.ToDecimal(retirosImputados) + Convert.ToDecimal(this.TasaCreditoIpeV1.Tope2))) * this.TasaEfectiva, this.libroSacBll.SaldoAcum31ConDerechoDev);
                    // IPE credit: the credit divided by FactorSacAntiguoIDPC, truncated, times
                    // FactorSacAntiguoIPE, and capped at Tope2. It stays 0 when that factor is not
                    // positive.
                    decimal creditoRetDivAcum31UsadoIngPropIPEVTASAANT = 0;
                    if (this.TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                    {
                        //TB_CREDITO_EMPRESAS.FCT_ACUM_ANT_TASA_27
                        creditoRetDivAcum31UsadoIngPropIPEVTASAANT = this.TasaCreditoIpeV2.FactorSacAntiguoIDPC == 0 ? 0 : Math.Min(((long)(Convert.ToDecimal(creditoRetDivAcum31UsadoIngPropVTASAANTIGUA) / this.TasaCreditoIpeV2.FactorSacAntiguoIDPC)) * this.TasaCreditoIpeV2.FactorSacAntiguoIPE, this.TasaCreditoIpeV1.Tope2);
                    }

                    // Covered amount. It stays 0 unless TasaEfectiva and FactorSacAntiguoIDPC are
                    // both positive.
                    long factorSacAntiguoIdpcV2 = 0;
                    if (this.TasaEfectiva > decimal.Zero)
                    {
                        if (this.TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                        {
                            // The rate-based base is reduced by the IPE credit before it is
                            // compared with the factor-based base. Example: credit 300,
                            // TasaEfectiva 0.3, IPE 50, factor 0.25 gives max(950, 1200) = 1200,
                            // then capped by the remainder.
                            factorSacAntiguoIdpcV2 = (long)Math.Round(Math.Min(retirosImputados, Math.Max((Convert.ToDecimal(creditoRetDivAcum31UsadoIngPropVTASAANTIGUA) / this.TasaEfectiva) - Convert.ToDecimal(creditoRetDivAcum31UsadoIngPropIPEVTASAANT), Convert.ToDecimal(creditoRetDivAcum31UsadoIngPropVTASAANTIGUA) / this.TasaCreditoIpeV2.FactorSacAntiguoIDPC)), 0);
                        }
                    }

                    //SACUsadRtasAntVTaPropi
                    long creditoRetDivAcum31UsadoIngPropVtasaAnt = (long)Math.Round(creditoRetDivAcum31UsadoIngPropVTASAANTIGUA, 0);
                    // Both the SAC credit and the IPE credit are rounded and stored as negatives
                    // on the same entry, A_4.2.1.11.
                    long creditoRetDivAcum31UsadoIngPropIpevtasaANt = (long)Math.Round(creditoRetDivAcum31UsadoIngPropIPEVTASAANT, 0);
                    SacDto creditoImpVTASAAntPropietario = new SacDto();
                    creditoImpVTASAAntPropietario.Orden = "A_4.2.1.11";
                    creditoImpVTASAAntPropietario.Acum31ConDerechoDev = creditoRetDivAcum31UsadoIngPropVtasaAnt * -1;
                    creditoImpVTASAAntPropietario.Credito31Ipe = creditoRetDivAcum31UsadoIngPropIpevtasaANt * -1;

                    //SACUsadRtasAntVTaPropiConCor
                    //CREDITO_IMP_TASA_28
                    this.libroSacBll.AgregarValorSac(creditoImpVTASAAntPropietario.Orden, creditoImpVTASAAntPropietario, false);

                    // Positive DDAN accumulators. The IPE part goes to
                    // CreditosDdanCreditoTotDisponible, which later becomes Acum31CreditoIPE in
                    // the DDAN composition.
                    this.libroSacBll.CreditosDdanAcum31ConDerechoDev += (long)(creditoImpVTASAAntPropietario.Acum31ConDerechoDev.Value * -1);

                    this.libroSacBll.CreditosDdanCreditoTotDisponible += (long)(creditoImpVTASAAntPropietario.Credito31Ipe.Value * -1);

                    total31Credito31 += factorSacAntiguoIdpcV2;
                    totalCreditoDdan31 += factorSacAntiguoIdpcV2;

                    retirosImputados += factorSacAntiguoIdpcV2 * -1;

                    // This stage and the fourth also post the covered amount, as a negative, to
                    // the STUT book under the same order code.
                    this.libroStutBll.AgregarValor(creditoImpVTASAAntPropietario.Orden, factorSacAntiguoIdpcV2 * -1, false);
                    // Remembers the IPE credit already taken, so the fourth stage only draws on
                    // what is left of Tope2.
                    acumulador31 = Math.Abs(creditoRetDivAcum31UsadoIngPropIpevtasaANt);
                }

                // Fourth stage, using Acum31SinDerechoDev. The base adds only the unused part of
                // Tope2, and the entry is stored under A_4.2.1.12.
                if (retirosImputados > 0)
                {
                    //TB_CREDITO_EMPRESAS.ACUM_VTASA_ANT_TASA_27
                    decimal creditoRetDivAcum31UsadoIngPropVTASAANTIGUA = Math.Min(((long)(Convert.ToDecimal(retirosImputados) + (this.TasaCreditoIpeV1.Tope2 - acumulador31))) * this.TasaEfectiva, this.libroSacBll.SaldoAcum31SinDerechoDev);
                    // Here the IPE credit is also capped by SaldoCredito31Ipe, in addition to
                    // Tope2.
                    decimal creditoRetDivAcum31UsadoIngPropIPEVTASAANT = 0;
                    if (this.TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                    {
                        //TB_CREDITO_EMPRESAS.FCT_ACUM_ANT_TASA_27
                        creditoRetDivAcum31UsadoIngPropIPEVTASAANT = Math.Min(Math.Min(((long)(Convert.ToDecimal(creditoRetDivAcum31UsadoIngPropVTASAANTIGUA) / this.TasaCreditoIpeV2.FactorSacAntiguoIDPC)) * this.TasaCreditoIpeV2.FactorSacAntiguoIPE, this.libroSacBll.SaldoCredito31Ipe), this.TasaCreditoIpeV1.Tope2);
                    }

                    // Same covered-amount rule as the third stage.
                    long factorSacAntiguoIdpcV2 = 0;
                    if (this.TasaEfectiva > decimal.Zero)
                    {
                        if (this.TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                        {
                            factorSacAntiguoIdpcV2 = (long)Math.Round(Math.Min(retirosImputados, Math.Max((Convert.ToDecimal(creditoRetDivAcum31UsadoIngPropVTASAANTIGUA) / this.TasaEfectiva) - Convert.ToDecimal(creditoRetDivAcum31UsadoIngPropIPEVTASAANT), Convert.ToDecimal(creditoRetDivAcum31UsadoIngPropVTASAANTIGUA) / this.TasaCreditoIpeV2.FactorSacAntiguoIDPC)), 0);
                        }
                    }

                    long creditoRetDivAcum31UsadoIngPropVtasaAnt = (long)Math.Round(creditoRetDivAcum31UsadoIngPropVTASAANTIGUA, 0);
                    long creditoRetDivAcum31UsadoIngPropIpevtasaANt = (long)Math.Round(creditoRetDivAcum31UsadoIngPropIPEVTASAANT, 0);
                    SacDto creditoImpVTASAAnt = new SacDto();
                    creditoImpVTASAAnt.Orden = "A_4.2.1.12";
                    creditoImpVTASAAnt.Acum31SinDerechoDev = creditoRetDivAcum31UsadoIngPropVtasaAnt * -1;
                    creditoImpVTASAAnt.Credito31Ipe = creditoRetDivAcum31UsadoIngPropIpevtasaANt * -1;

                    //SACUsadRtasAntVTaPropiSinCor

                    //CREDITO_IMP_TASA_28
                    this.libroSacBll.AgregarValorSac(creditoImpVTASAAnt.Orden, creditoImpVTASAAnt, false);

                    this.libroSacBll.CreditosDdanAcum31SinDerechoDev += (long)(creditoImpVTASAAnt.Acum31SinDerechoDev.Value * -1);

                    this.libroSacBll.CreditosDdanCreditoTotDisponible += (long)(creditoImpVTASAAnt.Credito31Ipe.Value * -1);

                    total31Credito31 += factorSacAntiguoIdpcV2;
                    totalCreditoDdan31 += factorSacAntiguoIdpcV2;

                    retirosImputados += factorSacAntiguoIdpcV2 * -1;

                    // Whatever is still in retirosImputados after this point is treated as
                    // uncovered.
                    this.libroStutBll.AgregarValor(creditoImpVTASAAnt.Orden, factorSacAntiguoIdpcV2 * -1, false);
                }
            }

            // Overall composition. The covered amounts come from the stages above, and the
            // remaining fields are read from the RAP, REX and SAC books.
            this.composionAcumRetDiv.ConCredito01 = total31Credito01;
            this.composionAcumRetDiv.ConCredito31 = total31Credito31;

            // The overall uncovered part is the RAP imputed total plus saldoRetDivImpNormalNoImp.
            // It is not this method's DDAN remainder.
            this.composionAcumRetDiv.SinCredito = this.libroRapBll.TotalMontoImputado + this.saldoRetDivImpNormalNoImp;
            this.composionAcumRetDiv.RentasExentas = this.libroRexBll.TotalMontoImputadoRentasExentas;
            this.composionAcumRetDiv.INR = this.libroRexBll.TotalMontoImputadoINR;
            this.composionAcumRetDiv.OtrasRentas = this.libroRexBll.TotalMontoImputadoOtrasRentas;
            this.composionAcumRetDiv.RentasRAP = this.libroRexBll.TotalMontoImputadoRentasRap;
            this.composionAcumRetDiv.RentasIsFut = this.libroRexBll.TotalMontoImputadoRtaIsFut;
            this.composionAcumRetDiv.RentasExcesoDistrD = this.libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD;
            this.composionAcumRetDiv.RentasG31121983 = this.libroRexBll.TotalMontoImputadoRegBRentasG31121983;
            this.composionAcumRetDiv.RentasCapPopu = this.libroRexBll.TotalMontoImputadoRenCapPopu;

            //31 de diciembre de 2016 CD
            this.composionAcumRetDiv.Acum01SinDev = this.libroSacBll.CreditosDdanAcum01SinDerechoDev + this.libroSacBll.CreditosNoImpAcum01SinDerechoDev;
            // Each overall SAC credit figure is the DDAN part written by the stages plus the
            // matching NoImp accumulator.
            this.composionAcumRetDiv.Acum01ConDev = this.libroSacBll.CreditosDdanAcum01ConDerechoDev + this.libroSacBll.CreditosNoImpAcum01ConDerechoDev;
            this.composionAcumRetDiv.Acum01CreditoIPE = this.libroSacBll.CreditosDdanCreditoTotDisponible01 + this.libroSacBll.CreditosNoImpCreditoTotDisponible01;

            this.composionAcumRetDiv.Acum31ConDev = this.libroSacBll.CreditosDdanAcum31ConDerechoDev + this.libroSacBll.CreditosNoImpAcum31ConDerechoDev;
            this.composionAcumRetDiv.Acum31SinDev = this.libroSacBll.CreditosDdanAcum31SinDerechoDev + this.libroSacBll.CreditosNoImpAcum31SinDerechoDev;
            // Uses the SAC IPE balance itself, not a DDAN plus NoImp sum as the other credit
            // fields do.
            this.composionAcumRetDiv.Acum31CreditoIPE = this.libroSacBll.SaldoCredito31Ipe;

            //Rentas pasada inicial sujetas a Art. 21 LIR 
            //Las rentas afectas REX sujetas a Art. 21 Lir
            this.composionAcumRetDiv.CreditoImpTasaEx21Lir = 0;
            // Both Art. 21 and Art. 17 fields start at 0. Only the Art. 21 block below may set
            // CreditoImpTasaEx21Lir.
            this.composionAcumRetDiv.DevCapitalArt17 = 0;

            // Total is the two covered amounts plus the uncovered amount. The credit fields are
            // not part of it.
            this.composionAcumRetDiv.Total = this.composionAcumRetDiv.ConCredito01 + this.composionAcumRetDiv.ConCredito31 + this.composionAcumRetDiv.SinCredito;

            // DDAN composition. When the stages ran, covered plus remaining adds back up to the
            // imputed total read at the start, so Total equals libroDdanBll.TotalMontoImputado.
            this.composionAcumRetDivDdan.ConCredito01 = totalCreditoDdan01;
            this.composionAcumRetDivDdan.ConCredito31 = totalCreditoDdan31;
            // The remainder left after every stage that ran.
            this.composionAcumRetDivDdan.SinCredito = retirosImputados;

            //31 de diciembre de 2016 CD
            this.composionAcumRetDivDdan.Acum01SinDev = this.libroSacBll.CreditosDdanAcum01SinDerechoDev;
            this.composionAcumRetDivDdan.Acum01ConDev = this.libroSacBll.CreditosDdanAcum01ConDerechoDev;

            this.composionAcumRetDivDdan.Acum31ConDev = this.libroSacBll.CreditosDdanAcum31ConDerechoDev;
            this.composionAcumRetDivDdan.Acum31SinDev = this.libroSacBll.CreditosDdanAcum31SinDerechoDev;

            this.composionAcumRetDivDdan.Acum31CreditoIPE = this.libroSacBll.CreditosDdanCreditoTotDisponible;
            
            this.composionAcumRetDivDdan.DevCapitalArt17 = 0;

            // Same sum as the overall Total, but built from this method's own DDAN figures.
            this.composionAcumRetDivDdan.Total = this.composionAcumRetDivDdan.ConCredito01 + this.composionAcumRetDivDdan.ConCredito31 + this.composionAcumRetDivDdan.SinCredito;

            // The NoImp composition receives only its uncovered amount here.
            this.composionAcumRetDivNoImp.SinCredito = this.saldoRetDivImpNormalNoImp;

            // Runs only if initial Art. 21 balances exist and their three rate amounts, with nulls
            // counted as 0, add up to more than 0.
            if (this.saldosInicialesData.CredArt21 != null && (this.saldosInicialesData.CredArt21.MontoTasa1.GetValueOrDefault() + this.saldosInicialesData.CredArt21.MontoTasa2.GetValueOrDefault() + this.saldosInicialesData.CredArt21.MontoTasa3.GetValueOrDefault()) > 0)
            {
                //Calcula Credito Impuesto Art 21 LIR
                long creditoImpArt21 = this.composionAcumRetDivDdan.Total + (this.composionAcumRetDivDdan.Acum31ConDev + this.composionAcumRetDivDdan.Acum31SinDev) - this.composionAcumRetDivDdan.SinCredito;

                // The base is Total plus the two 31 SAC credits minus SinCredito. In effect that
                // is the covered 01 and 31 amounts plus those credits. It is calculated under the
                // same order code as the fourth stage.
                SacDto sacCreditoArt21 = this.CalculaCreditoArt21(creditoImpArt21, "A_4.2.1.12");

                // If the order already has an entry, its rate amounts and credit are overwritten
                // in place. Otherwise a new entry is added with only those fields. Single throws
                // when ListaSacDto holds no entry, or more than one, for that order.
                if (this.libroSacBll.ListaLibroDto != null && this.libroSacBll.ListaLibroDto.Count(x => x.Orden == "A_4.2.1.12") > 0)
                {
                    ////Actualiza valor Credititos Impuesto Art 21 LIR
                    var elementoSac = this.libroSacBll.ListaSacDto.Single(x => x.Orden == "A_4.2.1.12");
                    if (elementoSac != null)
                    {
                        // Only the three rate amounts and CreditoArt21 are replaced; the other
                        // values on the entry are kept.
                        elementoSac.MontoTasa1 = sacCreditoArt21.MontoTasa1;
                        elementoSac.MontoTasa2 = sacCreditoArt21.MontoTasa2;
                        elementoSac.MontoTasa3 = sacCreditoArt21.MontoTasa3;
                        elementoSac.CreditoArt21 = sacCreditoArt21.CreditoArt21;
                    }
                }
                else
                {
                    ////Agregar valores Credititos Impuesto Art 21 LIR
                    SacDto sacCreditoArt21NoFormula = new SacDto { Orden = sacCreditoArt21.Orden, MontoTasa1 = sacCreditoArt21.MontoTasa1, MontoTasa2 = sacCreditoArt21.MontoTasa2, MontoTasa3 = sacCreditoArt21.MontoTasa3, CreditoArt21 = sacCreditoArt21.CreditoArt21 };
                    // A new SacDto carries just the order code, the three rate amounts and the
                    // credit.
                    this.libroSacBll.AgregarValorSac(sacCreditoArt21.Orden, sacCreditoArt21NoFormula, false);
                }

                // The credit is taken as an absolute value, moved out of the overall uncovered
                // amount and recorded as its own field.
                this.composionAcumRetDiv.SinCredito -= Math.Abs(sacCreditoArt21.CreditoArt21.GetValueOrDefault());
                this.composionAcumRetDiv.CreditoImpTasaEx21Lir = Math.Abs(sacCreditoArt21.CreditoArt21.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Determina composición de rentas para retiros o dividendos y procesa IF
        /// </summary>
        public void DeterminaComposicionRetDiv()
        {
            // Comparison is exact and case-sensitive, so any other value, null included, runs
            // neither branch. In each branch the IsFut processing runs before the matching
            // composition step.
            if (this.OrigenDistribucion == "RETIROS")
            {
                this.DeterminaComposicionRetirosProcesaIsFut();
                this.DeterminaComposicionRetiros();
            }

            // Dividends follow the same order as withdrawals: IsFut processing first, then
            // composition.
            if (this.OrigenDistribucion == "DIVIDENDOS")
            {
                this.DeterminaComposicionDividendosProcesaIsFut();
                this.DeterminaComposicionDividendos();
            }
        }
    }
}
