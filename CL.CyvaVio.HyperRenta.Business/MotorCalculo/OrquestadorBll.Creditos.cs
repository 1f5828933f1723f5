/*
 * Consumes two balances, libroDdanBll.TotalMontoImputado and the saldoRetDivImpNormalNoImp field,
 * against the four accumulated buckets held by libroSacBll, then fills three composition objects
 * and applies any Art21 credit. For each balance, CalculoCreditos runs four stages in a fixed
 * order: the 01 buckets, SinDerechoDev then ConDerechoDev, at TasaVigente; then the 31 buckets,
 * ConDerechoDev then SinDerechoDev, at TasaEfectiva. Each stage takes a ledger amount capped by
 * its bucket, records it as a negative SacDto entry, and lowers the balance by the credit it
 * absorbs. CalculoCreditoIpe and CalculaCreditoIpeTopes run before each pair of stages, and the
 * stages then read TasaCreditoIpeV1 and TasaCreditoIpeV2.
 */
#region

using System;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

#endregion

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class OrquestadorBll : IDisposable
    {
        #region Metodos

        public void CalculoCreditos()
        {
            // Running totals per bucket, all starting at zero. The ConImp variants are fed only by
            // DDAN stages and the SinImp variants only by NoImp stages.
            var creditosEmpAcum01SinDev = (long)0;
            var creditosEmpAcum01ConDev = (long)0;
            var creditosEmpAcum31SinDev = (long)0;
            var creditosEmpCreditoIPE = (long)0;
            var creditosEmpAcum31ConDev = (long)0;

            var creditosEmpAcum01SinDevConImp = (long)0;
            var creditosEmpAcum01ConDevConImp = (long)0;
            var creditosEmpAcum31SinDevConImp = (long)0;
            var creditosEmpCreditoIPEConImp = (long)0;
            var creditosEmpAcum31ConDevConImp = (long)0;

            var creditosEmpAcum01SinDevSinImp = (long)0;
            var creditosEmpAcum31SinDevSinImp = (long)0;
            var creditosEmpCreditoIPESinImp = (long)0;
            var creditosEmpAcum31ConDevSinImp = (long)0;

            // Credit counters. creditosEmp01Ipe and creditosEmp31Ipe sum credits from both
            // sources, while the creditoDdan and creditoNoImp pairs keep them apart. These
            // counters become the ConCredito01 and ConCredito31 values of the compositions.
            var creditosEmp01Ipe = (long)0;
            var creditosEmp31Ipe = (long)0;
            var creditoCont1Ipe = (long)0;
            var creditoDdan01Ipe = (long)0;
            var creditoDdan31Ipe = (long)0;
            var creditoNoImp01Ipe = (long)0;
            var creditoNoImp31Ipe = (long)0;

            // Working DDAN balance. Each DDAN stage subtracts the credit it absorbs, and whatever
            // is left becomes composionAcumRetDivDdan.SinCredito.
            var saldoCreditoDDAN = libroDdanBll.TotalMontoImputado;


            //EMP Y VOL
            //EMP
            //SOBRANTE Y RETENCION DIVIDENDO


            //Credito Cont1 C y S Dev
            var creditosMaxAcum31ConDev = (long)0;
            var creditosMaxAcum31SinDev = (long)0;

            // The rate must be positive before dividing. Each result is the bucket balance divided
            // by the rate and rounded, e.g. 270 / 0.27 = 1000.
            if (TasaEfectiva > 0)
            {
                creditosMaxAcum31ConDev =
                    (long)Math.Round(Convert.ToDecimal(libroSacBll.SaldoAcum31ConDerechoDev) / TasaEfectiva, 0);
                creditosMaxAcum31SinDev =
                    (long)Math.Round(Convert.ToDecimal(libroSacBll.SaldoAcum31SinDerechoDev) / TasaEfectiva, 0);
            }

            //Credito Cont1 C y S Dev
            var creditosMaxAcum01SinDev = (long)0;
            var creditosMaxAcum01ConDev = (long)0;

            // Same computation for the 01 buckets, using TasaVigente as the divisor.
            if (TasaVigente > 0)
            {
                creditosMaxAcum01SinDev =
                    (long)Math.Round(Convert.ToDecimal(libroSacBll.SaldoAcum01SinDerechoDev) / TasaVigente, 0);
                creditosMaxAcum01ConDev =
                    (long)Math.Round(Convert.ToDecimal(libroSacBll.SaldoAcum01ConDerechoDev) / TasaVigente, 0);
            }


            // Sum of the 31-bucket credit amounts (cont31) already taken. The 31 SinDerechoDev
            // stage may only use Tope2 minus this amount.
            var montoCreditoRetDiv = (long)0;




            // With a zero or negative DDAN balance, none of the four DDAN stages run. The DDAN
            // credits then stay zero, and SinCredito equals the starting balance.
            if (saldoCreditoDDAN > 0)
            {
                // These calls run with the current balance before the 01 pair. They run again
                // before the 31 pair with the reduced balance, and the stages read
                // TasaCreditoIpeV1.Tope2 and the TasaCreditoIpeV2 factors after them.
                CalculoCreditoIpe();
                CalculaCreditoIpeTopes(saldoCreditoDDAN);
                if (saldoCreditoDDAN > 0)
                {
                    // The cast truncates only the sum of balance and Tope2; the result is then
                    // multiplied by TasaVigente and capped by the bucket. Example: balance 1000,
                    // Tope2 0, rate 0.27 and bucket 500 give min(270, 500) = 270.
                    var valorCreditoContSDev =
                        Math.Min(
                            (long)(Convert.ToDecimal(saldoCreditoDDAN) + Convert.ToDecimal(TasaCreditoIpeV1.Tope2)) * TasaVigente,
                            libroSacBll.SaldoAcum01SinDerechoDev);

                    var credito01IpeContSDev = (long)0;

                    if (TasaVigente > 0)
                    {
                        // Both divisors must be positive or the credit stays zero. The ledger
                        // amount cont1SDev is still recorded and added to the totals in that case.
                        if (TasaCreditoIpeV2.FactorSacNuevoIDPC > 0)
                        {
                            // The credit is the larger of the grossed-down amount less
                            // SaldoCredito01Ipe and the amount divided by FactorSacNuevoIDPC,
                            // capped by the balance. Example: 270 / 0.27 − 0 = 1000 and 270 / 0.37
                            // ≈ 729.7, so max is 1000 and min(1000, 1000) = 1000. That empties the
                            // balance, so every later DDAN stage is skipped.
                            credito01IpeContSDev = (long)Math.Round(
                                Math.Min(
                                    saldoCreditoDDAN,
                                    Math.Max(Convert.ToDecimal(valorCreditoContSDev) / TasaVigente -
                                             libroSacBll.SaldoCredito01Ipe,
                                        Convert.ToDecimal(valorCreditoContSDev) / TasaCreditoIpeV2.FactorSacNuevoIDPC)), 0);
                        }
                    }

                    // Math.Round on a decimal with no mode rounds midpoints to even, so 2.5
                    // becomes 2 and 3.5 becomes 4.
                    var cont1SDev = (long)Math.Round(valorCreditoContSDev, 0);

                    // The ledger entry is stored negative, and the matching counter adds it back
                    // negated, so CreditosDdan counters grow by the positive amount.
                    var libroSacDto = new SacDto
                    {
                        Orden = "A_4.2.0.15",
                        Acum01SinDerechoDev = cont1SDev * -1
                    };

                    libroSacBll.AgregarValorSac(libroSacDto.Orden, libroSacDto);

                    libroSacBll.CreditosDdanAcum01SinDerechoDev += ((long)libroSacDto.Acum01SinDerechoDev * -1);

                    creditoCont1Ipe = credito01IpeContSDev * -1;
                    creditosEmp01Ipe += credito01IpeContSDev;
                    creditoDdan01Ipe += credito01IpeContSDev;

                    // Lowering the balance here is what stops the next stage when this one
                    // consumed it all.
                    saldoCreditoDDAN += (credito01IpeContSDev * -1);
                    creditosEmpAcum01SinDev += cont1SDev;
                    creditosEmpAcum01SinDevConImp += cont1SDev;
                }

                if (saldoCreditoDDAN > 0)
                {
                    // The ConDerechoDev stage adds no Tope2 to the base, and its max does not
                    // subtract SaldoCredito01Ipe, unlike the SinDerechoDev stage above.
                    var valorCreditoContCDev = Math.Min(
                        (long)Convert.ToDecimal(saldoCreditoDDAN) * TasaVigente,
                        libroSacBll.SaldoAcum01ConDerechoDev);

                    var credito01IpeContCDev = (long)0;

                    if (TasaVigente > 0)
                    {
                        if (TasaCreditoIpeV2.FactorSacNuevoIDPC > 0)

                        {
                            credito01IpeContCDev = (long)Math.Round(
                                Math.Min(
                                    saldoCreditoDDAN,
                                    Math.Max(Convert.ToDecimal(valorCreditoContCDev) / TasaVigente,
                                        Convert.ToDecimal(valorCreditoContCDev) / TasaCreditoIpeV2.FactorSacNuevoIDPC)),
                                0);
                        }
                    }

                    var cont1CDev = (long)Math.Round(valorCreditoContCDev, 0);

                    var libroSacDto = new SacDto
                    {
                        Orden = "A_4.2.0.16",
                        Acum01ConDerechoDev = cont1CDev * -1
                    };

                    libroSacBll.AgregarValorSac(libroSacDto.Orden, libroSacDto);

                    libroSacBll.CreditosDdanAcum01ConDerechoDev += ((long)libroSacDto.Acum01ConDerechoDev * -1);

                    creditoCont1Ipe = credito01IpeContCDev * -1;
                    creditosEmp01Ipe += credito01IpeContCDev;
                    creditoDdan01Ipe += credito01IpeContCDev;

                    saldoCreditoDDAN += (credito01IpeContCDev * -1);
                    creditosEmpAcum01ConDev += cont1CDev;
                    creditosEmpAcum01ConDevConImp += cont1CDev;
                }

                // Second call pair, made with the balance left after the 01 stages, before the 31
                // stages read Tope2 and the SacAntiguo factors.
                CalculoCreditoIpe();
                CalculaCreditoIpeTopes(saldoCreditoDDAN);
                if (saldoCreditoDDAN > 0)
                {
                    // This 31 stage uses TasaEfectiva and caps by SaldoAcum31ConDerechoDev; its
                    // result is booked into Acum31ConDerechoDev.
                    var valorCreditoContSDev =
                        Math.Min(
                            (long)(Convert.ToDecimal(saldoCreditoDDAN) + Convert.ToDecimal(TasaCreditoIpeV1.Tope2)) * TasaEfectiva,
                            libroSacBll.SaldoAcum31ConDerechoDev);
                    decimal valorCreditoCont31SDev;

                    // The cont31 amount is the ledger amount divided by FactorSacAntiguoIDPC,
                    // truncated, times FactorSacAntiguoIPE, capped by Tope2. Example: 370 / 0.37 =
                    // 1000, times 0.1 is 100, and min(100, 50) = 50.
                    if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                    {
                        valorCreditoCont31SDev =
                            TasaCreditoIpeV2.FactorSacAntiguoIDPC == 0
                                ? 0
                                : Math.Min(
                                    (long)(Convert.ToDecimal(valorCreditoContSDev) /
                                           TasaCreditoIpeV2.FactorSacAntiguoIDPC)
                                    * TasaCreditoIpeV2.FactorSacAntiguoIPE,
                                    TasaCreditoIpeV1.Tope2);
                    }
                    else
                    {
                        valorCreditoCont31SDev = 0;
                    }

                    var credito31IpeContSDev = (long)0;

                    if (TasaEfectiva > 0)
                    {
                        if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)

                        {
                            // Same shape as the 01 credit, but it subtracts the cont31 amount just
                            // computed and divides by TasaEfectiva and FactorSacAntiguoIDPC.
                            credito31IpeContSDev = (long)Math.Round(
                                Math.Min(
                                    saldoCreditoDDAN,
                                    Math.Max(
                                        Convert.ToDecimal(valorCreditoContSDev) / TasaEfectiva -
                                        Convert.ToDecimal(valorCreditoCont31SDev),
                                        Convert.ToDecimal(valorCreditoContSDev) / TasaCreditoIpeV2.FactorSacAntiguoIDPC)), 0);
                        }
                    }


                    var cont1SDev = (long)Math.Round(valorCreditoContSDev, 0);
                    var cont31SDev = (long)Math.Round(valorCreditoCont31SDev, 0);

                    // One SacDto carries both values, the negative ledger amount and the negative
                    // Credito31Ipe, under the same order.
                    var libroSacDto = new SacDto
                    {
                        Orden = "A_4.2.0.18",
                        Acum31ConDerechoDev = cont1SDev * -1,
                        Credito31Ipe = cont31SDev * -1
                    };

                    libroSacBll.AgregarValorSac(libroSacDto.Orden, libroSacDto);

                    libroSacBll.CreditosDdanAcum31ConDerechoDev += ((long)libroSacDto.Acum31ConDerechoDev * -1);
                    // CreditosDdanCreditoTotDisponible collects the cont31 amounts; it later
                    // becomes composionAcumRetDivDdan.Acum31CreditoIPE.
                    libroSacBll.CreditosDdanCreditoTotDisponible += ((long)libroSacDto.Credito31Ipe * -1);

                    creditoCont1Ipe = credito31IpeContSDev * -1;
                    creditosEmp31Ipe += credito31IpeContSDev;
                    creditoDdan31Ipe += credito31IpeContSDev;

                    saldoCreditoDDAN += (credito31IpeContSDev * -1);
                    creditosEmpAcum31ConDev += cont1SDev;
                    creditosEmpAcum31ConDevConImp += cont1SDev;

                    creditosEmpCreditoIPE += cont31SDev;
                    creditosEmpCreditoIPEConImp += cont31SDev;


                    // libroStutBll receives the credit, not the ledger amount, as a negative value
                    // under the same order as the SacDto.
                    libroStutBll.AgregarValor(libroSacDto.Orden, credito31IpeContSDev * -1);

                    // Recording the cont31 amount here shrinks the Tope2 headroom for the next
                    // stage.
                    montoCreditoRetDiv += Math.Abs(cont31SDev);
                }

                if (saldoCreditoDDAN > 0)
                {
                    // Only the unused part of Tope2 is added to the base. If Tope2 is 50 and 50
                    // was already taken, the base is the balance alone.
                    var valorCreditoContCDev =
                        Math.Min(
                            (long)(Convert.ToDecimal(saldoCreditoDDAN) + (TasaCreditoIpeV1.Tope2 - montoCreditoRetDiv)) *
                            TasaEfectiva,
                            libroSacBll.SaldoAcum31SinDerechoDev);
                    decimal valorCreditoCont31CDev;

                    if (TasaEfectiva > 0)
                    {
                        // The credit is limited three ways: by the factor-based amount, by
                        // SaldoCredito31Ipe, and by what is left of Tope2.
                        valorCreditoCont31CDev = Math.Min(
                            Math.Min(
                                (long)(Convert.ToDecimal(valorCreditoContCDev) /
                                       TasaCreditoIpeV2.FactorSacAntiguoIDPC) *
                                TasaCreditoIpeV2.FactorSacAntiguoIPE,
                                libroSacBll.SaldoCredito31Ipe),
                            TasaCreditoIpeV1.Tope2 - montoCreditoRetDiv);
                    }
                    else
                    {
                        valorCreditoCont31CDev = 0;
                    }

                    var credito31IpeContCDev = (long)0;

                    if (TasaEfectiva > 0)
                    {
                        if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                        {
                            // The credit here subtracts SaldoCredito31Ipe from the grossed-down
                            // amount rather than the cont31 value.
                            credito31IpeContCDev = (long)Math.Round(
                                Math.Min(
                                    saldoCreditoDDAN,
                                    Math.Max(
                                        Convert.ToDecimal(valorCreditoContCDev) / TasaEfectiva -
                                        Convert.ToDecimal(libroSacBll.SaldoCredito31Ipe),
                                        Convert.ToDecimal(valorCreditoContCDev) / TasaCreditoIpeV2.FactorSacAntiguoIDPC)), 0);
                        }
                    }


                    var cont1CDev = (long)Math.Round(valorCreditoContCDev, 0);
                    var cont31CDev = (long)Math.Round(valorCreditoCont31CDev, 0);

                    var libroSacDto = new SacDto
                    {
                        Orden = "A_4.2.0.19",
                        Acum31SinDerechoDev = cont1CDev * -1,
                        Credito31Ipe = cont31CDev * -1
                    };

                    libroSacBll.AgregarValorSac(libroSacDto.Orden, libroSacDto);

                    libroSacBll.CreditosDdanAcum31SinDerechoDev += ((long)libroSacDto.Acum31SinDerechoDev * -1);
                    libroSacBll.CreditosDdanCreditoTotDisponible += ((long)libroSacDto.Credito31Ipe * -1);

                    creditoCont1Ipe = credito31IpeContCDev * -1;
                    creditosEmp31Ipe += credito31IpeContCDev;
                    creditoDdan31Ipe += credito31IpeContCDev;

                    saldoCreditoDDAN += (credito31IpeContCDev * -1);
                    creditosEmpAcum31SinDev += cont1CDev;
                    creditosEmpAcum31SinDevConImp += cont1CDev;

                    creditosEmpCreditoIPE += cont31CDev;
                    creditosEmpCreditoIPEConImp += cont31CDev;



                    // Same libroStutBll posting as the ConDerechoDev stage, keyed by A_4.2.0.19.
                    libroStutBll.AgregarValor(libroSacDto.Orden, credito31IpeContCDev * -1);
                }
            }



            // Second source, taken from the saldoRetDivImpNormalNoImp field. It runs through the
            // same four bucket stages, but its results go to the CreditosNoImp counters and
            // creditoNoImp01Ipe/31Ipe.
            var saldoCreditoNoImp = saldoRetDivImpNormalNoImp;
            if (saldoCreditoNoImp > 0)
            {
                // Same call pair as the DDAN block, now with the NoImp balance, repeated before
                // the 31 stages.
                CalculoCreditoIpe();


                CalculaCreditoIpeTopes(saldoCreditoNoImp);
                if (saldoCreditoNoImp > 0)
                {
                    var valorCreditoContSDev =
                        Math.Min(
                            (long)(Convert.ToDecimal(saldoCreditoNoImp) + Convert.ToDecimal(TasaCreditoIpeV1.Tope2)) *
                            TasaVigente,
                            libroSacBll.SaldoAcum01SinDerechoDev);

                    var credito01IpeContSDev = (long)0;

                    if (TasaVigente > 0)
                    {
                        if (TasaCreditoIpeV2.FactorSacNuevoIDPC > 0)
                        {
                            credito01IpeContSDev = (long)Math.Round(
                                Math.Min(
                                    saldoCreditoNoImp,
                                    Math.Max(Convert.ToDecimal(valorCreditoContSDev) / TasaVigente,
                                        Convert.ToDecimal(valorCreditoContSDev) / TasaCreditoIpeV2.FactorSacNuevoIDPC)),
                                0);
                        }
                    }

                    var cont1SDev = (long)Math.Round(valorCreditoContSDev, 0);


                    var libroSacDto = new SacDto
                    {
                        Orden = "A_4.2.0.21",
                        Acum01SinDerechoDev = cont1SDev * -1
                    };

                    libroSacBll.AgregarValorSac(libroSacDto.Orden, libroSacDto);

                    libroSacBll.CreditosNoImpAcum01SinDerechoDev += (((long)libroSacDto.Acum01SinDerechoDev) * -1);

                    creditosEmp01Ipe += credito01IpeContSDev;
                    creditoNoImp01Ipe += credito01IpeContSDev;

                    saldoCreditoNoImp += (credito01IpeContSDev * -1);
                    creditosEmpAcum01SinDev += cont1SDev;
                    creditosEmpAcum01SinDevSinImp += cont1SDev;
                }

                if (saldoCreditoNoImp > 0)
                {
                    // This stage updates CreditosNoImpAcum01ConDerechoDev and the credit counters
                    // but adds nothing to the creditosEmpAcum01ConDev totals.
                    var valorCreditoContCDev = Math.Min(
                        (long)Convert.ToDecimal(saldoCreditoNoImp) * TasaVigente,
                        libroSacBll.SaldoAcum01ConDerechoDev);

                    var credito01IpeContCDev = (long)0;

                    if (TasaVigente > 0)
                    {
                        if (TasaCreditoIpeV2.FactorSacNuevoIDPC > 0)
                        {
                            credito01IpeContCDev = (long)Math.Round(
                                Math.Min(
                                    saldoCreditoNoImp,
                                    Math.Max(Convert.ToDecimal(valorCreditoContCDev) / TasaVigente,
                                        Convert.ToDecimal(valorCreditoContCDev) / TasaCreditoIpeV2.FactorSacNuevoIDPC)),
                                0);
                        }
                    }

                    var cont1CDev = (long)Math.Round(valorCreditoContCDev, 0);

                    var libroSacDto = new SacDto
                    {
                        Orden = "A_4.2.0.22",
                        Acum01ConDerechoDev = cont1CDev * -1
                    };

                    libroSacBll.AgregarValorSac(libroSacDto.Orden, libroSacDto);

                    libroSacBll.CreditosNoImpAcum01ConDerechoDev += (((long)libroSacDto.Acum01ConDerechoDev) * -1);

                    creditosEmp01Ipe += credito01IpeContCDev;
                    creditoNoImp01Ipe += credito01IpeContCDev;

                    saldoCreditoNoImp += (credito01IpeContCDev * -1);
                }

                CalculoCreditoIpe();
                CalculaCreditoIpeTopes(saldoCreditoNoImp);
                if (saldoCreditoNoImp > 0)
                {
                    var valorCreditoContSDev =
                        Math.Min(
                            (long)(Convert.ToDecimal(saldoCreditoNoImp) + Convert.ToDecimal(TasaCreditoIpeV1.Tope2)) *
                            TasaEfectiva,
                            libroSacBll.SaldoAcum31ConDerechoDev);
                    decimal valorCreditoCont31SDev;

                    if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                    {
                        valorCreditoCont31SDev =
                            TasaCreditoIpeV2.FactorSacAntiguoIDPC == 0
                                ? 0
                                : Math.Min(
                                    (long)(Convert.ToDecimal(valorCreditoContSDev) /
                                           TasaCreditoIpeV2.FactorSacAntiguoIDPC) *
                                    TasaCreditoIpeV2.FactorSacAntiguoIPE,
                                    TasaCreditoIpeV1.Tope2);
                    }
                    else
                    {
                        valorCreditoCont31SDev = 0;
                    }


                    var credito31IpeContSDev = (long)0;

                    if (TasaEfectiva > 0)
                    {
                        if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                        {
                            credito31IpeContSDev = (long)Math.Round(
                                Math.Min(
                                    saldoCreditoNoImp,
                                    Math.Max(
                                        Convert.ToDecimal(valorCreditoContSDev) / TasaEfectiva -
                                        Convert.ToDecimal(valorCreditoCont31SDev),
                                        Convert.ToDecimal(valorCreditoContSDev) / TasaCreditoIpeV2.FactorSacAntiguoIDPC)), 0);
                        }
                    }


                    var cont1SDev = (long)Math.Round(valorCreditoContSDev, 0);
                    var cont31SDev = (long)Math.Round(valorCreditoCont31SDev, 0);

                    var libroSacDto = new SacDto
                    {
                        Orden = "A_4.2.0.24",
                        Acum31ConDerechoDev = cont1SDev * -1,
                        Credito31Ipe = cont31SDev * -1
                    };

                    libroSacBll.AgregarValorSac(libroSacDto.Orden, libroSacDto);

                    libroSacBll.CreditosNoImpAcum31ConDerechoDev += (((long)libroSacDto.Acum31ConDerechoDev) * -1);
                    libroSacBll.CreditosNoImpCreditoTotDisponible += ((long)libroSacDto.Credito31Ipe * -1);

                    creditosEmp31Ipe += credito31IpeContSDev;
                    creditoNoImp31Ipe += credito31IpeContSDev;

                    creditosEmpAcum31ConDev += cont1SDev;
                    creditosEmpAcum31ConDevSinImp += cont1SDev;

                    creditosEmpCreditoIPE += cont31SDev;
                    creditosEmpCreditoIPESinImp += cont31SDev;



                    libroStutBll.AgregarValor(libroSacDto.Orden, credito31IpeContSDev * -1);

                    // Plain assignment, so montoCreditoRetDiv now holds only this stage's cont31
                    // amount, not the DDAN sum.
                    montoCreditoRetDiv = Math.Abs(cont31SDev);
                    saldoCreditoNoImp += (credito31IpeContSDev * -1);
                }

                if (saldoCreditoNoImp > 0)
                {
                    // The base adds Tope2 minus the cont31 amount from A_4.2.0.24.
                    var valorCreditoContCDev =
                        Math.Min(
                            (long)(Convert.ToDecimal(saldoCreditoNoImp) + (TasaCreditoIpeV1.Tope2 - montoCreditoRetDiv)) *
                            TasaEfectiva,
                            libroSacBll.SaldoAcum31SinDerechoDev);
                    decimal valorCreditoCont31CDev;

                    if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                    {
                        // Here the cont31 amount is capped by the full Tope2 and by
                        // SaldoCredito31Ipe, and the guard checks FactorSacAntiguoIDPC.
                        valorCreditoCont31CDev = Math.Min(
                            Math.Min(
                                (long)(Convert.ToDecimal(valorCreditoContCDev) /
                                       TasaCreditoIpeV2.FactorSacAntiguoIDPC) *
                                TasaCreditoIpeV2.FactorSacAntiguoIPE,
                                libroSacBll.SaldoCredito31Ipe),
                            TasaCreditoIpeV1.Tope2);
                    }
                    else
                    {
                        valorCreditoCont31CDev = 0;
                    }

                    var credito31IpeContCDev = (long)0;

                    // Both the factor and TasaEfectiva must be positive or the credit stays zero.
                    if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                    {
                        if (TasaEfectiva > 0)
                        {
                            credito31IpeContCDev = (long)Math.Round(
                                Math.Min(
                                    saldoCreditoNoImp,
                                    Math.Max(
                                        Convert.ToDecimal(valorCreditoContCDev) / TasaEfectiva -
                                        Convert.ToDecimal(libroSacBll.SaldoCredito31Ipe),
                                        Convert.ToDecimal(valorCreditoContCDev) / TasaCreditoIpeV2.FactorSacAntiguoIDPC)),
                                0);
                        }
                    }


                    var cont1CDev = (long)Math.Round(valorCreditoContCDev, 0);
                    var cont31CDev = (long)Math.Round(valorCreditoCont31CDev, 0);

                    var libroSacDto = new SacDto
                    {
                        Orden = "A_4.2.0.25",
                        Acum31SinDerechoDev = cont1CDev * -1,
                        Credito31Ipe = cont31CDev * -1
                    };

                    libroSacBll.AgregarValorSac(libroSacDto.Orden, libroSacDto);

                    libroSacBll.CreditosNoImpAcum31SinDerechoDev += (((long)libroSacDto.Acum31SinDerechoDev) * -1);
                    libroSacBll.CreditosNoImpCreditoTotDisponible += ((long)libroSacDto.Credito31Ipe * -1);

                    creditoCont1Ipe = credito31IpeContCDev * -1;
                    creditosEmp31Ipe += credito31IpeContCDev;
                    creditoNoImp31Ipe += credito31IpeContCDev;

                    creditosEmpAcum31SinDev += cont1CDev;
                    creditosEmpAcum31SinDevSinImp += cont1CDev;

                    creditosEmpCreditoIPE += cont31CDev;
                    creditosEmpCreditoIPESinImp += cont31CDev;



                    libroStutBll.AgregarValor(libroSacDto.Orden, credito31IpeContCDev * -1);

                    saldoCreditoNoImp += (credito31IpeContCDev * -1);
                }
            }



            //FIN SOBRANTE Y RETENCION P/DIVIDENDOS

            composionAcumRetDiv.ConCredito01 = creditosEmp01Ipe;
            // Combined composition. ConCredito01 and ConCredito31 hold credits from both sources.
            composionAcumRetDiv.ConCredito31 = creditosEmp31Ipe;
            // SinCredito is libroRapBll's imputed total plus the NoImp balance no stage absorbed.
            // The DDAN remainder is not included.
            composionAcumRetDiv.SinCredito = libroRapBll.TotalMontoImputado + saldoCreditoNoImp;
            composionAcumRetDiv.RentasExentas = libroRexBll.TotalMontoImputadoRentasExentas;
            composionAcumRetDiv.INR = libroRexBll.TotalMontoImputadoINR;
            composionAcumRetDiv.OtrasRentas = libroRexBll.TotalMontoImputadoOtrasRentas;
            composionAcumRetDiv.RentasRAP = libroRexBll.TotalMontoImputadoRentasRap;
            composionAcumRetDiv.RentasIsFut = libroRexBll.TotalMontoImputadoRtaIsFut;
            composionAcumRetDiv.RentasExcesoDistrD = libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD;
            composionAcumRetDiv.RentasG31121983 = libroRexBll.TotalMontoImputadoRegBRentasG31121983;
            composionAcumRetDiv.RentasCapPopu = libroRexBll.TotalMontoImputadoRenCapPopu;
            composionAcumRetDiv.RentasIsFutNormal = libroRexBll.TotalMontoImputadoRtaIsFutNormal;
            // Each Acum value adds the DDAN and NoImp counters for that bucket, as filled by the
            // stages above.
            composionAcumRetDiv.Acum01SinDev =
                libroSacBll.CreditosDdanAcum01SinDerechoDev + libroSacBll.CreditosNoImpAcum01SinDerechoDev;
            composionAcumRetDiv.Acum01ConDev =
                libroSacBll.CreditosDdanAcum01ConDerechoDev + libroSacBll.CreditosNoImpAcum01ConDerechoDev;
            composionAcumRetDiv.Acum01CreditoIPE =
                libroSacBll.CreditosDdanCreditoTotDisponible01 + libroSacBll.CreditosNoImpCreditoTotDisponible01;
            composionAcumRetDiv.Acum31ConDev =
                libroSacBll.CreditosDdanAcum31ConDerechoDev + libroSacBll.CreditosNoImpAcum31ConDerechoDev;
            composionAcumRetDiv.Acum31SinDev =
                libroSacBll.CreditosDdanAcum31SinDerechoDev + libroSacBll.CreditosNoImpAcum31SinDerechoDev;
            // Unlike the per-source compositions, the combined Acum31CreditoIPE takes
            // SaldoCredito31Ipe rather than the CreditoTotDisponible counters.
            composionAcumRetDiv.Acum31CreditoIPE = libroSacBll.SaldoCredito31Ipe;
            composionAcumRetDiv.CreditoImpTasaEx21Lir = 0;
            composionAcumRetDiv.DevCapitalArt17 = 0;
            // Total adds eleven fields. RentasIsFutNormal, the Acum values and the zeroed fields
            // are set but not part of this sum.
            composionAcumRetDiv.Total = composionAcumRetDiv.ConCredito01 + composionAcumRetDiv.ConCredito31 +
                                        composionAcumRetDiv.SinCredito + composionAcumRetDiv.RentasExentas +
                                        composionAcumRetDiv.INR + composionAcumRetDiv.OtrasRentas +
                                        composionAcumRetDiv.RentasRAP + composionAcumRetDiv.RentasIsFut +
                                        composionAcumRetDiv.RentasExcesoDistrD + composionAcumRetDiv.RentasG31121983 +
                                        composionAcumRetDiv.RentasCapPopu;

            // The DDAN Total adds the credits and the remaining balance, so it always equals
            // libroDdanBll.TotalMontoImputado as read at the start. Example: 1000 with credits 600
            // and 300 leaves 100, and 600 + 300 + 100 = 1000.
            composionAcumRetDivDdan.ConCredito01 = creditoDdan01Ipe;
            composionAcumRetDivDdan.ConCredito31 = creditoDdan31Ipe;
            composionAcumRetDivDdan.SinCredito = saldoCreditoDDAN;
            composionAcumRetDivDdan.Acum01SinDev = libroSacBll.CreditosDdanAcum01SinDerechoDev;
            composionAcumRetDivDdan.Acum01ConDev = libroSacBll.CreditosDdanAcum01ConDerechoDev;
            composionAcumRetDivDdan.Acum31ConDev = libroSacBll.CreditosDdanAcum31ConDerechoDev;
            composionAcumRetDivDdan.Acum31SinDev = libroSacBll.CreditosDdanAcum31SinDerechoDev;
            composionAcumRetDivDdan.Acum31CreditoIPE = libroSacBll.CreditosDdanCreditoTotDisponible;
            composionAcumRetDivDdan.DevCapitalArt17 = 0;
            composionAcumRetDivDdan.Total = composionAcumRetDivDdan.ConCredito01 + composionAcumRetDivDdan.ConCredito31 +
                                            composionAcumRetDivDdan.SinCredito;

            // The same holds here: the NoImp Total always equals the starting
            // saldoRetDivImpNormalNoImp.
            composionAcumRetDivNoImp.ConCredito01 = creditoNoImp01Ipe;
            composionAcumRetDivNoImp.ConCredito31 = creditoNoImp31Ipe;
            composionAcumRetDivNoImp.SinCredito = saldoCreditoNoImp;

            composionAcumRetDivNoImp.Acum01SinDev = libroSacBll.CreditosNoImpAcum01SinDerechoDev;
            composionAcumRetDivNoImp.Acum01ConDev = libroSacBll.CreditosNoImpAcum01ConDerechoDev;
            composionAcumRetDivNoImp.Acum31ConDev = libroSacBll.CreditosNoImpAcum31ConDerechoDev;
            composionAcumRetDivNoImp.Acum31SinDev = libroSacBll.CreditosNoImpAcum31SinDerechoDev;
            composionAcumRetDivNoImp.Acum31CreditoIPE = libroSacBll.CreditosNoImpCreditoTotDisponible;
            composionAcumRetDivNoImp.DevCapitalArt17 = 0;
            composionAcumRetDivNoImp.Total = composionAcumRetDivNoImp.ConCredito01 + composionAcumRetDivNoImp.ConCredito31 +
                                             composionAcumRetDivNoImp.SinCredito;


            // result is only assigned inside the Art21 branch.
            long result;

            // The Art21 step runs only when CredArt21 exists and its three MontoTasa balances,
            // nulls counted as zero, sum above zero.
            if (saldosInicialesData.CredArt21 != null &&
                (saldosInicialesData.CredArt21.MontoTasa1 ?? 0) + (saldosInicialesData.CredArt21.MontoTasa2 ?? 0) +
                (saldosInicialesData.CredArt21.MontoTasa3 ?? 0) > 0)
            {
                // Each Total is credits plus SinCredito, so subtracting both SinCredito values
                // leaves the credits of both sources plus the eight Acum counters.
                var montoComun = ((composionAcumRetDivDdan.Total) + (composionAcumRetDivNoImp.Total) + composionAcumRetDivNoImp.Acum01SinDev + composionAcumRetDivNoImp.Acum01ConDev + composionAcumRetDivNoImp.Acum31ConDev + composionAcumRetDivNoImp.Acum31SinDev +
                    composionAcumRetDivDdan.Acum01SinDev + composionAcumRetDivDdan.Acum01ConDev + composionAcumRetDivDdan.Acum31ConDev +
                                  composionAcumRetDivDdan.Acum31SinDev) - (composionAcumRetDivNoImp.SinCredito + composionAcumRetDivDdan.SinCredito);

                // This call lowers the CredArt21 balances on saldosInicialesData as a side effect.
                // It returns null when montoComun is negative.
                var creditoResult = CalculaCreditoArt21(montoComun, "A_4.2.0.20");

                if (libroSacBll.ListaLibroDto != null && libroSacBll.ListaLibroDto.Count(x=> x.Orden == "A_4.2.0.20")>0 )
                {
                    var sac = libroSacBll.ListaSacDto.Single(x => x.Orden == "A_4.2.0.20");
                    if (sac != null)
                    {
                        sac.MontoTasa1 = creditoResult.MontoTasa1;
                        sac.MontoTasa2 = creditoResult.MontoTasa2;
                        sac.MontoTasa3 = creditoResult.MontoTasa3;
                        sac.CreditoArt21 = creditoResult.CreditoArt21;
                    }
                }
                else
                {
                    var sac = new SacDto
                    {
                        Orden = creditoResult.Orden,
                        MontoTasa1 = creditoResult.MontoTasa1,
                        MontoTasa2 = creditoResult.MontoTasa2,
                        MontoTasa3 = creditoResult.MontoTasa3,
                        CreditoArt21 = creditoResult.CreditoArt21
                    };

                    libroSacBll.AgregarValorSac(creditoResult.Orden, sac);
                }


                // CreditoArt21 comes back negative, so Math.Abs turns it into the amount to
                // subtract. Total is not recomputed afterwards.
                result = composionAcumRetDiv.SinCredito - Math.Abs(creditoResult.CreditoArt21 ?? 0);

                composionAcumRetDiv.SinCredito = result;
                composionAcumRetDiv.CreditoImpTasaEx21Lir = Math.Abs(creditoResult.CreditoArt21 ?? 0);
            }
        }

        /// <summary>
        /// Draws montoBuscaCredito against the three CredArt21 rate tiers in order. Each tier
        /// yields at most base × rate, capped by that tier's balance, and the base it covers is
        /// removed before the next tier. It returns negative amounts per tier and in total, and
        /// writes the reduced balances back to saldosInicialesData.CredArt21. The caller must have
        /// checked that CredArt21 is not null.
        /// </summary>
        private SacDto CalculaCreditoArt21(long montoBuscaCredito, string orden)
        {
            var acumRetDiv = new SacDto();

            var saldoMontoTasa1Art21 = (long)(saldosInicialesData.CredArt21.MontoTasa1 ?? 0);
            var saldoMontoTasa2Art21 = (long)(saldosInicialesData.CredArt21.MontoTasa2 ?? 0);
            var saldoMontoTasa3Art21 = (long)(saldosInicialesData.CredArt21.MontoTasa3 ?? 0);
            var tasa1Art21 = (decimal)(saldosInicialesData.CredArt21.Tasa1 ?? 0);
            var tasa2Art21 = (decimal)(saldosInicialesData.CredArt21.Tasa2 ?? 0);
            var tasa3Art21 = (decimal)(saldosInicialesData.CredArt21.Tasa3 ?? 0);

            var montoAux1 = (long)0;
            var montoAux2 = (long)0;
            var montoAux3 = (long)0;

            // montoResto is the part of the base not yet covered by an earlier tier.
            var montoResto = montoBuscaCredito;
            var creditoArt21 = (long)0;

            // A negative base returns null before any balance changes. A zero base runs through
            // and returns all-zero amounts.
            if (montoResto < 0)

                return null;

            //SE CONSULTA SI QUEDA 1
            if (tasa1Art21 > 0)
            {
                // Example: base 1000, rate 0.1 and balance 50 give min(100, 50) = 50. That covers
                // 50 / 0.1 = 500 of the base, leaving 500. A tier with a zero rate is skipped.
                montoAux1 = Math.Min((long)Math.Round(Convert.ToDecimal(montoResto) * tasa1Art21, 0), saldoMontoTasa1Art21);
                creditoArt21 = (long)Math.Round(Convert.ToDecimal(montoAux1) / tasa1Art21, 0);
                montoResto -= creditoArt21;
            }


            // Continuing the example: rate 0.2 and balance 1000 give min(100, 1000) = 100,
            // covering 500, so nothing remains and tier 3 is skipped.
            if (montoResto > 0)
            {
                if (tasa2Art21 > 0)
                {
                    montoAux2 = Math.Min((long)Math.Round(Convert.ToDecimal(montoResto) * tasa2Art21, 0), saldoMontoTasa2Art21);
                    creditoArt21 = (long)Math.Round(Convert.ToDecimal(montoAux2) / tasa2Art21, 0);
                    montoResto -= creditoArt21;
                }
            }

            if (montoResto > 0)
            {
                if (tasa3Art21 > 0)
                {
                    montoAux3 = Math.Min((long)Math.Round(Convert.ToDecimal(montoResto) * tasa3Art21, 0), saldoMontoTasa3Art21);
                    creditoArt21 = (long)Math.Round(Convert.ToDecimal(montoAux3) / tasa3Art21, 0);
                    montoResto -= creditoArt21;
                }
            }

            // Each tier balance drops by what it supplied; in the example 50 → 0 and 1000 → 900.
            // CreditoArt21 accumulates the negative total.
            saldosInicialesData.CredArt21.MontoTasa1 += (montoAux1 * -1);
            saldosInicialesData.CredArt21.MontoTasa2 += (montoAux2 * -1);
            saldosInicialesData.CredArt21.MontoTasa3 += (montoAux3 * -1);
            saldosInicialesData.CredArt21.CreditoArt21 =
                (saldosInicialesData.CredArt21.CreditoArt21 ?? 0) + ((montoAux1 + montoAux2 + montoAux3) * -1);

            acumRetDiv.Orden = orden;
            // The total here is the credit amount (−150 in the example), not the base covered.
            acumRetDiv.CreditoArt21 = (((montoAux1 + montoAux2 + montoAux3) * -1));
            acumRetDiv.MontoTasa1 = (((montoAux1) * -1));
            acumRetDiv.MontoTasa2 = (((montoAux2) * -1));
            acumRetDiv.MontoTasa3 = (((montoAux3) * -1));

            return acumRetDiv;
        }

        #endregion
    }
}
