/*
 * Matches an imputed remittance amount against the SAC credit balances held by libroSacBll, and
 * also defines small data holders that load their data once when constructed.
 * CalculaCreditosRmteInicial first walks six balances priced at TasaVigente, then two priced at
 * TasaEfectiva, always in the same order. Each step uses up part of totalImputado and part of an
 * IPE cap, posts negated movements to the SAC book, and returns the positive amounts in one
 * SacDto. DeterminaProvisoriosAntesImputacion picks the provisional withdrawal or dividend total
 * by OrigenDistribucion. The engine's Dispose releases its data-holder fields, among them fields
 * named after the three holder classes below.
 */
#region using
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using System.Linq;
using System;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using EjecucionBienesDto = CL.CyvaVio.HyperRenta.Entity.MotorCalculo.EjecucionBienesDto;
#endregion

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    /// <summary>
    /// Descripción breve de MotorRegimenBBll
    /// </summary>
    public partial class MotorRegimenBBll : MotorCalculoBaseBll, IDisposable
    {
        /// <summary>
        /// Set by Dispose(bool) so that a second call returns at once without disposing the holders
        /// again.
        /// </summary>
        bool disposed = false;
		public bool PrimerCiclo = true;

        /// <summary>
        /// determina los creditos de remesa
        /// </summary>
        /// <param name="correlativo"></param>
        /// <param name="totalImputado"></param>
        /// <param name="compConCredito01"></param>
        /// <param name="compConCreditoEsp01"></param>
        /// <param name="compConCredito31"></param>
        /// <param name="compConCreditoEsp31"></param>
        /// <param name="fechaCorte"></param>
        /// <returns></returns>
        public SacDto CalculaCreditosRmteInicial(int? correlativo,
                          long totalImputado,
                          ref long compConCredito01,
                          ref long compConCreditoEsp01,
                          ref long compConCredito31,
                          ref long compConCreditoEsp31,
                          DateTime? fechaCorte,
                          ref long sinCredito,
                          string orden)
        {
            // Each step below reads the current totalImputado, subtracts the amount it covers and
            // adds that amount to both ref counters of its group, so the order of the steps
            // decides which balance is drawn first. Whatever no step covers comes back through
            // sinCredito. If totalImputado starts at zero or below, or if both TasaVigente and
            // TasaEfectiva are zero, nothing is posted and sac comes back empty.
            var secuenciaDto = new SecuenciaDto();
            DateTime? FechaMov;

            // With an explicit orden the movements are dated FechaFinalBase and no sequence entry
            // is added. Without one, a B_2.2.1 entry numbered by correlativo is built, dated
            // fechaCorte and appended to listSecuenciaDto, even if nothing is later posted under
            // it.
            if (!string.IsNullOrEmpty(orden))
            {
                secuenciaDto = new SecuenciaDto { Orden = orden };
                FechaMov = this.FechaFinalBase;
            }
            else
            {
                // A null correlativo gives the order "B_2.2.1.", because an empty Nullable prints
                // as an empty string.
                secuenciaDto = new SecuenciaDto { Orden = "B_2.2.1." + correlativo.ToString(), Glosa = "- Retiros, remesas o distribuciones del ejercicio" };
                FechaMov = fechaCorte;

                listSecuenciaDto.Add(secuenciaDto);
            }

            // Collects the positive amounts taken from each balance; libroSacBll receives the same
            // amounts with the sign flipped.
            var sac = new SacDto();
            
            long AcumuladorCal01SinDevDtoIPE = 0L;
            long AcumuladorCal01ConDevDtoIPE = 0L;
            long RegBNoRes2020ConDevDtoIPE = 0L;
            long RegBNoRes2020SinDevDtoIPE = 0L;

            //Obtiene los montos para descuento
            long SaldoAcum31ConDerechoDevDtoIPE = 0L;
            long SaldoAcum31SinDerechoDevDtoIPE = 0L;
            long AcumuladorCalEspRestConDevDtoIPE = 0L;
            long AcumuladorCalEspRestSinDevDtoIPE = 0L;
            if (this.TasaEfectiva > 0)
            {
                SaldoAcum31ConDerechoDevDtoIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoAcum31ConDerechoDev)) / this.TasaEfectiva, 0));
                SaldoAcum31SinDerechoDevDtoIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoAcum31SinDerechoDev)) / this.TasaEfectiva, 0));
            }

            if (this.TasaVigente > 0)
            {
                AcumuladorCal01SinDevDtoIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoAcum01NoRestSinDerechoDev)) / this.TasaVigente, 0));
                AcumuladorCal01ConDevDtoIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoAcum01NoRestConDerechoDev)) / this.TasaVigente, 0));
                RegBNoRes2020SinDevDtoIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoRegBNoRes2020SinDev)) / this.TasaVigente, 0));
                RegBNoRes2020ConDevDtoIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoRegBNoRes2020ConDev)) / this.TasaVigente, 0));
                AcumuladorCalEspRestSinDevDtoIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoAcum01RestSinDerechoDev)) / this.TasaVigente, 0));
                AcumuladorCalEspRestConDevDtoIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoAcum01RestConDerechoDev)) / this.TasaVigente, 0));
            }

            // saldoTopeCreditoIpe carries what is left of the Tope2 cap on IPE credit from one 01
            // bucket to the next.
            long aplicacionConDerecho = 0L;
            long aplicacionSinDerecho = 0L;
            long saldoTopeCreditoIpe = 0L;

            // Requiring TasaVigente > 0 protects the divisions by it inside each bucket. The two
            // setup calls come before any read of TasaCreditoIpeV1 and TasaCreditoIpeV2 in this
            // block; the second one receives the amount still to impute.
            if (totalImputado > 0 && this.TasaVigente > 0)
            {
                CalculoCreditoIpe();
                CalculaCreditoIpeTopes01(totalImputado);

                //regimem c 0,5 sin derecho a devolucion
                if (totalImputado > 0)
                {
                    // The movement is the grossed-up amount (totalImputado plus the full Tope2)
                    // times TasaVigente, capped by the balance. Example with TasaVigente 0.5,
                    // Tope2 100, balance 300, FactorSacNuevoIDPC 0.5, FactorSacNuevoIPE 0.1 and
                    // totalImputado 1000: movement = min(1100 × 0.5, 300) = 300. IPE =
                    // min(trunc(300 / 0.5) × 0.1, 100) = 60. Covered = min(1000, max(600 − 60,
                    // 600)) = 600, which leaves 400 to impute and 40 of cap.
                    decimal aplicarMovimiento = Math.Min((Convert.ToDecimal((long)(totalImputado) + this.TasaCreditoIpeV1.Tope2) * this.TasaVigente), Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoAcum01NoRestSinDerechoDev))); //aplicado movimiento antes.
                    // The (long) cast truncates the base before FactorSacNuevoIPE is applied, and
                    // the IPE part can never exceed Tope2.
                    decimal montoCreditoIPE = Math.Min(Math.Min((Convert.ToDecimal((long)(aplicarMovimiento / this.TasaCreditoIpeV2.FactorSacNuevoIDPC)) * this.TasaCreditoIpeV2.FactorSacNuevoIPE), Convert.ToDecimal(this.TasaCreditoIpeV1.Tope2)), this.TasaCreditoIpeV1.Tope2);
                    // The covered amount is the larger of (movement over TasaVigente, minus the
                    // IPE part) and (movement over FactorSacNuevoIDPC), but never more than what
                    // is still to impute. Math.Round without a mode rounds halves to even.
                    long credito = Convert.ToInt64(Math.Round(Math.Min((Convert.ToDecimal(totalImputado)), Math.Max(((aplicarMovimiento) / (this.TasaVigente)) - (montoCreditoIPE), aplicarMovimiento / (this.TasaCreditoIpeV2.FactorSacNuevoIDPC))), 0)); //aplicado credito.

                    aplicacionSinDerecho = Convert.ToInt64(Math.Round(Convert.ToDecimal(aplicarMovimiento), 0));
                    long insertAhorroIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCreditoIPE), 0));

                    // Posted under the sequence order with negated amounts; sac keeps the same
                    // amounts as positive values.
                    var remesaACT = new SacDto
                    {
                        Orden = secuenciaDto.Orden,
                        Acum01NoRestSinDerechoDev = aplicacionSinDerecho * -1,
                        Credito01Ipe = insertAhorroIPE * -1,
                        Fecha = FechaMov
                    };

                    libroSacBll.AgregarValorSac(remesaACT.Orden, remesaACT);

                    // addAcumulador
                    sac.Acum01NoRestSinDerechoDev = aplicacionSinDerecho;
                    // Credito01Ipe is assigned here, and every later 01 bucket adds to it, so this
                    // bucket must stay first or the earlier IPE would be overwritten.
                    sac.Credito01Ipe = insertAhorroIPE;
                    
                    // compConCredito01 and compConCreditoEsp01 always receive the same amount.
                    // Subtracting it from totalImputado is what lets each later bucket see only
                    // the part still uncovered.
                    compConCredito01 += (credito);
                    compConCreditoEsp01 += (credito);
                    totalImputado = totalImputado + (credito * -1);

                    // Opens the running cap. Every later 01 bucket uses this remainder in place of
                    // Tope2, so the IPE parts posted across the six buckets add up to at most
                    // Tope2.
                    saldoTopeCreditoIpe = TasaCreditoIpeV1.Tope2 - Math.Abs(insertAhorroIPE);
                }

                //regimen c 0,5 con derecho a devolucion
                if (totalImputado > 0)
                {
                    // Same formula as the first bucket, but both the gross-up and the IPE part use
                    // the remaining cap rather than the full Tope2.
                    decimal aplicarMovimiento = Math.Min((Convert.ToDecimal((long)(totalImputado) + saldoTopeCreditoIpe) * this.TasaVigente), Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoAcum01NoRestConDerechoDev))); //aplicado movimiento antes.
                    decimal montoCreditoIPE = Math.Min(Math.Min((Convert.ToDecimal((long)(aplicarMovimiento / this.TasaCreditoIpeV2.FactorSacNuevoIDPC)) * this.TasaCreditoIpeV2.FactorSacNuevoIPE), Convert.ToDecimal(saldoTopeCreditoIpe)), this.TasaCreditoIpeV1.Tope2);
                    long credito = Convert.ToInt64(Math.Round(Math.Min((Convert.ToDecimal(totalImputado)), Math.Max(((aplicarMovimiento) / (this.TasaVigente)) - (montoCreditoIPE), aplicarMovimiento / (this.TasaCreditoIpeV2.FactorSacNuevoIDPC))), 0)); //aplicado credito.

                    aplicacionConDerecho = Convert.ToInt64(Math.Round(Convert.ToDecimal(aplicarMovimiento), 0));
                    long insertAhorroIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCreditoIPE), 0));

                    var remesaACT = new SacDto();
                    remesaACT.Orden = secuenciaDto.Orden;
                    remesaACT.Acum01NoRestConDerechoDev = aplicacionConDerecho * -1;
                    remesaACT.Credito01Ipe = insertAhorroIPE * -1;
                    remesaACT.Fecha = FechaMov;
                    libroSacBll.AgregarValorSac(remesaACT.Orden, remesaACT);

                    sac.Acum01NoRestConDerechoDev = aplicacionConDerecho;
                    // Added rather than assigned, so the IPE from the first bucket is kept.
                    sac.Credito01Ipe += insertAhorroIPE;
                    compConCredito01 += (credito);
                    compConCreditoEsp01 += (credito);
                    totalImputado = totalImputado + (credito * -1);
                    saldoTopeCreditoIpe -= Math.Abs(insertAhorroIPE);
                }

                //regimen c 0,2 y 0,15 sin derecho a devolucion
                if (totalImputado > 0 && (!(libroSacBll.SaldoRegBNoRes2020SinDev < 0)))
                {
                    decimal aplicarMovimiento = Math.Min((Convert.ToDecimal((long)(totalImputado) + saldoTopeCreditoIpe) * this.TasaVigente), Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoRegBNoRes2020SinDev))); //aplicado movimiento antes.
                    decimal montoCreditoIPE = Math.Min(Math.Min((Convert.ToDecimal((long)(aplicarMovimiento / this.TasaCreditoIpeV2.FactorSacNuevoIDPC)) * this.TasaCreditoIpeV2.FactorSacNuevoIPE), Convert.ToDecimal(saldoTopeCreditoIpe)), this.TasaCreditoIpeV1.Tope2);
                    long credito = Convert.ToInt64(Math.Round(Math.Min((Convert.ToDecimal(totalImputado)), Math.Max(((aplicarMovimiento) / (this.TasaVigente)) - (montoCreditoIPE), aplicarMovimiento / (this.TasaCreditoIpeV2.FactorSacNuevoIDPC))), 0)); //aplicado credito.

                    long aplicadoSacConDevAntiguo = Convert.ToInt64(Math.Round(Convert.ToDecimal(aplicarMovimiento), 0));
                    long insertAhorroIPEAntiguo = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCreditoIPE), 0));

                    var remesaACT = new SacDto();
                    remesaACT.Orden = secuenciaDto.Orden;
                    remesaACT.RegBNoRes2020SinDev = aplicadoSacConDevAntiguo * -1;
                    remesaACT.Credito01Ipe = insertAhorroIPEAntiguo * -1;
                    remesaACT.Fecha = FechaMov;
                    libroSacBll.AgregarValorSac(remesaACT.Orden, remesaACT);

                    // Assigned rather than added, because in this method each sac balance field is
                    // set by exactly one step.
                    sac.RegBNoRes2020SinDev = aplicadoSacConDevAntiguo;
                    sac.Credito01Ipe += insertAhorroIPEAntiguo;
                    compConCredito01 += (credito);
                    compConCreditoEsp01 += (credito);
                    totalImputado = totalImputado + (credito * -1);

                    saldoTopeCreditoIpe -= Math.Abs(insertAhorroIPEAntiguo);
                }

                //regimen c 0,2 y 0,15 con derecho a devolucion
                if (totalImputado > 0 && (!(libroSacBll.SaldoRegBNoRes2020ConDev < 0)))
                {
                    // Mirrors the previous bucket for the balance with refund right, with the same
                    // skip on a negative balance.
                    decimal aplicarMovimiento = Math.Min((Convert.ToDecimal((long)(totalImputado) + saldoTopeCreditoIpe) * this.TasaVigente), Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoRegBNoRes2020ConDev))); //aplicado movimiento antes.
                    decimal montoCreditoIPE = Math.Min(Math.Min((Convert.ToDecimal((long)(aplicarMovimiento / TasaCreditoIpeV2.FactorSacNuevoIDPC)) * TasaCreditoIpeV2.FactorSacNuevoIPE), Convert.ToDecimal(saldoTopeCreditoIpe)), this.TasaCreditoIpeV1.Tope2);
                    long credito = Convert.ToInt64(Math.Round(Math.Min((Convert.ToDecimal(totalImputado)), Math.Max(((aplicarMovimiento) / (this.TasaVigente)) - (montoCreditoIPE), aplicarMovimiento / (this.TasaCreditoIpeV2.FactorSacNuevoIDPC))), 0)); //aplicado credito.

                    long aplicadoConDevAntiguo = Convert.ToInt64(Math.Round(Convert.ToDecimal(aplicarMovimiento), 0));
                    long insertAhorroIPEAntiguo = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCreditoIPE), 0));

                    var remesaACT = new SacDto();
                    remesaACT.Orden = secuenciaDto.Orden;
                    remesaACT.RegBNoRes2020ConDev = aplicadoConDevAntiguo * -1;
                    remesaACT.Credito01Ipe = insertAhorroIPEAntiguo * -1;
                    remesaACT.Fecha = FechaMov;
                    libroSacBll.AgregarValorSac(remesaACT.Orden, remesaACT);

                    sac.RegBNoRes2020ConDev = aplicadoConDevAntiguo;
                    sac.Credito01Ipe += insertAhorroIPEAntiguo;
                    compConCredito01 += (credito);
                    compConCreditoEsp01 += (credito);
                    totalImputado = totalImputado + (credito * -1);

                    saldoTopeCreditoIpe -= Math.Abs(insertAhorroIPEAntiguo);
                }

                // Restricted 01 balance without refund right. From here, sac is filled with
                // Math.Abs of the posted amounts; for a non-negative balance these equal the
                // unsigned values used above.
                if (totalImputado > 0 && (!(libroSacBll.SaldoAcum01RestSinDerechoDev < 0)))
                {
                    decimal aplicarMovimiento = Math.Min((Convert.ToDecimal((long)(totalImputado) + saldoTopeCreditoIpe) * this.TasaVigente), Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoAcum01RestSinDerechoDev))); //aplicado movimiento antes.
                    decimal montoCreditoIPE = Math.Min(Math.Min((Convert.ToDecimal((long)(aplicarMovimiento / this.TasaCreditoIpeV2.FactorSacNuevoIDPC)) * this.TasaCreditoIpeV2.FactorSacNuevoIPE), Convert.ToDecimal(saldoTopeCreditoIpe)), this.TasaCreditoIpeV1.Tope2);
                    long credito = Convert.ToInt64(Math.Round(Math.Min((Convert.ToDecimal(totalImputado)), Math.Max(((aplicarMovimiento) / (this.TasaVigente)) - (montoCreditoIPE), aplicarMovimiento / (this.TasaCreditoIpeV2.FactorSacNuevoIDPC))), 0)); //aplicado credito

                    long aplicadoRestFSinConDev = Convert.ToInt64(Math.Round(Convert.ToDecimal(aplicarMovimiento), 0));
                    long insertRestFSinConDev = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCreditoIPE), 0));

                    var remesaACT = new SacDto();
                    remesaACT.Orden = secuenciaDto.Orden;
                    remesaACT.Acum01RestSinDerechoDev = aplicadoRestFSinConDev * -1;
                    remesaACT.Credito01Ipe = insertRestFSinConDev * -1;
                    remesaACT.Fecha = FechaMov;

                    libroSacBll.AgregarValorSac(remesaACT.Orden, remesaACT);

                    sac.Acum01RestSinDerechoDev = (Math.Abs(aplicadoRestFSinConDev));
                    sac.Credito01Ipe += (Math.Abs(insertRestFSinConDev));
                    compConCredito01 += (credito);
                    compConCreditoEsp01 += (credito);
                    totalImputado = totalImputado + (credito * -1);
                    saldoTopeCreditoIpe -= Math.Abs(insertRestFSinConDev);

                }

                // Last 01 bucket. It lowers the cap before filling sac, and the cap is not read
                // again after this point.
                if (totalImputado > 0 && (!(libroSacBll.SaldoAcum01RestConDerechoDev < 0)))
                {
                    decimal aplicarMovimiento = Math.Min((Convert.ToDecimal((long)(totalImputado) + saldoTopeCreditoIpe) * this.TasaVigente), Convert.ToDecimal(Convert.ToDecimal(libroSacBll.SaldoAcum01RestConDerechoDev))); //aplicado movimiento antes.
                    decimal montoCreditoIPE = Math.Min(Math.Min((Convert.ToDecimal((long)(aplicarMovimiento / this.TasaCreditoIpeV2.FactorSacNuevoIDPC)) * this.TasaCreditoIpeV2.FactorSacNuevoIPE), Convert.ToDecimal(saldoTopeCreditoIpe)), this.TasaCreditoIpeV1.Tope2);
                    long credito = Convert.ToInt64(Math.Round(Math.Min((Convert.ToDecimal(totalImputado)), Math.Max(((aplicarMovimiento) / (this.TasaVigente)) - (montoCreditoIPE), aplicarMovimiento / (this.TasaCreditoIpeV2.FactorSacNuevoIDPC))), 0)); //aplicado credito.

                    long aplicadoRestFConDevIpe = Convert.ToInt64(Math.Round(Convert.ToDecimal(aplicarMovimiento), 0));
                    long insertRestFConDevIpe = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCreditoIPE), 0));

                    var remesaACT = new SacDto();
                    remesaACT.Orden = secuenciaDto.Orden;
                    remesaACT.Acum01RestConDerechoDev = aplicadoRestFConDevIpe * -1;
                    remesaACT.Credito01Ipe = insertRestFConDevIpe * -1;
                    remesaACT.Fecha = FechaMov;
                    libroSacBll.AgregarValorSac(remesaACT.Orden, remesaACT);
                    saldoTopeCreditoIpe -= Math.Abs(insertRestFConDevIpe);
                    sac.Acum01RestConDerechoDev = (Math.Abs(aplicadoRestFConDevIpe));
                    sac.Credito01Ipe += (Math.Abs(insertRestFConDevIpe));
                    compConCredito01 += (credito);
                    compConCreditoEsp01 += (credito);
                    totalImputado = totalImputado + (credito * -1);
                }
            }

            // Shared by both 31 steps; the second step overwrites them.
            decimal montoACreditar31 = 0;
            decimal montoCreditoIPE31 = 0;
            long insertAhorroIPE31 = 0;

            long aplicarAlCredito31SinDev = 0L;
            long aplicarAlCredito31ConDev = 0L;

            // Sums the IPE used by the first 31 step. The second step subtracts it from Tope2 in
            // its gross-up, but its IPE part is still capped by the full Tope2.
            long aplCreditoIpeRegD = 0L;

            // Runs on whatever the 01 buckets left uncovered, and also runs on its own when
            // TasaVigente is zero. Requiring TasaEfectiva > 0 protects the divisions by it. The
            // IPE setup is repeated, this time with CalculaCreditoIpeTopes31 and the reduced
            // totalImputado.
            if (totalImputado > 0 && this.TasaEfectiva > 0)
            {
                this.CalculoCreditoIpe();
                this.CalculaCreditoIpeTopes31(totalImputado);

                //ConSinDev = 0 ---------------------------
                if (totalImputado > 0)
                {
                    // Example with TasaEfectiva 0.25, Tope2 100, balance 200, FactorSacAntiguoIDPC
                    // 0.25, FactorSacAntiguoIPE 0.05, SaldoCredito31Ipe 1000 and totalImputado
                    // 400: amount = min(500 × 0.25, 200) = 125. IPE = min(125 / 0.25 × 0.05, 1000,
                    // 100) = 25. Covered = min(400, max(500 − 25, 500)) = 400, so nothing is left
                    // for the next step.
                    montoACreditar31 = Math.Min(
                        ((Convert.ToDecimal(totalImputado) + Convert.ToDecimal(this.TasaCreditoIpeV1.Tope2)) * this.TasaEfectiva),
                        (Convert.ToDecimal(libroSacBll.SaldoAcum31SinDerechoDev)));

                    // Unlike the 01 buckets, this division is not truncated, and the IPE part is
                    // capped by libroSacBll.SaldoCredito31Ipe and Tope2 instead of by a running
                    // cap.
                    montoCreditoIPE31 = Math.Min(Math.Min(
                        ((Convert.ToDecimal(montoACreditar31) / this.TasaCreditoIpeV2.FactorSacAntiguoIDPC) * this.TasaCreditoIpeV2.FactorSacAntiguoIPE),
                        (Convert.ToDecimal(libroSacBll.SaldoCredito31Ipe))),
                        this.TasaCreditoIpeV1.Tope2);

                    // The covered amount defaults to zero and is computed only when
                    // FactorSacAntiguoIDPC is above zero.
                    aplicarAlCredito31SinDev = 0;

                    if (this.TasaEfectiva > 0)
                    {
                        if (this.TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                        {
                            aplicarAlCredito31SinDev = Convert.ToInt64(Math.Round(Math.Min((Convert.ToDecimal(totalImputado)), Math.Max(((montoACreditar31) / (this.TasaEfectiva)) - (montoCreditoIPE31), montoACreditar31 / (this.TasaCreditoIpeV2.FactorSacAntiguoIDPC))), 0));
                        }
                    }

                    // insertAhorroIPE31 receives the rounded movement on the 31 balance, and
                    // insertCredito31IPE receives the rounded IPE part.
                    insertAhorroIPE31 = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoACreditar31), 0));
                    long insertCredito31IPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCreditoIPE31), 0));

                    var credito31ACT = new SacDto();
                    credito31ACT.Orden = secuenciaDto.Orden;
                    credito31ACT.Fecha = FechaMov;
                    credito31ACT.Acum31SinDerechoDev = insertAhorroIPE31 * -1;
                    credito31ACT.Credito31Ipe = insertCredito31IPE * -1;

                    libroSacBll.AgregarValorSac(credito31ACT.Orden, credito31ACT);

                    sac.Acum31SinDerechoDev = (Math.Abs(insertAhorroIPE31));
                    sac.Credito31Ipe = (Math.Abs(insertCredito31IPE));
                    // Feeds the reduced cap used in the gross-up of the ConDev step below.
                    aplCreditoIpeRegD += (Math.Abs(insertCredito31IPE));
                    compConCredito31 += aplicarAlCredito31SinDev;
                    compConCreditoEsp31 += aplicarAlCredito31SinDev;
                    totalImputado = totalImputado + (aplicarAlCredito31SinDev * -1);
                    // The covered amount is also posted, negated, to libroStutBll under the same
                    // order and date; the 01 buckets post nothing there.
                    libroStutBll.AgregarValor(credito31ACT.Orden, (aplicarAlCredito31SinDev * -1), fecha: FechaMov);
                }

                //ConSinDev = 1 ---------------------------

                if (totalImputado > 0)
                {
                    // Here the grossed-up product is rounded before the min against
                    // SaldoAcum31ConDerechoDev, and the IPE part is rounded as well.
                    montoACreditar31 = Math.Min(((Math.Round(
                        (Convert.ToDecimal(totalImputado) + (Convert.ToDecimal(this.TasaCreditoIpeV1.Tope2) - aplCreditoIpeRegD))
                        * this.TasaEfectiva, 0))), libroSacBll.SaldoAcum31ConDerechoDev);
                    montoCreditoIPE31 = Math.Min(Math.Min((Math.Round((Convert.ToDecimal(montoACreditar31) / (this.TasaCreditoIpeV2.FactorSacAntiguoIDPC))
                        * this.TasaCreditoIpeV2.FactorSacAntiguoIPE, 0)), libroSacBll.SaldoCredito31Ipe), this.TasaCreditoIpeV1.Tope2);

                    aplicarAlCredito31ConDev = 0;

                    if (this.TasaEfectiva > 0)
                    {
                        if (this.TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                        {
                            aplicarAlCredito31ConDev = Convert.ToInt64(Math.Round(Math.Min((Convert.ToDecimal(totalImputado)), Math.Max(((montoACreditar31) / (this.TasaEfectiva)) - (montoCreditoIPE31), montoACreditar31 / (this.TasaCreditoIpeV2.FactorSacAntiguoIDPC))), 0));
                        }
                    }

                    insertAhorroIPE31 = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoACreditar31), 0));
                    long insertCredito31IPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCreditoIPE31), 0));

                    var credito31 = new SacDto();
                    credito31.Orden = secuenciaDto.Orden;
                    credito31.Fecha = FechaMov;
                    credito31.Acum31ConDerechoDev = (insertAhorroIPE31) * -1;
                    credito31.Credito31Ipe = (insertCredito31IPE) * -1;

                    libroSacBll.AgregarValorSac(credito31.Orden, credito31);
                    sac.Acum31ConDerechoDev = (Math.Abs(insertAhorroIPE31));
                    // Added rather than assigned, so sac.Credito31Ipe holds the IPE of both 31
                    // steps.
                    sac.Credito31Ipe += (Math.Abs(insertCredito31IPE));
                    // Absorbs a one-unit remainder left by rounding. For example, with 500 still
                    // to impute and 499 covered, the step covers 500 and sinCredito ends at zero.
                    // Only this ConDev step makes that adjustment.
                    if (totalImputado - aplicarAlCredito31ConDev == 1) { aplicarAlCredito31ConDev = aplicarAlCredito31ConDev + 1; }
                    compConCredito31 += aplicarAlCredito31ConDev;
                    compConCreditoEsp31 += aplicarAlCredito31ConDev;
                    totalImputado = totalImputado + (aplicarAlCredito31ConDev * -1);
                    libroStutBll.AgregarValor(credito31.Orden, (aplicarAlCredito31ConDev * -1), fecha: FechaMov);
                }
            }

            // Equals the input totalImputado when every step was skipped.
            sinCredito = totalImputado;

            return sac;

        }


        /// <summary>
        /// retorna provisorios 
        /// </summary>
        public long DeterminaProvisoriosAntesImputacion()
        {
            // OrigenDistribucion is compared case-sensitively against RETIROS and DIVIDENDOS; any
            // other value, null included, returns 0.
            long ProvisoriosAntes = 0L;
        
            if (OrigenDistribucion == "RETIROS")
            {
                ProvisoriosAntes = RetirosDal.ObtieneMontoRetirosProvisorios();
            }

            if (OrigenDistribucion == "DIVIDENDOS")
            {
                ProvisoriosAntes = DividendosDal.ObtieneMontoDividendosProvisorios();
            }

            return ProvisoriosAntes;
        }

        /// <summary>
        /// Explicit interface implementation, so it runs when the engine is disposed through an
        /// IDisposable reference, such as in a using statement.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag turns repeated calls into no-ops. When disposing is false, only the
        /// flag is set. Each holder is null-checked before Dispose because any of these fields may
        /// be null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                if (rliData != null) rliData.Dispose();
                if (this.retirosData != null) retirosData.Dispose();
                if (this.dividendoData != null) dividendoData.Dispose();
                if (this.percepcionData != null) percepcionData.Dispose();
                if (this.saldosInicialesData != null) saldosInicialesData.Dispose();
                if (this.ddanData != null) ddanData.Dispose();
                if (this.creditoTerminoGiroData != null) creditoTerminoGiroData.Dispose();
                if (this.retirosExcesoData != null) retirosExcesoData.Dispose();
                if (this.gastosProvisionadosData != null) gastosProvisionadosData.Dispose();
                if (this.ejecucionBienesData != null) ejecucionBienesData.Dispose();
            }
            disposed = true;
        }
    }

    /// <summary>
    /// Loads rows from DividendosDal.CargaEjecucionBienes at construction, then derives
    /// per-IdPersona sums and a grand total from them.
    /// </summary>
    public class EjecucionBienesData: IDisposable
    {
        /// <summary>
        /// Raw rows as loaded; null when the load returns null.
        /// </summary>
        public List<EjecucionBienesDto> ListEjecucionBienesDto = null;
        /// <summary>
        /// One entry per IdPersona with Monto summed; stays null while the raw list is null or
        /// empty.
        /// </summary>
        public List<EjecucionBienesDto> ListEjecucionBienesAcumDto = null;
        /// <summary>
        /// Sum of Monto over all raw rows; stays 0 while there are none.
        /// </summary>
        public long TotalEjecucionBienes = 0;

        private bool disposed = false;

        public EjecucionBienesData()
        {
            this.Carga();
        }

        /// <summary>
        /// Can be called again to reload. It always replaces the raw list, but the aggregates are
        /// recomputed only when the new list has rows; otherwise they keep their earlier values.
        /// </summary>
        public void Carga()
        {
            ListEjecucionBienesDto = DividendosDal.CargaEjecucionBienes();
            this.ObtieneAcumulados();
        }

        /// <summary>
        /// Example: rows (A, 10), (A, 5) and (B, 7) give the accumulated list (A, 15), (B, 7) and a
        /// total of 22.
        /// </summary>
        public void ObtieneAcumulados()
        {
            if (ListEjecucionBienesDto != null && ListEjecucionBienesDto.Count > 0)
            {
                List<EjecucionBienesDto> q = (from c in ListEjecucionBienesDto
                                              group c by new
                                              {
                                                  c.IdPersona
                                              } into g
                                              select new EjecucionBienesDto
                                              {
                                                  IdPersona = g.Key.IdPersona,
                                                  Monto = g.Sum(x => x.Monto)
                                              }).ToList();

                ListEjecucionBienesAcumDto = q;
                TotalEjecucionBienes = ListEjecucionBienesDto.Sum(p => p.Monto);
            }
        }

        /// <summary>
        /// Dispose only sets the flag; the lists stay readable afterwards.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
            }
            disposed = true;
        }
    }

    /// <summary>
    /// Holds the credit rows returned by CredImpTerminoGiroBll.ObtenerCredImpTerminoGiro for a
    /// contributor id. The constructor loads them, and Carga can be called again to replace them.
    /// </summary>
    public class CreditoTerminoGiroData : IDisposable
    {
        public List<CredTermGiroDto> credDto;

        private bool disposed = false;

        public CreditoTerminoGiroData(int idContrib)
        {
            this.Carga(idContrib);
        }

        public void Carga(int idContrib)
        {
            credDto = CredImpTerminoGiroBll.ObtenerCredImpTerminoGiro(idContrib);
        }

        /// <summary>
        /// Dispose only sets the flag; credDto keeps its rows.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
            }
            disposed = true;
        }
    }

    /// <summary>
    /// Holds the DdanDto that DdanBll.ObtenerDdan returns for a contributor id, with null passed as
    /// the first argument. It is loaded by the constructor and can be reloaded through Carga.
    /// </summary>
    public class DdanData : IDisposable
    {
        public DdanDto ddanDto = null;

        private bool disposed = false;

        public DdanData(int idContrib)
        {
            this.Carga(idContrib);
        }

        public void Carga(int idContrib)
        {
            ddanDto = DdanBll.ObtenerDdan(null, idContrib);
        }

        /// <summary>
        /// Dispose only sets the flag; ddanDto stays as loaded.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
            }
            disposed = true;
        }
    }
}
