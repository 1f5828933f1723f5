/*
 * Imputes an amount against the accumulated-balance and IPE credit balances held in a LibroSACBll
 * book and returns how much of each balance was used. ObtieneCreditos is the entry point: it
 * builds a fresh book, loads one final-balance row into it, recalculates the rate objects and then
 * hands the amount to CalculaCreditosRmteInicial or CalculoCreditosRegA. Each of those runs a
 * fixed sequence of steps. In each step the imputable amount is capped by one balance bucket, an
 * IPE credit is derived from factors and topes, and the remaining amount is reduced. The book
 * balances are then decremented and the amounts are recorded in a SacDto. Step order matters,
 * because every step sees only the amount and the balances left by the steps before it.
 */
using System;
using System.Linq;

using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    /// <summary>
    /// libroSacBll, the Tasa* rates, TasaCreditoIpeV1/V2 and the *Data objects used below are
    /// inherited from MotorCalculoBaseBll. These methods read and overwrite them, so calls on one
    /// instance share that state.
    /// </summary>
    public class CalculoCreditosBll : MotorCalculoBaseBll, IDisposable
    {

        /// <summary>
        /// Selects the calculation path from tipoAnexo, prepares the book and rates, and then
        /// returns the SacDto produced by the chosen calculation for montoBuscaCredito.
        /// </summary>
        public SacDto ObtieneCreditos(int tipoAnexo, ContribuyenteDto contribuyente, Int64 montoBuscaCredito)
        {
            // Each call replaces the book, so balances consumed by an earlier call on this
            // instance are not carried over.
            libroSacBll = new LibroSACBll();

            string campo = string.Empty;
            SacDto credito = new SacDto();

            // Only when tipoAnexo passes this In check is campo set and TasaEfectiva overwritten.
            // Otherwise campo stays empty and TasaEfectiva keeps whatever value it already had.
            if (tipoAnexo.In(2, 2, 2))
            {
                campo = "B_5.1.1.5";
                var valor = VariableContextoBll.ObtenerVariableContexto(5);
                TasaEfectiva = Convert.ToDecimal(valor.ValorDecimal);
            }
            // SingleOrDefault yields null when the query returns no row and throws when it returns
            // more than one.
            var infoSaldosSac = SecuenciaDal.ObtieneSaldosFinalesSac(campo).SingleOrDefault();
            if (infoSaldosSac != null)
            {
                // The two rate objects are recreated and refilled by CalculaTasas only when a row
                // was found; otherwise the existing ones are reused as they are.
                TasaCreditoIpeV1 = new TasaCreditoIPE();
                TasaCreditoIpeV2 = new TasaCreditoIPE();
                // Loads the row into the book so its Saldo* balances are available to the
                // calculation steps.
                libroSacBll.AgregarValorSac(infoSaldosSac.Orden, infoSaldosSac, false);
                CalculaTasas(contribuyente.TipoRegimen.TipoRegimenInt(), 2022);
            }

            // Routing depends only on campo, so any tipoAnexo that fails the In check goes to
            // CalculoCreditosRegA.
            if (campo == "B_5.1.1.5")
                credito = this.CalculaCreditosRmteInicial(montoBuscaCredito);
            else
                credito = CalculoCreditosRegA(montoBuscaCredito);

            return credito;
        }

        /// <summary>
        /// Calcular creditos por rentas de exentas de global complementario
        /// </summary>
        /// <param name="totalImputado">Total a imputar</param>
        /// <returns>Credito inicial</returns>
        public SacDto CalculaCreditosRmteInicial(Int64 totalImputado)
        {
            // Fields of result that belong to a step that does not run keep their default values.
            SacDto result = new SacDto();
            var orden = "1.1.1.1";
            Int64 montoCalculo = 0;
            Int64 restoDisponible = 0;

            // The 0% block needs a positive amount and a positive TasaVigente; TasaVigente is also
            // the divisor in every montoCalculo formula below.
            if (totalImputado > 0 && TasaVigente > 0)
            {
                // The steps below read TasaCreditoIpeV1.Tope2 and the V2 factors as they stand
                // after these two calls.
                CalculoCreditoIpe();
                CalculaCreditoIpeTopes01(totalImputado);

                #region 1.1.1 Con derecho a devolución 0%

                #region 1.1.1.1 IPE/Sin restricción/Con derecho a devolución 0%

                if (totalImputado > 0)
                {
                    // Gross-up and cap: the amount plus the IPE cap is multiplied by the rate and
                    // limited by the bucket balance. Example: total 1000, Tope2 100, TasaVigente
                    // 0.27 and bucket 500 give min(297, 500) = 297.
                    var dmensa1 = Math.Min((Convert.ToDecimal(totalImputado) + TasaCreditoIpeV1.Tope2) * TasaVigente,
                        libroSacBll.SaldoAcum01NoRestSinDerechoDev);
                    // The (Int64) cast truncates the quotient before the IPE factor is applied.
                    // Continuing the example with IDPC factor 0.25 and IPE factor 0.1: 297/0.25 =
                    // 1188, times 0.1 is 118.8, which is capped to Tope2 100.
                    var dmensa2 = Math.Min(Math.Min((Int64)(Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacNuevoIDPC) * TasaCreditoIpeV2.FactorSacNuevoIPE,
                        TasaCreditoIpeV1.Tope2), TasaCreditoIpeV1.Tope2);

                    // The base absorbed is the larger of the gross amount less credit (297/0.27 -
                    // 100 = 1000) and the IDPC-factor base (1188). It is then limited to the
                    // remaining total, so the example absorbs 1000 and leaves nothing for later
                    // steps.
                    var montoCalculoIpeConvertido = Convert.ToInt64(Math.Round(Math.Min(totalImputado, Math.Max(Convert.ToDecimal(dmensa1) / TasaVigente - Convert.ToDecimal(dmensa2),
                        Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacNuevoIDPC)), 0));

                    var acum01NoRestSinDerechoDev = Convert.ToInt64((dmensa1));
                    var credito01Ipe = Convert.ToInt64(dmensa2);

                    result.Acum01NoRestSinDerechoDev = acum01NoRestSinDerechoDev;
                    result.Credito01Ipe = credito01Ipe;

                    // Adding the negated amount is subtraction; every following step checks this
                    // reduced total.
                    totalImputado = totalImputado + montoCalculoIpeConvertido * -1;
                    restoDisponible = TasaCreditoIpeV1.Tope2 - Math.Abs(credito01Ipe);

                    // Decrementing the book keeps balances from being consumed twice by later
                    // steps. Convert.ToInt64 on a decimal rounds half to even, like Math.Round(x,
                    // 0).
                    this.libroSacBll.SaldoAcum01NoRestSinDerechoDev = this.libroSacBll.SaldoAcum01NoRestSinDerechoDev + acum01NoRestSinDerechoDev * -1;
                    this.libroSacBll.SaldoCredito01Ipe = this.libroSacBll.SaldoCredito01Ipe + credito01Ipe * -1;
                }

                #endregion

                #region 1.1.1.2 IPE/Sin restricción/Con derecho a devolución 0%

                if (totalImputado > 0)
                {
                    // Same formula as the first step, but the gross-up uses restoDisponible and
                    // the quotient is rounded instead of truncated.
                    var dmensa1 = Math.Min((Convert.ToDecimal(totalImputado) + restoDisponible) * TasaVigente,
                        libroSacBll.SaldoAcum01NoRestConDerechoDev);
                    var dmensa2 = Math.Min(Math.Min(Math.Round(Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacNuevoIDPC * TasaCreditoIpeV2.FactorSacNuevoIPE, 0), restoDisponible),
                        TasaCreditoIpeV1.Tope2);

                    montoCalculo = Convert.ToInt64(Math.Round(Math.Min(totalImputado, Math.Max(Convert.ToDecimal(dmensa1) / TasaVigente - Convert.ToDecimal(dmensa2),
                        Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacNuevoIDPC)), 0));

                    var acum01NoRestConDerechoDev = Convert.ToInt64(Math.Round(dmensa1, 0));
                    var credito01Ipe = Convert.ToInt64(Math.Round(dmensa2, 0));

                    result.Acum01NoRestConDerechoDev = acum01NoRestConDerechoDev;
                    // Credito01Ipe accumulates across the four steps instead of being overwritten.
                    result.Credito01Ipe += credito01Ipe;

                    totalImputado = totalImputado + montoCalculo * -1;
                    restoDisponible = restoDisponible - Math.Abs(credito01Ipe);

                    libroSacBll.SaldoAcum01NoRestConDerechoDev = libroSacBll.SaldoAcum01NoRestConDerechoDev + acum01NoRestConDerechoDev * -1;
                    libroSacBll.SaldoCredito01Ipe = libroSacBll.SaldoCredito01Ipe + credito01Ipe * -1;
                }

                #endregion

                #region 1.1.1.3 IPE/Con restricción/Con derecho a devolución 0%

                if (totalImputado > 0)
                {
                    // Restricted bucket without refund right; the quotient is truncated again, as
                    // in the first step.
                    var dmensa1 = Math.Min((Convert.ToDecimal(totalImputado) + restoDisponible) * TasaVigente,
                        libroSacBll.SaldoAcum01RestSinDerechoDev);
                    var dmensa2 = Math.Min(Math.Min((Int64)(Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacNuevoIDPC) * TasaCreditoIpeV2.FactorSacNuevoIPE,
                        restoDisponible), TasaCreditoIpeV1.Tope2);

                    montoCalculo = Convert.ToInt64(Math.Round(Math.Min(totalImputado, Math.Max(Convert.ToDecimal(dmensa1) / TasaVigente - Convert.ToDecimal(dmensa2),
                        Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacNuevoIDPC)), 0));

                    var acum01RestSinDerechoDev = Convert.ToInt64(Math.Round(dmensa1, 0));
                    var credito01Ipe = Convert.ToInt64(Math.Round(dmensa2, 0));

                    // These two fields and the Credito01Ipe additions are stored as absolute
                    // values.
                    result.Acum01RestSinDerechoDev = Math.Abs(acum01RestSinDerechoDev);
                    result.Credito01Ipe += Math.Abs(credito01Ipe);

                    totalImputado = totalImputado + montoCalculo * -1;
                    restoDisponible = restoDisponible - Math.Abs(credito01Ipe);

                    libroSacBll.SaldoAcum01RestSinDerechoDev = libroSacBll.SaldoAcum01RestSinDerechoDev + acum01RestSinDerechoDev * -1;
                    libroSacBll.SaldoCredito01Ipe = libroSacBll.SaldoCredito01Ipe + credito01Ipe * -1;
                }

                #endregion

                #region 1.1.1.4 IPE/Con restricción/Con derecho a devolución 0%

                if (totalImputado > 0)
                {
                    // Here the grossed-up amount is rounded to a whole number before it is capped
                    // by the bucket balance.
                    var dmensa1 = Convert.ToDecimal(Math.Round((Convert.ToDecimal(totalImputado) + restoDisponible) * TasaVigente,
                        0));
                    dmensa1 = Math.Min((decimal)libroSacBll.SaldoAcum01RestConDerechoDev, dmensa1);

                    var dmensa2 = Math.Min(Math.Min(Convert.ToDecimal(Math.Round(Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacNuevoIDPC * TasaCreditoIpeV2.FactorSacNuevoIPE,
                        0)), restoDisponible), TasaCreditoIpeV1.Tope2);

                    montoCalculo = Convert.ToInt64(Math.Round(Math.Min(totalImputado, Math.Max(Convert.ToDecimal(dmensa1) / TasaVigente - Convert.ToDecimal(dmensa2),
                        Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacNuevoIDPC)), 0));

                    var acum01RestConDerechoDev = Convert.ToInt64(Math.Round(dmensa1, 0));
                    var credito01Ipe = Convert.ToInt64(Math.Round(dmensa2, 0));

                    result.Acum01RestConDerechoDev = Math.Abs(acum01RestConDerechoDev);
                    result.Credito01Ipe += Math.Abs(credito01Ipe);

                    totalImputado = totalImputado + montoCalculo * -1;
                    restoDisponible = restoDisponible - Math.Abs(credito01Ipe);

                    libroSacBll.SaldoAcum01RestConDerechoDev = libroSacBll.SaldoAcum01RestConDerechoDev + acum01RestConDerechoDev * -1;
                    libroSacBll.SaldoCredito01Ipe = libroSacBll.SaldoCredito01Ipe + credito01Ipe * -1;
                }

                #endregion

                #endregion
            }

            Int64 credito31IpeImputadoPrimario = 0; // Captura el total del crédito Ipe bajo 30% que se pueda imputar a las acumuladas bajo 30% después de aplicar  los dos primeros incisos del concepto 3 (para obtener el factor adecuado a aplicar en el tercer inciso del concepto 3, ya que este cambia dependiendo si se usó o no el crédito imputado al primer y segundo inciso del concepto 3


           // The 30% block runs on whatever amount the 0% steps left. It uses TasaEfectiva and the
           // old-regime (Antiguo) factors.
           if (totalImputado > 0 && TasaEfectiva > 0)
           {
                #region 1.2. Con derecho a devolución bajo 30%

                #region 1.2.1 IPE/Con derecho a devolución bajo 30%
                if (totalImputado > 0)
                {
                    Decimal dmensa1, montoCalculoIpe;
                    // The topes are recalculated from the reduced totalImputado, so Tope2 can
                    // differ from the value used in the 0% steps.
                    CalculoCreditoIpe();
                    CalculaCreditoIpeTopes31(totalImputado);

                    dmensa1 = Math.Min((Convert.ToDecimal(totalImputado) + TasaCreditoIpeV1.Tope2) * TasaEfectiva, libroSacBll.SaldoAcum31ConDerechoDev);
                    // The IPE credit is not truncated here and is also capped by the remaining
                    // SaldoCredito31Ipe balance.
                    montoCalculoIpe = Math.Min(Math.Min(Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacAntiguoIDPC * TasaCreditoIpeV2.FactorSacAntiguoIPE,
                        libroSacBll.SaldoCredito31Ipe), TasaCreditoIpeV1.Tope2);

                    montoCalculo = 0;
                    if (TasaEfectiva > 0)
                    {
                        // When the IDPC factor is not positive, montoCalculo stays 0 and
                        // totalImputado is not reduced by this step.
                        if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                        {
                            montoCalculo = Convert.ToInt64(Math.Round(Math.Min(totalImputado, 
                               Math.Max(Convert.ToDecimal(dmensa1) / TasaEfectiva - Convert.ToDecimal(montoCalculoIpe), Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacAntiguoIDPC)), 0));
                        }
                    }
                    var acumuladaImputado = Convert.ToInt64(Math.Round(dmensa1, 0));
                    var ipeImputado = Convert.ToInt64(Math.Round(montoCalculoIpe, 0));

                    credito31IpeImputadoPrimario += Math.Abs(ipeImputado); //Captura el total del crédito Ipe bajo 30% que se pueda imputar a las acumuladas bajo 30% después de aplicar los dos primeros incisos del concepto 3 (para obtener el factor adecuado a aplicar en el tercer inciso del concepto 3, ya que este cambia dependiendo si se usó o no el crédito imputado al primer y segundo inciso del concepto 3

                    result.Acum31ConDerechoDev = Math.Abs(acumuladaImputado);
                    result.Credito31Ipe = Math.Abs(ipeImputado);

                    totalImputado = totalImputado + montoCalculo * -1;

                    libroSacBll.SaldoAcum31ConDerechoDev = libroSacBll.SaldoAcum31ConDerechoDev + acumuladaImputado * -1;
                    libroSacBll.SaldoCredito31Ipe = libroSacBll.SaldoCredito31Ipe + ipeImputado * -1;
                }

                #endregion

                #region 1.2.2 IPE/Sin derecho a devolución

                if (totalImputado > 0)
                {
                    // Worked numbers: total 600, Tope2 80, primary credit 50 and TasaEfectiva 0.25
                    // give (600 + 80 - 50) × 0.25 = 157.5, which rounds half to even to 158,
                    // before the bucket cap.
                    Decimal dmensa1 = Math.Min((Convert.ToDecimal(Math.Round(((Convert.ToDecimal(totalImputado) + TasaCreditoIpeV1.Tope2) - credito31IpeImputadoPrimario) * TasaEfectiva, 0))), libroSacBll.SaldoAcum31SinDerechoDev);
                    Decimal montoCalculoIpe = Math.Min(Math.Min(Convert.ToDecimal(Math.Round(Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacAntiguoIDPC * TasaCreditoIpeV2.FactorSacAntiguoIPE, 0)), libroSacBll.SaldoCredito31Ipe), TasaCreditoIpeV1.Tope2);
                    
                    montoCalculo = 0;
                    if (TasaEfectiva > 0)
                    {
                        if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                        {
                            // Unlike step 1.2.1, this subtracts the book's remaining
                            // SaldoCredito31Ipe balance, already reduced in 1.2.1, instead of this
                            // step's montoCalculoIpe.
                            montoCalculo = Convert.ToInt64(Math.Round(Math.Min(totalImputado, Math.Max(Convert.ToDecimal(dmensa1) / TasaEfectiva - Convert.ToDecimal(libroSacBll.SaldoCredito31Ipe),
                                 Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacAntiguoIDPC)), 0));
                        }

                    }
                    var acumuladaImputado = Convert.ToInt64(Math.Round(dmensa1, 0));
                    var ipeImputado = Convert.ToInt64(Math.Round(montoCalculoIpe, 0));

                    result.Acum31SinDerechoDev = Math.Abs(acumuladaImputado);
                    // Credito31Ipe is nullable: if step 1.2.1 did not set it, this step's credit
                    // becomes the value; otherwise the two are added.
                    result.Credito31Ipe = result.Credito31Ipe == null ? Math.Abs(ipeImputado) : (Math.Abs(ipeImputado) + result.Credito31Ipe.Value);

                    libroSacBll.SaldoAcum31SinDerechoDev = libroSacBll.SaldoAcum31SinDerechoDev + acumuladaImputado * -1;
                    libroSacBll.SaldoCredito31Ipe = libroSacBll.SaldoCredito31Ipe + ipeImputado * -1;
                }

                #endregion

                #endregion
            }

            // Unlike ObtieneCreditos, this returns a partially filled SacDto: the guards decide
            // which fields are set.
            return result;
        }

        /// <summary>
        /// Calcula topes 0%
        /// </summary>
        /// <param name="montoCredito">Monto inicial de creditos</param>
        public void CalculaCreditoIpeTopes(Int64 montoCredito)
        {
            // Calcula primer tope
            Int64 t1 = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCredito) * (1 + TasaCreditoIpeV1.FactorSacAntiguoIDPCIPE) * TasaCreditoIpeV1.TasaSacAntiguoIDPC, 0));
            // The first tope is limited by the combined 31 accumulated balances. Example: amount
            // 1000, FactorSacAntiguoIDPCIPE 0.5 and TasaSacAntiguoIDPC 0.2 give t1 = 300; balances
            // of 200 and 50 give t2 = 250, so Tope1 = 250.
            Int64 t2 = libroSacBll.SaldoAcum31ConDerechoDev + libroSacBll.SaldoAcum31SinDerechoDev;
            TasaCreditoIpeV1.Tope1 = (t1 < t2) ? t1 : t2;

            // Calcula segundo tope
            Int64 t4 = Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCredito) * TasaCreditoIpeV2.FactorSacAntiguoIPE, 0));
            var t5 = (Int64)libroSacBll.SaldoCredito31Ipe;
            Int64 t6 = Convert.ToInt64(Math.Round((Convert.ToDecimal(montoCredito) + TasaCreditoIpeV1.Tope1) * TasaCreditoIpeV2.FactorSacAntiguoIPE, 0));
            // Tope2 is the smallest of t4, t5 and t6. Continuing the example with IPE factor 0.1
            // and SaldoCredito31Ipe 80: t4 = 100, t5 = 80 and t6 = round(1250 × 0.1) = 125, so
            // Tope2 = 80.
            TasaCreditoIpeV1.Tope2 = Math.Min(t4, t5);
            TasaCreditoIpeV1.Tope2 = (TasaCreditoIpeV1.Tope2 < t6) ? TasaCreditoIpeV1.Tope2 : t6;
        }

        /// <summary>
        /// Calculo de creditos
        /// </summary>
        /// <param name="totalImputado">Total creditos a imputar</param>
        /// <returns>Creditos calculados</returns>
        public SacDto CalculoCreditosRegA(Int64 totalImputado)
        {

            #region Sección 2. Extranjero

            //C) Determinar créditos en los campos 50-51-542 y sus factores

            #region Sección 2.1

            SacDto result = new SacDto();
            

            // With a zero or negative amount, every step is skipped and an empty SacDto is
            // returned.
            if (totalImputado > 0)
            {
                #region  2.1.1. IPE código 52 (emisión código 66)
                // Topes come from CalculaCreditoIpeTopes (old-regime factors), yet the code 52
                // steps combine that Tope2 with TasaVigente and the new IDPC factor.
                CalculoCreditoIpe();
                //Calcula topes

                CalculaCreditoIpeTopes(totalImputado);

                Decimal dmensa1, montoCalculoIpe;
                Int64 montoCalculo;
                long acum01SinDerechoDev;

                if (totalImputado > 0)
                {

                    // The grossed-up amount is capped by SaldoAcum01SinDerechoDev. This step
                    // records no IPE credit and leaves SaldoCredito01Ipe unchanged.
                    dmensa1 = Math.Min((Convert.ToDecimal(totalImputado) + TasaCreditoIpeV1.Tope2) * TasaVigente, libroSacBll.SaldoAcum01SinDerechoDev);

                    montoCalculo = 0;
                    if (TasaVigente > 0)
                    {
                        if (TasaCreditoIpeV2.FactorSacNuevoIDPC > 0)
                        {
                            // Subtracts the full SaldoCredito01Ipe balance from the gross base
                            // before comparing it with the IDPC-factor base.
                            montoCalculo = Convert.ToInt64(Math.Round(Math.Min(totalImputado, Math.Max(Convert.ToDecimal(dmensa1) / TasaVigente - libroSacBll.SaldoCredito01Ipe,
                             Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacNuevoIDPC)), 0));
                        }
                    }

                    acum01SinDerechoDev = Convert.ToInt64(Math.Round(dmensa1, 0));
                    result.Acum01SinDerechoDev = acum01SinDerechoDev;

                    // Only the accumulated balance is decremented here; the book's IPE balance is
                    // left as it was.
                    this.libroSacBll.SaldoAcum01SinDerechoDev = this.libroSacBll.SaldoAcum01SinDerechoDev + acum01SinDerechoDev * -1;

                    totalImputado = totalImputado + montoCalculo * -1;
                }


                if (totalImputado > 0)
                {
                    montoCalculo = 0;
                    // The with-refund bucket is grossed up without any tope: only the remaining
                    // amount times TasaVigente is compared with the balance.
                    var dmensa11 = Math.Min((Convert.ToDecimal(totalImputado)) * TasaVigente, libroSacBll.SaldoAcum01ConDerechoDev);
                    if (TasaVigente > 0)
                    {
                        if (TasaCreditoIpeV2.FactorSacNuevoIDPC > 0)
                        {
                            // Example: total 1000, TasaVigente 0.25, balance 100 and IDPC factor
                            // 0.27 give dmensa11 = 100. The bases are 400 and about 370.4, so 400
                            // is absorbed and 600 remains.
                            montoCalculo = Convert.ToInt64(Math.Round(Math.Min(totalImputado, Math.Max(Convert.ToDecimal(dmensa11) / TasaVigente,
                              Convert.ToDecimal(dmensa11) / TasaCreditoIpeV2.FactorSacNuevoIDPC)), 0));
                        }
                    }

                    var dmensa12 = Convert.ToInt64(Math.Round(dmensa11, 0));
                    result.Acum01ConDerechoDev = dmensa12;

                    this.libroSacBll.SaldoAcum01ConDerechoDev = this.libroSacBll.SaldoAcum01ConDerechoDev + dmensa12 * -1;

                    totalImputado = totalImputado + montoCalculo * -1;
                }
                #endregion

                #region  2.1.1. IPE código 59 (emisión: código 89)
                //Calcula topes
                CalculoCreditoIpe();
                // The topes are recalculated after the code 52 steps, so they reflect only the
                // amount still unabsorbed.
                CalculaCreditoIpeTopes(totalImputado);


                if (totalImputado > 0)
                {

                    // From here TasaEfectiva and the Antiguo factors apply to the 31 buckets.
                    dmensa1 = Math.Min((Convert.ToDecimal(totalImputado) + TasaCreditoIpeV1.Tope2) * TasaEfectiva, libroSacBll.SaldoAcum31ConDerechoDev);


                    montoCalculoIpe = 0;
                    if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                    {
                        // The credit is the truncated IDPC quotient times the IPE factor, capped
                        // by Tope2 only, not by SaldoCredito31Ipe. It stays 0 when the factor is
                        // not positive.
                        montoCalculoIpe = TasaCreditoIpeV2.FactorSacAntiguoIDPC == 0 ? 0 : Math.Min((Int64)(Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacAntiguoIDPC) * TasaCreditoIpeV2.FactorSacAntiguoIPE, TasaCreditoIpeV1.Tope2);
                    }


                    montoCalculo = 0;
                    if (TasaEfectiva > 0)
                    {
                        if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                        {
                            montoCalculo = Convert.ToInt64(Math.Round(Math.Min(totalImputado, Math.Max(Convert.ToDecimal(dmensa1) / TasaEfectiva - Convert.ToDecimal(montoCalculoIpe),
                           Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacAntiguoIDPC)), 0));
                        }

                    }


                    var acuImputado = Convert.ToInt64(Math.Round(dmensa1, 0));
                    var ipeImputado = Convert.ToInt64(Math.Round(montoCalculoIpe, 0));

                    this.libroSacBll.SaldoAcum31ConDerechoDev = this.libroSacBll.SaldoAcum31ConDerechoDev + acuImputado * -1;
                    this.libroSacBll.SaldoCredito31Ipe = this.libroSacBll.SaldoCredito31Ipe + ipeImputado * -1;

                    result.Acum31ConDerechoDev = acuImputado;
                    result.Credito31Ipe = ipeImputado;

                    // Only this reduced total reaches the code 59 without-refund step that
                    // follows.
                    totalImputado = totalImputado + montoCalculo * -1;
                }

                if (totalImputado > 0)
                {

                    // The gross-up adds the remaining SaldoCredito31Ipe balance, already reduced
                    // by the previous step, rather than Tope2.
                    dmensa1 = Math.Min((Convert.ToDecimal(totalImputado) + (Decimal)libroSacBll.SaldoCredito31Ipe) * TasaEfectiva, libroSacBll.SaldoAcum31SinDerechoDev);

                    montoCalculoIpe = 0;

                    if (TasaEfectiva > 0)
                    {
                        // The credit is capped by the smaller of SaldoCredito31Ipe and Tope2.
                        montoCalculoIpe = Math.Min(Math.Min((Int64)(Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacAntiguoIDPC) * TasaCreditoIpeV2.FactorSacAntiguoIPE, (decimal)libroSacBll.SaldoCredito31Ipe), TasaCreditoIpeV1.Tope2);
                    }


                    montoCalculo = 0;
                    if (TasaEfectiva > 0)
                    {
                        if (TasaCreditoIpeV2.FactorSacAntiguoIDPC > 0)
                        {
                            // montoCalculo is computed here, but totalImputado is not reduced
                            // afterwards, because this is the last step.
                            montoCalculo = Convert.ToInt64(Math.Round(Math.Min(totalImputado, Math.Max(Convert.ToDecimal(dmensa1) / TasaEfectiva - Convert.ToDecimal(libroSacBll.SaldoCredito31Ipe),
                          Convert.ToDecimal(dmensa1) / TasaCreditoIpeV2.FactorSacAntiguoIDPC)), 0));
                        }
                    }


                    var acuImputado = Convert.ToInt64(Math.Round(dmensa1, 0));
                    var ipeImputado = Convert.ToInt64(Math.Round(montoCalculoIpe, 0));

                    result.Acum31SinDerechoDev = acuImputado;
                    result.Credito31Ipe = result.Credito31Ipe + ipeImputado;

                    this.libroSacBll.SaldoAcum31SinDerechoDev = this.libroSacBll.SaldoAcum31SinDerechoDev + acuImputado * -1;
                    this.libroSacBll.SaldoCredito31Ipe = this.libroSacBll.SaldoCredito31Ipe + ipeImputado * -1;
                }
                #endregion
            }
            #endregion

            #endregion

            // Fields of steps that did not run stay at their SacDto defaults.
            return result;
        }

        /// <summary>
        /// Explicit interface implementation: it is reachable only through an IDisposable reference
        /// or a using block, and it suppresses finalization after the managed cleanup.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the inherited data-access objects when called with disposing true. The disposed
        /// flag turns repeat calls into no-ops.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                // Each object is disposed only when it was created, so unused data objects are
                // skipped.
                if (rliData != null) rliData.Dispose();
                if (retirosData != null) retirosData.Dispose();
                if (dividendoData != null) dividendoData.Dispose();
                if (percepcionData != null) percepcionData.Dispose();
                if (saldosInicialesData != null) saldosInicialesData.Dispose();
                if (ddanData != null) ddanData.Dispose();
                if (creditoTerminoGiroData != null) creditoTerminoGiroData.Dispose();
                if (retirosExcesoData != null) retirosExcesoData.Dispose();
                if (gastosProvisionadosData != null) gastosProvisionadosData.Dispose();
                if (ejecucionBienesData != null) ejecucionBienesData.Dispose();
            }

            disposed = true;
        }

        /// <summary>
        /// Set once by Dispose(bool) and never reset, so disposal runs at most once per instance.
        /// </summary>
        private bool disposed = false;
    }
}
