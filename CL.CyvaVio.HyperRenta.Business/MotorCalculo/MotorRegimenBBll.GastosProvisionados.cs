/*
 * Charges provisioned non-accepted expenses paid during the year against the STUT, RAI and SAC
 * balances, then posts the resulting movements. The method walks the expenses in payment-date
 * order, working on local copies of the ledger balances. In a variable sequence it reduces STUT
 * and RAI by each payment and draws the matching SAC pools, either through the IPE credit formulas
 * or as a flat rate on the charge. When the accumulated flag is set, it also grosses up the summed
 * payments for the 14 D3 or the 14 A/14 G regime. The method writes its own postings to the STUT,
 * RAI, control and SAC books only after this work is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CrossCutting = CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class MotorRegimenBBll : MotorCalculoBaseBll, IDisposable
    {
        /// <summary>
        /// Imputar Glosa 28  y 29 (Producto de la provisión de gastos no aceptados y Otros no afectos al art. 21 pag prog gna)
        /// <param name="orden">Orden secuencia</param>
        /// <param name="secuenciaFija">Es secuencia fija?</param>
        /// <param name="rebajaSacAnio">Debe rebajar sac del año</param>
        /// </summary>
        void ImputarGastosProvisionados(List<GastosNoAfectosProvisionadosDto> listGastos, long impoRenta, DateTime fechaCorte, string orden, bool secuenciaFija, bool rebajaSacAnio, string tiporegimen, bool GRAcumulado = false)
        {
            // Ledger balances are copied into locals so that each gasto draws down what earlier
            // gastos left. stut and raneto track STUT and RAI, and the two sacAcum31 values track
            // the pools charged when no IPE credit exists. The imputar* and sacCreditoIpe totals
            // gather what is later posted as a single SAC movement.
            long imputar = 0, stut = libroStutBll.Saldo, raneto = libroRaiBll.Saldo,
                sacAcum31ConDerechoDev = libroSacBll.SaldoAcum31ConDerechoDev,
                sacAcum31SinDerechoDev = libroSacBll.SaldoAcum31SinDerechoDev,
                sacCreditoIpe = 0, sacAcum01SinDev = 0, sacAcum01ConDev = 0,
                glosa28total = 0, sacMonto31 = 0, imputarSacAcum31ConDerechoDevolucion = 0, imputarSacAcum31SinDerechoDevolucion = 0;
            // Running Art. 21 credit totals, summed over every gasto and the accumulated pass,
            // then posted with the SAC movement.
            long tasa1 = 0, tasa2 = 0, tasa3 = 0, creddeLey = 0;
			// Ordering by payment date means the earliest payments consume the STUT balance first
			// when it cannot cover all of them.
			foreach (GastosNoAfectosProvisionadosDto g in listGastos.OrderBy(x => x.FechaPago))
            {

                // This tests the book's balance, not the local stut. This method posts to the STUT
                // book only after the loop, so the break fires on the first gasto when STUT
                // started at zero. A fixed sequence never stops here.
                if (libroStutBll.Saldo == 0 && !secuenciaFija)
                    break;
				if (!secuenciaFija)
				{
					// Retiros de utilidades por terceros reduce STUT, RAI and impoRenta, then skip
					// the SAC and Art. 21 steps through the continue below.
					if (g.Gna_Id == (int)EnumProvisiones.RetiroUtilidadesPorTerceros)
					{
						long saldoStut = stut;
						// The charge is capped at the remaining STUT. With MontoPagado 500 and
						// stut 300, imputar becomes -300 and stut 0; with MontoPagado 200 it
						// becomes -200 and stut 100. Nothing is charged if either value is not
						// positive.
						if ((g.MontoPagado > 0) && (saldoStut > 0) && (g.MontoPagado >= saldoStut)) //Se valida que stut sea mayor a 0
						{
							imputar = saldoStut * -1;
							glosa28total += imputar;
							stut += imputar;
							raneto += imputar;
							g.Stut = imputar;
							impoRenta += imputar;
						}
						else if ((g.MontoPagado > 0) && (saldoStut > 0) && (g.MontoPagado < saldoStut)) //Se valida que stut sea mayor a 0
						{
							imputar = g.MontoPagado * -1;
							glosa28total += imputar;
							stut += imputar;
							raneto += imputar;
							g.Stut = imputar;
							impoRenta += imputar;
						}
						// The SAC and Art. 21 steps are skipped for this gasto even when neither
						// branch above charged anything.
						continue;
					}
					else
					{
						// Solucion alternativa - Modificaciones en logica de calculo de RAI y STUT en glosa 28 y 29
						if ((g.MontoPagado > 0) && (stut > 0) && (g.MontoPagado >= stut))
						{
							// Other gastos use the same STUT cap but leave impoRenta untouched and
							// continue to the SAC step. When neither condition holds, imputar
							// keeps the value it had after the previous gasto.
							imputar = stut * -1;
							glosa28total += imputar;
							stut += imputar;
							raneto += imputar;
							g.Stut = imputar;
						}
						else if ((g.MontoPagado > 0) && (stut > 0) && (g.MontoPagado < stut))
						{
							imputar = g.MontoPagado * -1;
							glosa28total += imputar;
							stut += imputar;
							raneto += imputar;
							g.Stut = imputar; ;
						}
					}
                }
				else
					imputar = g.MontoPagado;


                // Variable sequences turn the negative STUT charge into SAC draws. In fixed
                // sequences the loop only sets imputar, and their credit figures come from the
                // GRAcumulado block.
                if (!secuenciaFija)
                {

                    // With IPE credit available, the charge goes through the credit formulas:
                    // first the pool without refund right, then the one with it. Otherwise a flat
                    // TasaEfectiva share of the charge is taken from the local pool balances.
                    if (libroSacBll.SaldoCredito31Ipe > 0)
                    {
                        long math = 0;
                        CalculoCreditoIpe();
                        // Passed as an absolute value because imputar is negative after the STUT
                        // step.
                        CalculaCreditoIpeTopes31(Math.Abs(imputar));

                        if (Math.Abs(imputar) > 0 && libroSacBll.SaldoAcum31SinDerechoDev > 0)
                        {
                            // Capital is the gross-up (|imputar| + Tope2) * TasaEfectiva, capped
                            // by the available IPE credit. The V2 amount truncates capital /
                            // FactorSacAntiguoIDPC to a whole number, scales it by
                            // FactorSacAntiguoIPE, and caps it by the IPE credit and by Tope2.
                            decimal creditoIpeCapital31SinDerechoDevolucionPesos = Math.Min((Convert.ToDecimal(Math.Abs(imputar)) + Convert.ToDecimal(TasaCreditoIpeV1.Tope2) - math) * TasaEfectiva, libroSacBll.SaldoCredito31Ipe), creditoIpeCapital31SinDerechoDevolucionPesosV2 = Math.Min(Math.Min((Convert.ToDecimal((long)(Convert.ToDecimal(creditoIpeCapital31SinDerechoDevolucionPesos) / TasaCreditoIpeV2.FactorSacAntiguoIDPC)) * TasaCreditoIpeV2.FactorSacAntiguoIPE), libroSacBll.SaldoCredito31Ipe), TasaCreditoIpeV1.Tope2);

                            // Stays 0 unless both TasaEfectiva and the IDPC factor are positive;
                            // in that case imputar is not reduced below.
                            long sacCreditoIpeAux31SinDerechoDevolucion = 0;

                            //CALCULO CREDITO IPE V1
                            if (TasaEfectiva > 0)
                                if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                                    sacCreditoIpeAux31SinDerechoDevolucion = (long)Math.Round((Math.Min(Math.Abs(imputar), Math.Max(((Convert.ToDecimal(creditoIpeCapital31SinDerechoDevolucionPesos) / TasaEfectiva) - Convert.ToDecimal(libroSacBll.SaldoCredito31Ipe)), (Convert.ToDecimal(creditoIpeCapital31SinDerechoDevolucionPesos) / TasaCreditoIpeV2.FactorSacAntiguoIDPC)))), 0);



                            long credito31IpeSinDerechoDev = (long)Math.Round(creditoIpeCapital31SinDerechoDevolucionPesos);
                            long credito31IpeSinDerechoDevV2 = (long)Math.Round(creditoIpeCapital31SinDerechoDevolucionPesosV2);

                            // imputar is negative, so adding the covered base moves it toward
                            // zero. For example, -1000 with an aux of 400 leaves -600, and only
                            // those 600 are grossed up against the refund-right pool below.
                            imputar += sacCreditoIpeAux31SinDerechoDevolucion;

                            // This total collects positive capital here, while the flat-rate
                            // branch collects negative amounts. The final posting applies Math.Abs
                            // to both.
                            imputarSacAcum31SinDerechoDevolucion += credito31IpeSinDerechoDev;

                            sacCreditoIpe += credito31IpeSinDerechoDevV2;

                        }

                        // Runs on what the previous block left of imputar, so a charge the pool
                        // without refund right fully covered skips this block.
                        if (Math.Abs(imputar) > 0 && libroSacBll.SaldoAcum31ConDerechoDev > 0)
                        {
                            // Same scheme as above, except the capital is capped by the
                            // refund-right pool balance rather than by the IPE credit.
                            decimal creditoIpeCapital31ConDerechoDevolucionPesos = Math.Min((Convert.ToDecimal(Math.Abs(imputar)) + Convert.ToDecimal(TasaCreditoIpeV1.Tope2)) * TasaEfectiva, libroSacBll.SaldoAcum31ConDerechoDev), creditoIpeCapital31ConDerechoDevolucionPesosV2 = Math.Min(Math.Min(Convert.ToDecimal(creditoIpeCapital31ConDerechoDevolucionPesos / TasaCreditoIpeV2.FactorSacAntiguoIDPC) * TasaCreditoIpeV2.FactorSacAntiguoIPE, libroSacBll.SaldoCredito31Ipe), TasaCreditoIpeV1.Tope2);
                            long sacCreditoIpeAux31ConDerechoDevolucion = 0;

                            //CALCULO CREDITO IPE V1
                            if (TasaEfectiva > 0)
                                if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                                    sacCreditoIpeAux31ConDerechoDevolucion = (long)Math.Round((Math.Min(Math.Abs(imputar), Math.Max(((Convert.ToDecimal(creditoIpeCapital31ConDerechoDevolucionPesos) / TasaEfectiva) - Convert.ToDecimal(creditoIpeCapital31ConDerechoDevolucionPesosV2)), (Convert.ToDecimal(creditoIpeCapital31ConDerechoDevolucionPesos) / TasaCreditoIpeV2.FactorSacAntiguoIDPC)))), 0);



                            long credito31IpeConDerechoDev = (long)Math.Round(creditoIpeCapital31ConDerechoDevolucionPesos);
                            long credito31IpeConDerechoDevV2 = (long)Math.Round(creditoIpeCapital31ConDerechoDevolucionPesosV2);
                            imputar = sacMonto31 * -1;

                            imputarSacAcum31ConDerechoDevolucion += credito31IpeConDerechoDev;
                            sacCreditoIpe += credito31IpeConDerechoDevV2;

                            math = credito31IpeConDerechoDevV2;

                        }
                    }
                    else
                    {
                        // Without IPE credit, the SAC draw is TasaEfectiva times the positive
                        // charge. For example, 0.25 × 1000 = 250 for imputar -1000.
                        sacMonto31 = (long)Math.Round(TasaEfectiva * Convert.ToDecimal(imputar * -1), 0);

                        // The pool is capped by its local balance. With 250 due and 100 left,
                        // imputar becomes -100 and the pool reaches 0. The reduced balance carries
                        // over to later gastos.
                        if (sacMonto31 > 0 && sacAcum31ConDerechoDev > 0)
                        {
                            if (sacMonto31 >= sacAcum31ConDerechoDev)
                                imputar = sacAcum31ConDerechoDev * -1;
                            else
                                imputar = sacMonto31 * -1;

                            sacAcum31ConDerechoDev = sacAcum31ConDerechoDev + imputar;

                            imputarSacAcum31ConDerechoDevolucion += imputar;
                        }

                        // This pool is compared with the full sacMonto31, not with what the
                        // refund-right pool left uncovered. With 250 due and 500 available, it is
                        // charged -250 and keeps 250.
                        if (sacMonto31 > 0 && sacAcum31SinDerechoDev > 0)
                        {
                            if (sacMonto31 >= sacAcum31SinDerechoDev)
                                imputar = sacAcum31SinDerechoDev * -1;
                            else
                                imputar = sacMonto31 * -1;

                            sacAcum31SinDerechoDev = sacAcum31SinDerechoDev + imputar;

                            imputarSacAcum31SinDerechoDevolucion += imputar;
                        }
                    }

                    #region Credito Art 21
                    // Art. 21 credit is computed only when the opening balances hold a positive
                    // total across the three rates.
                    if (saldosInicialesData.CredArt21 != null && ((saldosInicialesData.CredArt21.MontoTasa1 ?? 0) + (saldosInicialesData.CredArt21.MontoTasa2 ?? 0) + (saldosInicialesData.CredArt21.MontoTasa3 ?? 0)) > 0)
                    {
                        // The base adds this gasto's payment to the running pool totals of all
                        // gastos processed so far, not just this gasto's share.
                        long base2020 = imputarSacAcum31ConDerechoDevolucion + imputarSacAcum31SinDerechoDevolucion + g.MontoPagado;
                        SacDto sac = CalculaCreditoArt21(base2020, "A_4.2.1.0");
                        tasa1 += sac.MontoTasa1 ?? 0;
                        tasa2 += sac.MontoTasa2 ?? 0;
                        tasa3 += sac.MontoTasa3 ?? 0;
                        creddeLey += sac.CreditoArt21 ?? 0;
                    }
                    #endregion

                }
                //Secuencia 4.2.5.0.  G.R = Gastos no aceptados y gastos rechazados
                else
                {
                    if (rebajaSacAnio && (g.Gna_Id == (int)EnumProvisiones.GastosPorRetenciones || g.Gna_Id == (int)EnumProvisiones.RetiroUtilidadesPorTerceros))
                        continue;
                }
            }
            // The accumulated pass works on the total of every listed payment, including gastos
            // the loop stopped before or skipped.
            if (GRAcumulado)
            {
                #region IncentivoAhorro Gasto rechazado 69; y Gastos No Aceptado con Beneficio Gasto 14.1 y 14.2
                long montogrRecha = listGastos.Sum(x => x.MontoPagado);
                long sacCreditoIpeAux = 0;
                CalculoCreditoIpe();
                // tiporegimen is upper-cased, so a null value throws here. Regimes other than 14
                // D3, 14 A and 14 G skip both credit blocks and leave montogrRecha at the plain
                // sum.
                if (CrossCutting.Extensiones.In<string>(tiporegimen.ToUpper(), new string[] { "14 D3" }))
                {
                    CalculaCreditoIpeTopes01(Math.Abs(montogrRecha));
                    // The 14 D3 path first grosses up the total against the 2020 non-restricted
                    // pool without refund, using TasaVigente and the new SAC factors.
                    if (Math.Abs(montogrRecha) > 0 && libroSacBll.SaldoRegBNoRes2020SinDev > 0)
                    {
                        decimal creditoIpeCapital01SinDevolucionPesos = Math.Min((Convert.ToDecimal(Math.Abs(montogrRecha)) + Convert.ToDecimal(TasaCreditoIpeV1.Tope2)) * TasaVigente, libroSacBll.SaldoRegBNoRes2020SinDev), creditoIpeCapital01SinDevolucionPesosV2 = Math.Min(Math.Min(Convert.ToDecimal(creditoIpeCapital01SinDevolucionPesos / TasaCreditoIpeV2.FactorSacNuevoIDPC) * TasaCreditoIpeV2.FactorSacNuevoIPE, TasaCreditoIpeV1.Tope2), TasaCreditoIpeV1.Tope2);

                        long montogrRechaAux = 0;
                        if (TasaVigente > 0)
                            if (TasaCreditoIpeV2.FactorSacNuevoIDPC > 0)
                                montogrRechaAux = (long)Math.Round((Math.Min(Math.Abs(montogrRecha), Math.Max(((Convert.ToDecimal(creditoIpeCapital01SinDevolucionPesos) / TasaVigente) - Convert.ToDecimal(creditoIpeCapital01SinDevolucionPesosV2)), (Convert.ToDecimal(creditoIpeCapital01SinDevolucionPesos) / TasaCreditoIpeV2.FactorSacNuevoIDPC)))), 0);

                        long credito01IpeSinDev = (long)Math.Round(creditoIpeCapital01SinDevolucionPesos);
                        long credito01IpeSinDevV2 = (long)Math.Round(creditoIpeCapital01SinDevolucionPesosV2);
                        imputar = sacMonto31 * -1;
                        sacAcum01SinDev += credito01IpeSinDev;
                        sacCreditoIpe += credito01IpeSinDevV2;
                        sacCreditoIpeAux = credito01IpeSinDevV2;

                        // The part of the total covered by the pool without refund is removed, so
                        // the refund block below grosses up only the remainder. For example, 2000
                        // with 800 covered leaves 1200.
                        montogrRecha -= montogrRechaAux;

                    }

                    if (Math.Abs(montogrRecha) > 0)
                    {
                        // Here the capital has no balance cap. The V2 amount is capped by the 01
                        // IPE credit minus what the previous block already used, and by Tope2.
                        decimal creditoIpeCapital01ConDevolucionPesos = ((Convert.ToDecimal(Math.Abs(montogrRecha)) + Convert.ToDecimal(TasaCreditoIpeV1.Tope2) - sacCreditoIpeAux) * TasaVigente), creditoIpeCapital01ConDevolucionPesosV2 = Math.Min(Math.Min((Convert.ToDecimal((long)(Convert.ToDecimal(creditoIpeCapital01ConDevolucionPesos) / TasaCreditoIpeV2.FactorSacNuevoIDPC)) * TasaCreditoIpeV2.FactorSacNuevoIPE), (libroSacBll.SaldoCredito01Ipe - sacCreditoIpeAux)), TasaCreditoIpeV1.Tope2);

                        long sacCreditoIpeAux01ConDev = 0;
                        if (TasaVigente > 0)
                            if (TasaCreditoIpeV2.FactorSacNuevoIDPC > 0)
                                sacCreditoIpeAux01ConDev = (long)Math.Round((Math.Min(Math.Abs(montogrRecha), Math.Max(((Convert.ToDecimal(creditoIpeCapital01ConDevolucionPesos) / TasaVigente) - Convert.ToDecimal(creditoIpeCapital01ConDevolucionPesosV2)), (Convert.ToDecimal(creditoIpeCapital01ConDevolucionPesos) / TasaCreditoIpeV2.FactorSacNuevoIDPC)))), 0);

                        long credito01IpeConDev = (long)Math.Round(creditoIpeCapital01ConDevolucionPesos);
                        long credito01IpeConDevV2 = (long)Math.Round(creditoIpeCapital01ConDevolucionPesosV2);
                        imputar = sacMonto31 * -1;
                        sacAcum01ConDev += credito01IpeConDev;
                        sacCreditoIpe += credito01IpeConDevV2;
                    }
                    
                }


                if (CrossCutting.Extensiones.In<string>(tiporegimen.ToUpper(), new string[] { "14 A", "14 G" }))
                {
                    // The 14 A and 14 G path adds the 2017 expenses from the data layer, then
                    // applies the same two steps against the restricted 01 pool.
                    montogrRecha += gastosProvisionadosData.ObtienesGastosAnio2017();
                    CalculaCreditoIpeTopes01(Math.Abs(montogrRecha));
                    // >= 0 lets a zero pool balance through. The Min then makes the capital 0, the
                    // covered part stays 0, and the whole total passes to the refund block.
                    if (Math.Abs(montogrRecha) > 0 && libroSacBll.SaldoAcum01RestSinDerechoDev >= 0)
                    {

                        decimal creditoIpeCapital01SinDevolucionPesos = Math.Min((Convert.ToDecimal(Math.Abs(montogrRecha)) + Convert.ToDecimal(TasaCreditoIpeV1.Tope2)) * TasaVigente, libroSacBll.SaldoAcum01RestSinDerechoDev), creditoIpeCapital01SinDevolucionPesosV2 = Math.Min(Math.Min(Convert.ToDecimal(creditoIpeCapital01SinDevolucionPesos / TasaCreditoIpeV2.FactorSacNuevoIDPC) * TasaCreditoIpeV2.FactorSacNuevoIPE, TasaCreditoIpeV1.Tope2), TasaCreditoIpeV1.Tope2);

                        long montogrRechaAux = 0;
                        if (TasaVigente > 0)
                            if (TasaCreditoIpeV2.FactorSacNuevoIDPC > 0)
                                montogrRechaAux = (long)Math.Round((Math.Min(Math.Abs(montogrRecha), Math.Max(((Convert.ToDecimal(creditoIpeCapital01SinDevolucionPesos) / TasaVigente) - Convert.ToDecimal(creditoIpeCapital01SinDevolucionPesosV2)), (Convert.ToDecimal(creditoIpeCapital01SinDevolucionPesos) / TasaCreditoIpeV2.FactorSacNuevoIDPC)))), 0);

                        long credito01IpeSinDev = (long)Math.Round(creditoIpeCapital01SinDevolucionPesos);
                        long credito01IpeSinDevV2 = (long)Math.Round(creditoIpeCapital01SinDevolucionPesosV2);
                        imputar = sacMonto31 * -1;
                        sacAcum01SinDev += credito01IpeSinDev;
                        sacCreditoIpe += credito01IpeSinDevV2;
                        sacCreditoIpeAux = credito01IpeSinDevV2;

                        montogrRecha -= montogrRechaAux;

                    }

                    if (Math.Abs(montogrRecha) > 0)
                    {
                        decimal creditoIpeCapital01ConDevolucionPesos = ((Convert.ToDecimal(Math.Abs(montogrRecha)) + Convert.ToDecimal(TasaCreditoIpeV1.Tope2) - sacCreditoIpeAux) * TasaVigente), creditoIpeCapital01ConDevolucionPesosV2 = Math.Min(Math.Min((Convert.ToDecimal((long)(Convert.ToDecimal(creditoIpeCapital01ConDevolucionPesos) / TasaCreditoIpeV2.FactorSacNuevoIDPC)) * TasaCreditoIpeV2.FactorSacNuevoIPE), (libroSacBll.SaldoCredito01Ipe - sacCreditoIpeAux)), TasaCreditoIpeV1.Tope2);
                        long sacCreditoIpeAux01ConDev = 0;

                        if (TasaVigente > 0)
                            if (TasaCreditoIpeV2.FactorSacNuevoIDPC > 0)
                                sacCreditoIpeAux01ConDev = (long)Math.Round((Math.Min(Math.Abs(montogrRecha), Math.Max(((Convert.ToDecimal(creditoIpeCapital01ConDevolucionPesos) / TasaVigente) - Convert.ToDecimal(creditoIpeCapital01ConDevolucionPesosV2)), (Convert.ToDecimal(creditoIpeCapital01ConDevolucionPesos) / TasaCreditoIpeV2.FactorSacNuevoIDPC)))), 0);

                        long credito01IpeConDev = (long)Math.Round(creditoIpeCapital01ConDevolucionPesos);
                        long credito01IpeConDevV2 = (long)Math.Round(creditoIpeCapital01ConDevolucionPesosV2);
                        imputar = sacMonto31 * -1;
                        sacAcum01ConDev += credito01IpeConDev;
                        sacCreditoIpe += credito01IpeConDevV2;
                    }
                }

                


                //Glosa 29
                if ((saldosInicialesData.CredArt21 != null) && ((saldosInicialesData.CredArt21.MontoTasa1 ?? 0) + (saldosInicialesData.CredArt21.MontoTasa2 ?? 0) + (saldosInicialesData.CredArt21.MontoTasa3 ?? 0)) > 0)
                {
                    // The Glosa 29 base is the pool capitals from the accumulated pass plus the
                    // total left after removing the share without refund.
                    long base2020 = sacAcum01SinDev + sacAcum01ConDev + montogrRecha;
                    SacDto sac = CalculaCreditoArt21(base2020, "A_4.2.1.0");
                    tasa1 += sac.MontoTasa1 ?? 0;
                    tasa2 += sac.MontoTasa2 ?? 0;
                    tasa3 += sac.MontoTasa3 ?? 0;
                    creddeLey += sac.CreditoArt21 ?? 0;
                }
                #endregion
            }

            // Fixed sequences post under the given order and the final date. Variable ones post
            // under a generated B_2.4.1 code carrying the correlative id, dated at the cut-off.
            string codigoSecuencia = secuenciaFija ? orden : "B_2.4.1." + CorrelativoId.ToString();
            DateTime? fechaSecuencia = secuenciaFija ? FechaFinal : fechaCorte;
            // GA
            if (!secuenciaFija)
            {
                // secuencia

                SecuenciaDto s = new SecuenciaDto();
                // Only variable sequences add a row to listSecuenciaDto; fixed ones post under the
                // order passed in.
                s = new SecuenciaDto() { Orden = codigoSecuencia, Glosa = "- G.R. no afectos al art. 21 LIR provisionadas antes del 01.01.2017 y pagados este año" };
                listSecuenciaDto.Add(s);

                // STUT takes the summed charge directly, since the loop already kept each charge
                // within the remaining local balance.
                libroStutBll.AgregarValor(codigoSecuencia, glosa28total, fecha: fechaSecuencia);
                // When the charge exceeds RAI, the posting is the negated book balance, which
                // brings RAI and control to zero. For example, RAI 300 and a charge of -500 give
                // raneto -200 and a posting of -300.
                if (raneto < 0)
                {
                    long aux = libroRaiBll.Saldo * -1;
                    libroRaiBll.AgregarValor(codigoSecuencia, aux, fecha: fechaSecuencia);
                    libroControlBll.AgregarValor(codigoSecuencia, aux, fecha: fechaSecuencia);
                }
                else
                {
                    libroRaiBll.AgregarValor(codigoSecuencia, glosa28total, fecha: fechaSecuencia);
                    libroControlBll.AgregarValor(codigoSecuencia, glosa28total, fecha: fechaSecuencia);
                }


            }
            //Se imprimen gna art21 para toda la secuenia 2020 sumarizando , con la misma fecha de corte
            if (!secuenciaFija)
            {
                SacDto sac = new SacDto();
                // Math.Abs followed by negation makes each SAC field a reduction whatever sign it
                // accumulated with. The IPE branch collects positive amounts and the flat-rate
                // branch negative ones.
                sac.Acum31ConDerechoDev = Math.Abs(imputarSacAcum31ConDerechoDevolucion) * -1;
                sac.Acum31SinDerechoDev = Math.Abs(imputarSacAcum31SinDerechoDevolucion) * -1;
                sac.Credito31Ipe = Math.Abs(sacCreditoIpe) * -1;
                sac.MontoTasa1 = tasa1;
                sac.MontoTasa2 = tasa2;
                sac.MontoTasa3 = tasa3;
                sac.CreditoArt21 = creddeLey;
                sac.Fecha = fechaSecuencia;
                libroSacBll.AgregarValorSac(codigoSecuencia, sac, false);


            }
            else
            {
                // Fixed sequences post the pool totals from the accumulated pass, which the
                // variable branch does not post. 14 D3 writes the 2020 non-restricted fields;
                // every other regime writes the restricted 01 fields, and a null tiporegimen
                // throws here too.
                SacDto sac = new SacDto();
                if (CrossCutting.Extensiones.In<string>(tiporegimen.ToUpper(), new string[] { "14 D3" }))
                {
                    sac.RegBNoRes2020SinDev = Math.Abs(sacAcum01SinDev) * -1;
                    sac.RegBNoRes2020ConDev = Math.Abs(sacAcum01ConDev) * -1;
                    sac.Credito01Ipe = Math.Abs(sacCreditoIpe) * -1;
                }
                else
                {
                    sac.Acum01RestConDerechoDev = Math.Abs(sacAcum01ConDev) * -1;
                    sac.Acum01RestSinDerechoDev = Math.Abs(sacAcum01SinDev) * -1;
                    sac.Credito01Ipe = Math.Abs(sacCreditoIpe) * -1;
                }

                sac.Fecha = fechaSecuencia;
                sac.MontoTasa1 = tasa1;
                sac.MontoTasa2 = tasa2;
                sac.MontoTasa3 = tasa3;
                sac.CreditoArt21 = creddeLey;
                libroSacBll.AgregarValorSac(codigoSecuencia, sac, false);
            }
        }

    }
}
