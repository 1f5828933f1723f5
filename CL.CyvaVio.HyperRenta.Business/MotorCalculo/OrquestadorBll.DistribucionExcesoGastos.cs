/*
 * Applies a withdrawal amount and a set of provisioned expenses against balances held by the
 * orchestrator's libro*Bll objects, each step taking what a balance allows and passing the rest
 * on. DistribuirNormalesRetirosExceso runs one amount through RAP, DDAN and five REX balances in a
 * fixed order, writes each take both to its register and to libroControlBll, and keeps any
 * leftover in saldoRetExcesoNoImp. DistribuirGastosProvisionados walks provisioned expenses in
 * payment-date order, draws them from STUT and then from SAC, and books the combined movements
 * once after the loop. CalculoCreditoIpe derives the IPE rate factors that CalculaCreditoIpeTopes
 * turns into caps, and the expense pass calls them in that order.
 */
namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class OrquestadorBll : IDisposable
    {
        /// <summary>
        /// Spends a positive amount against seven balances in a fixed order, each take being the
        /// smaller of the remainder and the balance, with a balance skipped when it is not
        /// positive. Each take is recorded as a negative value under its own order key in the
        /// owning register and in libroControlBll, and its positive size is added to that
        /// register's imputed total. Example: 150 against RAP 100, DDAN 30, REX exempt 0 and INR 50
        /// records -100, -30, nothing, then -20, leaving 0. A zero or negative input records
        /// nothing.
        /// </summary>
        public void DistribuirNormalesRetirosExceso(long totalRetDivImpNormal){
            long montoRet = 0;
            long montoRetNormalConExceso = 0;
            montoRetNormalConExceso = totalRetDivImpNormal;

            #region Afecta a RAP 
            if (montoRetNormalConExceso > 0)
            {
                // When the remainder covers the whole balance, the balance is taken in full.
                // Otherwise only the remainder is taken, which brings it to zero, so every later
                // block is skipped.
                if (montoRetNormalConExceso > 0 && libroRapBll.Saldo > 0 && montoRetNormalConExceso >= libroRapBll.Saldo)
                {
                    montoRet = libroRapBll.Saldo * -1;
                   // ORDFIJO //
                    libroRapBll.AgregarValor("A_4.2.1.1", montoRet);//valor negativo
                    // The imputed total grows by the positive size of the take, while the register
                    // entry carries the negative sign.
                    libroRapBll.TotalMontoImputado += montoRet * -1;

                    //FIN ORD FIJO //
                    //CONTROL//
                    libroControlBll.AgregarValor("A_4.2.1.1", montoRet);
                    // Adding the negative take shrinks the remainder that the next block sees.
                    montoRetNormalConExceso += montoRet;

                }
                else if (montoRetNormalConExceso > 0 && libroRapBll.Saldo > 0 && montoRetNormalConExceso < libroRapBll.Saldo)
                {
                    montoRet = montoRetNormalConExceso * -1;
                    libroRapBll.AgregarValor("A_4.2.1.1", montoRet);
                    libroRapBll.TotalMontoImputado += montoRet * -1; 

                    //CONTROL//
                    libroControlBll.AgregarValor("A_4.2.1.1", montoRet);
                    montoRetNormalConExceso += montoRet;
                }
            }

            #endregion

            #region Afecta a DDAN 
            // DDAN follows the same take-the-smaller rule on whatever RAP left.
            if (montoRetNormalConExceso > 0)
            {
                if (montoRetNormalConExceso > 0 && libroDdanBll.Saldo > 0 && montoRetNormalConExceso >= libroDdanBll.Saldo)
                {
                    montoRet = libroDdanBll.Saldo * -1;
                    libroDdanBll.AgregarValor("A_4.2.1.2", montoRet);//valor negativo
                    libroDdanBll.TotalMontoImputado += montoRet * -1;
                    //CONTROL//
                    libroControlBll.AgregarValor("A_4.2.1.2", montoRet);
                    montoRetNormalConExceso += montoRet;
                }
                else if (montoRetNormalConExceso > 0 && libroDdanBll.Saldo > 0 && montoRetNormalConExceso < libroDdanBll.Saldo)
                {
                    montoRet = montoRetNormalConExceso * -1;
                    libroDdanBll.AgregarValor("A_4.2.1.2", montoRet);//valor negativo
                    libroDdanBll.TotalMontoImputado += montoRet * -1;
                    //CONTROL//
                    libroControlBll.AgregarValor("A_4.2.1.2", montoRet);
                    montoRetNormalConExceso += montoRet;
                }
            }
          
            #endregion

            #region Afecta a REX Exentas
            if (montoRetNormalConExceso > 0)
            {
                // Each REX block reads a different balance of libroRexBll and carries the take in
                // the matching RexDto field. Only that field and Orden are set here.
                if (montoRetNormalConExceso > 0 && libroRexBll.SaldoRentasExentas > 0 && montoRetNormalConExceso >= libroRexBll.SaldoRentasExentas)
                {
                    montoRet = libroRexBll.SaldoRentasExentas * -1;
                    RexDto rex = new RexDto();
                    rex.Orden = "A_4.2.1.3";
                    rex.RentasExentas = montoRet;
                    libroRexBll.AgregarValorRex(rex.Orden, rex);
                    // Each REX component has its own imputed-total counter, and it has to match
                    // the field set on the DTO above.
                    libroRexBll.TotalMontoImputadoRentasExentas += montoRet * -1;
                    //CONTROL//
                    libroControlBll.AgregarValor(rex.Orden, montoRet);
                    montoRetNormalConExceso += montoRet;
                }
                else if (montoRetNormalConExceso > 0 && libroRexBll.SaldoRentasExentas > 0 && montoRetNormalConExceso < libroRexBll.SaldoRentasExentas)
                {
                    montoRet = montoRetNormalConExceso * -1;
                    RexDto rex = new RexDto();
                    rex.Orden = "A_4.2.1.3";
                    rex.RentasExentas = montoRet;
                    libroRexBll.AgregarValorRex(rex.Orden, rex);
                    libroRexBll.TotalMontoImputadoRentasExentas += montoRet * -1;
                    //CONTROL//
                    libroControlBll.AgregarValor(rex.Orden, montoRet);
                    montoRetNormalConExceso += montoRet;
                }
            }

            #endregion

            #region Afecta a REX INR 
            if (montoRetNormalConExceso > 0)
            {
                // INR is next, under order A_4.2.1.4.
                if (montoRetNormalConExceso > 0 && libroRexBll.SaldoINR > 0 && montoRetNormalConExceso >= libroRexBll.SaldoINR)
                {
                    montoRet = libroRexBll.SaldoINR * -1;
                    RexDto rex = new RexDto();
                    rex.INR = montoRet;
                    rex.Orden = "A_4.2.1.4";
                    libroRexBll.AgregarValorRex(rex.Orden, rex);
                    libroRexBll.TotalMontoImputadoINR += montoRet * -1;
                    //CONTROL//
                    libroControlBll.AgregarValor(rex.Orden, montoRet);
                    montoRetNormalConExceso += montoRet;
                }
                else if (montoRetNormalConExceso > 0 && libroRexBll.SaldoINR > 0 && montoRetNormalConExceso < libroRexBll.SaldoINR)
                {
                    montoRet = montoRetNormalConExceso * -1;
                    RexDto rex = new RexDto();
                    rex.INR = montoRet;
                    rex.Orden = "A_4.2.1.4";
                    libroRexBll.AgregarValorRex(rex.Orden, rex);
                    libroRexBll.TotalMontoImputadoINR += montoRet * -1;
                    //CONTROL//
                    libroControlBll.AgregarValor(rex.Orden, montoRet);
                    montoRetNormalConExceso += montoRet;
                }
            }

            #endregion

            #region Afecta a REX OR 
            if (montoRetNormalConExceso > 0)
            {
                // Otras rentas is next, under order A_4.2.1.5.
                if (montoRetNormalConExceso > 0 && libroRexBll.SaldoOtrasRentas > 0 && montoRetNormalConExceso >= libroRexBll.SaldoOtrasRentas)
                {
                    montoRet = libroRexBll.SaldoOtrasRentas * -1;
                    RexDto rex = new RexDto();
                    rex.OtrasRentas = montoRet;
                    rex.Orden = "A_4.2.1.5";
                    libroRexBll.AgregarValorRex(rex.Orden, rex);
                    libroRexBll.TotalMontoImputadoOtrasRentas += montoRet * -1;
                    //CONTROL//
                    libroControlBll.AgregarValor(rex.Orden, montoRet);
                    montoRetNormalConExceso += montoRet;
                }
                else if (montoRetNormalConExceso > 0 && libroRexBll.SaldoOtrasRentas > 0 && montoRetNormalConExceso < libroRexBll.SaldoOtrasRentas)
                {
                    montoRet = montoRetNormalConExceso * -1; 
                    RexDto rex = new RexDto();
                    rex.OtrasRentas = montoRet;
                    rex.Orden = "A_4.2.1.5";
                    libroRexBll.AgregarValorRex(rex.Orden, rex);
                    libroRexBll.TotalMontoImputadoOtrasRentas += montoRet * -1;
                    //CONTROL//
                    libroControlBll.AgregarValor(rex.Orden, montoRet);
                    montoRetNormalConExceso += montoRet;
                }
            }

            #endregion

            #region Afecta a RAP Rex
            if (montoRetNormalConExceso > 0)
            {
                // The RAP component held in the REX register is separate from libroRapBll's
                // balance used in the first block.
                if (montoRetNormalConExceso > 0 && libroRexBll.SaldoRentasRap > 0 && montoRetNormalConExceso >= libroRexBll.SaldoRentasRap)
                {
                    montoRet = libroRexBll.SaldoRentasRap * -1;
                    RexDto rex = new RexDto();
                    rex.RentasRap = montoRet;
                    rex.Orden = "A_4.2.1.6";
                    libroRexBll.AgregarValorRex(rex.Orden, rex);
                    libroRexBll.TotalMontoImputadoRentasRap += montoRet * -1;
                    //CONTROL//
                    libroControlBll.AgregarValor(rex.Orden, montoRet);
                    montoRetNormalConExceso += montoRet;
                }
                else if (montoRetNormalConExceso > 0 && libroRexBll.SaldoRentasRap > 0 && montoRetNormalConExceso < libroRexBll.SaldoRentasRap)
                {
                    montoRet = montoRetNormalConExceso * -1;
                    RexDto rex = new RexDto();
                    rex.RentasRap = montoRet;
                    rex.Orden = "A_4.2.1.6";
                    libroRexBll.AgregarValorRex(rex.Orden, rex);
                    libroRexBll.TotalMontoImputadoRentasRap += montoRet * -1;
                    //CONTROL//
                    libroControlBll.AgregarValor(rex.Orden, montoRet);
                    montoRetNormalConExceso += montoRet;
                }
            }

            #endregion

            #region Afecta a RTA Is Fut Rex
            if (montoRetNormalConExceso > 0)
            {
                // RtaIsFut is the last balance tried, under order A_4.2.1.7.
                if (montoRetNormalConExceso > 0 && libroRexBll.SaldoRtaIsFut > 0 && montoRetNormalConExceso >= libroRexBll.SaldoRtaIsFut)
                {
                    montoRet = libroRexBll.SaldoRtaIsFut * -1;
                    RexDto rex = new RexDto();
                    rex.RtaIsFut = montoRet;
                    rex.Orden = "A_4.2.1.7";
                    libroRexBll.AgregarValorRex(rex.Orden, rex);
                    libroRexBll.TotalMontoImputadoRtaIsFut += montoRet * -1;

                    //CONTROL//
                    libroControlBll.AgregarValor(rex.Orden, montoRet);
                    montoRetNormalConExceso += montoRet;
                }
                else if (montoRetNormalConExceso > 0 && libroRexBll.SaldoRtaIsFut > 0 && montoRetNormalConExceso < libroRexBll.SaldoRtaIsFut)
                {
                    montoRet = montoRetNormalConExceso * -1;
                    RexDto rex = new RexDto();
                    rex.RtaIsFut = montoRet;
                    rex.Orden = "A_4.2.1.7";
                    libroRexBll.AgregarValorRex(rex.Orden, rex);
                    libroRexBll.TotalMontoImputadoRtaIsFut += montoRet * -1;
                    //CONTROL//
                    libroControlBll.AgregarValor(rex.Orden, montoRet);
                    montoRetNormalConExceso += montoRet;
                }
            }

            #endregion


            //CONTROL 4.2
            if (montoRetNormalConExceso > 0)
            {
                // Whatever no balance could absorb is added to saldoRetExcesoNoImp rather than
                // replacing it, so repeated calls accumulate there.
                saldoRetExcesoNoImp = saldoRetExcesoNoImp + montoRetNormalConExceso;
            }

        }

        public void DistribuirGastosProvisionados()
        {
            long montoGasto = 0;
            long iterGasto = 0;
            long saldoStut = libroStutBll.Saldo;
            long saldoSacAcum01SinDev = libroSacBll.SaldoAcum01SinDerechoDev;
            long saldoSacAcum01ConDev = libroSacBll.SaldoAcum01ConDerechoDev;
            long saldoSacAcum31ConDev = libroSacBll.SaldoAcum31ConDerechoDev;
            long saldoSacAcum31SinDev = libroSacBll.SaldoAcum31SinDerechoDev;
            long saldoSacCredito31Ipe = libroSacBll.SaldoCredito31Ipe;

            // These movement accumulators are summed over all items and written once after the
            // loop.
            long moviStutIni = 0;
            long moviAcum31ConDev = 0;
            long moviAcum31SinDev = 0;
            long moviCredito31Ipe = 0;
            long moviSacDevolver31Ipe = 0; 
            long montitoTasa1 = 0;
            long montoTasa2 = 0;
            long montoTasa3 = 0;

            long montitoTasa1A = 0;
            long montoTasa2A = 0;
            long montoTasa3A = 0;
            long montoTotalCreditos = 0;



            // Filtering by year and ordering by FechaPago decide which items reach the STUT
            // balance first: earlier payments are served before later ones.
            foreach (GastosNoAfectosProvisionadosDto gastoProv in gastosProvisionadosData.ListGastosProv
                                                                .Where(x => x.AnnioProv <= 2016)
                                                                .OrderBy(x => x.FechaPago))
            {
                // Gna_Id 1 items only draw from STUT and take no part in the SAC or Art. 21 steps.
                if (gastoProv.Gna_Id == 1) // gastos iniciales
                {
                    long saldoGasto = saldoStut;
                    // Example: 300 paid against a STUT balance of 200 takes 200 and leaves 0,
                    // while 150 against 200 takes 150 and leaves 50. Nothing is taken when either
                    // side is not positive, and in that case gastoProv.Stut is not assigned.
                    if (gastoProv.MontoPagadoAct > 0 && saldoGasto > 0 && gastoProv.MontoPagadoAct >= saldoGasto)
                    {
                        montoGasto = saldoGasto * -1;
                        moviStutIni += montoGasto;
                        saldoStut += montoGasto;
                        gastoProv.Stut = montoGasto;
                    }
                    else if (gastoProv.MontoPagadoAct > 0 && saldoGasto > 0 && gastoProv.MontoPagadoAct < saldoGasto)
                    {
                        montoGasto = gastoProv.MontoPagadoAct * -1;
                        moviStutIni += montoGasto;
                        saldoStut += montoGasto;
                        gastoProv.Stut = montoGasto;
                    }
                }
                else 
                {
                    // This reads the register's balance, not the running saldoStut. Breaking ends
                    // the whole loop, so no later item of any Gna_Id is processed.
                    if (libroStutBll.Saldo == 0) {
                      break;
                    }

                    // The reset makes an item that takes nothing from STUT pass zero to the SAC
                    // steps below.
                    montoGasto = 0;
                    if (gastoProv.MontoPagadoAct > 0 && saldoStut > 0 && gastoProv.MontoPagadoAct >= saldoStut)
                    {
                        montoGasto = saldoStut * -1;
                        moviStutIni += montoGasto;
                        saldoStut += montoGasto;
                        gastoProv.Stut = montoGasto;
                    }
                    else if (gastoProv.MontoPagadoAct > 0 && saldoStut > 0 && gastoProv.MontoPagadoAct < saldoStut)
                    {
                        montoGasto = gastoProv.MontoPagadoAct * -1;
                        moviStutIni += montoGasto;
                        saldoStut += montoGasto;
                        gastoProv.Stut = montoGasto;
                    }

                    // With a positive IPE credit balance in the register, the take is covered by
                    // the rate-based two-pass calculation. Otherwise it is grossed by TasaEfectiva
                    // and drawn from the two Acum31 balances.
                    if (libroSacBll.SaldoCredito31Ipe > 0)
                    {
                        // Consumir SAC 2017
                        long montoTotalSac = 0;
                        // The factors must be refreshed before the caps, because
                        // CalculaCreditoIpeTopes reads them. The caps are computed for the
                        // positive STUT take.
                        CalculoCreditoIpe();
                        CalculaCreditoIpeTopes(montoGasto * -1);
                        if (montoGasto * -1 > 0)
                        {
                            // In the first pass, the credit base is the take plus Tope2, grossed
                            // by TasaEfectiva and capped by the register's Acum31ConDerechoDev.
                            // The IPE part converts that result through the V2 factors, is capped
                            // by both the local IPE balance and Tope2, and is zero when the IDPC
                            // factor is not positive.
                            decimal resultTope_01 = Math.Min((Convert.ToDecimal(montoGasto * -1) + Convert.ToDecimal(TasaCreditoIpeV1.Tope2)) * TasaEfectiva, libroSacBll.SaldoAcum31ConDerechoDev);
                            decimal resultTope_02 = TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0 ? Math.Min(Math.Min(Convert.ToDecimal(resultTope_01) / TasaCreditoIpeV2.FactorSacAntiguoIDPC * TasaCreditoIpeV2.FactorSacAntiguoIPE, saldoSacCredito31Ipe), TasaCreditoIpeV1.Tope2) : 0;
                            long calMontoStut2 = 0;
                            if (TasaEfectiva > 0)
                            {
                                if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                                {
                                    // The covered part of the take is the larger of two
                                    // back-conversions of the first result, never more than the
                                    // take itself. It stays 0 unless both TasaEfectiva and the
                                    // IDPC factor are positive, which also keeps both divisors
                                    // non-zero.
                                    calMontoStut2 = Convert.ToInt64(Math.Round(Math.Min(montoGasto * -1, Math.Max(((Convert.ToDecimal(resultTope_01) / TasaEfectiva) - resultTope_02), Convert.ToDecimal(resultTope_01) / TasaCreditoIpeV2.FactorSacAntiguoIDPC))));
                                }
                            }
                            long calMoviAcum31ConDev = Convert.ToInt64(Math.Round(resultTope_01));
                            long calMoviCredito31Ipe = Convert.ToInt64(Math.Round(resultTope_02));

                            // montoGasto is negative, so adding the covered part leaves only the
                            // uncovered remainder, e.g. -1000 + 400 = -600, for the second pass.
                            montoGasto += calMontoStut2;  //montoStut movimiento
                            moviAcum31ConDev += calMoviAcum31ConDev;
                            moviSacDevolver31Ipe += calMoviCredito31Ipe;
                           
                            // montoTotalSac records the IPE credit already used, so the second
                            // pass can subtract it from Tope2.
                            montoTotalSac += Math.Abs(calMoviCredito31Ipe);
                            saldoSacCredito31Ipe -= calMoviCredito31Ipe;
                        }


                        if (montoGasto * -1 > 0)
                        {
                            // The second pass works on the remainder, capped by the register's
                            // Credito31Ipe balance, with Tope2 reduced by what the first pass
                            // used. Its first result goes into the SinDerechoDev accumulator.
                            decimal resultTope_01 = Math.Min((Convert.ToDecimal(montoGasto * -1) + (Convert.ToDecimal(TasaCreditoIpeV1.Tope2) - montoTotalSac)) * TasaEfectiva, libroSacBll.SaldoCredito31Ipe);
                            decimal resultTope_02 = TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0 ? Math.Min(Math.Min(Convert.ToDecimal(resultTope_01) / TasaCreditoIpeV2.FactorSacAntiguoIDPC * TasaCreditoIpeV2.FactorSacAntiguoIPE, libroSacBll.SaldoCredito31Ipe), TasaCreditoIpeV1.Tope2) : 0;
                            long calMontoStut2 = 0;
                            if (TasaEfectiva > 0)
                            {
                                if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                                {
                                    calMontoStut2 = Convert.ToInt64(Math.Round(Math.Min(montoGasto * -1, Math.Max((Convert.ToDecimal(resultTope_01) / TasaEfectiva) - libroSacBll.SaldoCredito31Ipe, Convert.ToDecimal(resultTope_01) / TasaCreditoIpeV2.FactorSacAntiguoIDPC))));
                                }
                            }
                            long calMoviAcum31ConDev = Convert.ToInt64(Math.Round(resultTope_01));
                            long calMoviCredito31Ipe = Convert.ToInt64(Math.Round(resultTope_02));

                            montoGasto += calMontoStut2;  //montoStut movimiento
                            moviAcum31SinDev += calMoviAcum31ConDev;
                            moviSacDevolver31Ipe += calMoviCredito31Ipe;
                        }
                    }
                    else
                    {
                        //// calculos para RetiroExceso no tiene SAC creditos
                        iterGasto = Convert.ToInt64(Math.Round(TasaEfectiva * Convert.ToDecimal(montoGasto * -1), 0));

                        // The grossed amount drains Acum31ConDerechoDev first and spills into
                        // Acum31SinDerechoDev. For example, 250 against 100 and 500 takes 100,
                        // then 150. These takes overwrite montoGasto.
                        if (iterGasto > 0 && saldoSacAcum31ConDev > 0 && iterGasto >= saldoSacAcum31ConDev)
                        {
                            montoGasto = saldoSacAcum31ConDev * -1;
                            saldoSacAcum31ConDev += montoGasto;
                            moviAcum31ConDev += montoGasto;
                            iterGasto += montoGasto;
                        }
                        else if (iterGasto > 0 && saldoSacAcum31ConDev > 0 && iterGasto < saldoSacAcum31ConDev)
                        {
                            montoGasto = iterGasto * -1;
                            saldoSacAcum31ConDev += montoGasto;
                            moviAcum31ConDev += montoGasto;
                            iterGasto += montoGasto;
                        }

                        if (iterGasto > 0 && saldoSacAcum31SinDev > 0 && iterGasto >= saldoSacAcum31SinDev)
                        {
                            montoGasto = saldoSacAcum31SinDev * -1;
                            saldoSacAcum31SinDev += montoGasto;
                            moviAcum31SinDev += montoGasto;
                            iterGasto += montoGasto;
                        }
                        else if (iterGasto > 0 && saldoSacAcum31SinDev > 0 && iterGasto < saldoSacAcum31SinDev)
                        {
                            montoGasto = iterGasto * -1;
                            saldoSacAcum31SinDev += montoGasto;
                            moviAcum31SinDev += montoGasto;
                            iterGasto += montoGasto;
                        }

                    }

                    // Art. 21 credits apply only when the initial balances hold a CredArt21 whose
                    // three tasa amounts sum to a positive value. A null CredArt21 skips the step.
                    if (saldosInicialesData.CredArt21 != null && saldosInicialesData.CredArt21.MontoTasa1.GetValueOrDefault() +
                        saldosInicialesData.CredArt21.MontoTasa2.GetValueOrDefault() +
                        saldosInicialesData.CredArt21.MontoTasa3.GetValueOrDefault() > 0)
                    {
                        // The base combines the SAC movements accumulated over all items so far
                        // with this item's paid amount.
                        long montoImpAAgregar = moviAcum31ConDev + moviAcum31SinDev +
                            gastoProv.MontoPagadoAct;
                        SacDto sacDto = CalculaCreditoArt21(montoImpAAgregar, "A_4.2.1.0");

                        montitoTasa1 += sacDto.MontoTasa1.GetValueOrDefault();
                        montoTasa2 += sacDto.MontoTasa2.GetValueOrDefault();
                        montoTasa3 += sacDto.MontoTasa3.GetValueOrDefault();
                        montoTotalCreditos += sacDto.CreditoArt21.GetValueOrDefault();
                    }
                }

            }

            libroStutBll.AgregarValor("A_4.2.1.0", moviStutIni);

            SacDto sac = new SacDto(); 
            // Taking the absolute value and negating writes each SAC accumulator as a negative
            // movement, whatever sign it built up with. The Art. 21 totals are written as
            // accumulated.
            sac.Acum31ConDerechoDev = Math.Abs(moviAcum31ConDev) * -1;
            sac.Acum31SinDerechoDev = Math.Abs(moviAcum31SinDev) * -1;
            sac.Credito31Ipe = Math.Abs(moviSacDevolver31Ipe) * -1;
            sac.MontoTasa1 = montitoTasa1;
            sac.MontoTasa2 = montoTasa2;
            sac.MontoTasa3 = montoTasa3;
            sac.CreditoArt21 = montoTotalCreditos;
            libroSacBll.AgregarValorSac("A_4.2.1.0", sac);
        }
        /// <summary>
        /// Derives the IPE factors from TasaEfectiva and the preset TasaSacAntiguoIPE, and stores
        /// them on TasaCreditoIpeV1 and TasaCreditoIpeV2 for the caps and the expense pass. Example
        /// with TasaEfectiva 0.25 and an IPE rate of 0.1: the IDPC rate is 0.25/1.25 = 0.2 and the
        /// combined rate is 0.3. The combined factor is 0.3/0.7 ≈ 0.428571, the V2 IPE factor is
        /// 1.428571 × 0.1 ≈ 0.142857, and the V2 IDPC factor is 0.2/0.7 ≈ 0.285714.
        /// </summary>
        public void CalculoCreditoIpe()
        {
            TasaCreditoIpeV1.FactorSacAntiguoIDPC = TasaEfectiva;
            decimal result_TasaSacAntiguoIDPC_01 = 0;
            // The rate is rounded to six decimals, and every later step uses the rounded value
            // rather than the exact quotient.
            result_TasaSacAntiguoIDPC_01 = Math.Round(Convert.ToDecimal(TasaCreditoIpeV1.FactorSacAntiguoIDPC / (1 + TasaCreditoIpeV1.FactorSacAntiguoIDPC)), 6);
            TasaCreditoIpeV1.TasaSacAntiguoIDPC = result_TasaSacAntiguoIDPC_01;

            decimal result_TasaSacAntiguoIDPCIPE_02 = 0;
            result_TasaSacAntiguoIDPCIPE_02 = Convert.ToDecimal(TasaCreditoIpeV1.TasaSacAntiguoIDPC + TasaCreditoIpeV1.TasaSacAntiguoIPE);
            TasaCreditoIpeV1.TasaSacAntiguoIDPCIPE = result_TasaSacAntiguoIDPCIPE_02;

            decimal result_FactorSacAntiguoIDPCIPE_03 = 0;
            // This and the last division assume the combined rates stay below 1; at exactly 1 the
            // denominator is zero.
            result_FactorSacAntiguoIDPCIPE_03 = TasaCreditoIpeV1.TasaSacAntiguoIDPCIPE / (1 - TasaCreditoIpeV1.TasaSacAntiguoIDPCIPE);
            TasaCreditoIpeV1.FactorSacAntiguoIDPCIPE = result_FactorSacAntiguoIDPCIPE_03;


            // The V2 IPE factor converts a net amount into its IPE credit, and both the caps and
            // the expense pass multiply by it.
            TasaCreditoIpeV2.FactorSacAntiguoIPE = (1 + TasaCreditoIpeV1.FactorSacAntiguoIDPCIPE) * TasaCreditoIpeV1.TasaSacAntiguoIPE;

            decimal result_FactorSacAntiguoIDPC = 0;
            result_FactorSacAntiguoIDPC = Math.Round(Convert.ToDecimal(TasaCreditoIpeV1.TasaSacAntiguoIDPC / (1 - TasaCreditoIpeV1.TasaSacAntiguoIDPC - TasaCreditoIpeV1.TasaSacAntiguoIPE)), 6);
            TasaCreditoIpeV2.FactorSacAntiguoIDPC = result_FactorSacAntiguoIDPC;
        }
        /// <summary>
        /// Sets Tope1 and Tope2 for a positive credit base from the factors CalculoCreditoIpe left,
        /// so it must run after that method. Tope1 is the grossed IDPC credit capped by the
        /// combined Acum31 balances. Tope2 is the smallest of three values: the IPE credit on the
        /// base, the register's Credito31Ipe balance, and the IPE credit on the base plus Tope1.
        /// Example with the factors above and a base of 1000: Tope1 is about 286 when the Acum31
        /// balances total 500. Against a credit balance of 100, Tope2 is min(143, 100, 184) = 100.
        /// </summary>
        public void CalculaCreditoIpeTopes(long montoCredito)
        {
            long msacDevo31 = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCredito) * (1 + TasaCreditoIpeV1.FactorSacAntiguoIDPCIPE) * TasaCreditoIpeV1.TasaSacAntiguoIDPC, 0));
            // The cap uses the register balances, not the local copies that the expense loop
            // reduces.
            long mSACDevolver31 = libroSacBll.SaldoAcum31ConDerechoDev + libroSacBll.SaldoAcum31SinDerechoDev;

            TasaCreditoIpeV1.Tope1 = msacDevo31 < mSACDevolver31 ? msacDevo31 : mSACDevolver31;

            long msacCreditoIpe = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCredito) * TasaCreditoIpeV2.FactorSacAntiguoIPE, 0));
            long mCreditoSAC31 = libroSacBll.SaldoCredito31Ipe;
            long mSuma = Convert.ToInt64(Math.Round((Convert.ToDecimal(montoCredito) + TasaCreditoIpeV1.Tope1) * TasaCreditoIpeV2.FactorSacAntiguoIPE, 0));

            TasaCreditoIpeV1.Tope2 = Math.Min(msacCreditoIpe, mCreditoSAC31);
            // Applying mSuma as a second minimum leaves Tope2 as the smallest of all three
            // candidates.
            TasaCreditoIpeV1.Tope2 = TasaCreditoIpeV1.Tope2 < mSuma ? TasaCreditoIpeV1.Tope2 : mSuma;
        }
    }
}
