/*
 * Draws a positive withdrawal amount down against a fixed sequence of register balances, and
 * derives the SAC rates, factors and caps used for IPE credits. DistribuirNormalesRetirosExceso
 * uses up the amount one balance at a time. It posts each slice as a negative entry both in the
 * register that owns the balance (Rai, Ddan or one of the Rex register's balances) and in the
 * control register. Any amount it cannot place is added to saldoRetExcesoNoImp. CalculoCreditoIpe
 * fills the Antiguo rate and factor fields of TasaCreditoIpeV1 and TasaCreditoIpeV2 from
 * TasaEfectiva, and the two CalculaCreditoIpeTopes methods cap a credit amount with those factors
 * and the SAC balances, both writing the same Tope1 and Tope2 fields.
 */
#region

using System;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

#endregion

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class MotorCalculoBaseBll : IDisposable
    {
        #region Métodos

        /// <summary>
        /// Spreads totalRetDivImpNormal over ten balances in a fixed order: libroRaiBll,
        /// libroDdanBll, then the Rex balances RentasRap, OtrasRentas, RegBRentasExcesoDistrD,
        /// RtaIsFut, RegBRentasG31121983, RenCapPopu, RentasExentas and INR. Each step takes the
        /// smaller of the amount still to place and that balance, so an earlier balance is used up
        /// before a later one is touched. Example: 150 with Rai 100 and Ddan 80 takes 100 from Rai
        /// and 50 from Ddan, and every later step is skipped.
        /// </summary>
        public void DistribuirNormalesRetirosExceso(Int64 totalRetDivImpNormal, string secOrden)
        {
            // Holds the slice for the current step; every value assigned to it after this line is
            // negative, because it is the amount posted to the registers.
            Int64 montoADistribuir = 0;
            long valorResultante = 0;

            // valorResultante is the amount still to place. Each step adds its negative slice, so
            // it falls toward zero but never below it.
            valorResultante = totalRetDivImpNormal;
            string orden = secOrden;

            // A zero or negative total posts nothing and leaves saldoRetExcesoNoImp unchanged.
            if (valorResultante > 0)
            {
                #region Registro control rentas empresariales

                #region Si hay Saldo en Rai y monto a rebajar es superior o igual al saldo del Rai

                // Once Saldo is positive, the if/else-if pair covers both cases: remaining >=
                // Saldo takes the whole balance, and remaining < Saldo takes only what remains. A
                // Saldo of zero or less skips both branches. The same pattern repeats for every
                // later balance.
                if ((valorResultante > 0) && (this.libroRaiBll.Saldo > 0) && (!(valorResultante < this.libroRaiBll.Saldo)))
                {
                    // The whole balance is consumed. Example: remaining 150 and Saldo 100 give
                    // -100, which leaves 50.
                    montoADistribuir = this.libroRaiBll.Saldo * -1;
                    // The Rai register and the control register get the same negative amount under
                    // the same orden, so each touched balance has a matching control entry.
                    this.libroRaiBll.AgregarValor(orden, montoADistribuir, false);
                    // TotalMontoImputado grows by the positive size of the slice.
                    this.libroRaiBll.TotalMontoImputado += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(orden, montoADistribuir, false);
                    // Without this reduction, the Ddan step below would draw the full original
                    // amount again.
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Rai y monto a rebajar es menor al saldo del rai

                else if ((valorResultante > 0) && (this.libroRaiBll.Saldo > 0) && (valorResultante < this.libroRaiBll.Saldo))
                {
                    // Only the remaining amount is taken. Example: remaining 50 with Saldo 80
                    // gives -50, which leaves 0 and makes every later condition false.
                    montoADistribuir = valorResultante * -1;
                    this.libroRaiBll.AgregarValor(orden, montoADistribuir, false);
                    this.libroRaiBll.TotalMontoImputado += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Ddan y monto a rebajar es superior o igual al saldo del DDAN

                // Ddan is drawn only for what Rai could not cover. It is the last balance posted
                // through its own register's AgregarValor before the Rex balances.
                if ((valorResultante > 0) && (this.libroDdanBll.Saldo > 0) && (!(valorResultante < this.libroDdanBll.Saldo)))
                {
                    // Example: remaining 50 with Ddan Saldo 30 gives -30, and 20 moves on to the
                    // Rex balances.
                    montoADistribuir = this.libroDdanBll.Saldo * -1;
                    this.libroDdanBll.AgregarValor(orden, montoADistribuir, false);
                    this.libroDdanBll.TotalMontoImputado += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Ddan y monto a rebajar es menor al saldo del DDAN

                else if ((valorResultante > 0) && (this.libroDdanBll.Saldo > 0) &&
                         (valorResultante < this.libroDdanBll.Saldo))
                {
                    montoADistribuir = valorResultante * -1;
                    this.libroDdanBll.AgregarValor(orden, montoADistribuir, false);
                    this.libroDdanBll.TotalMontoImputado += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #endregion

                #region Registro x estado de resultado.

                #region Si hay Saldo en RtaPrimerasCat y monto a rebajar es superior o igual al saldo del Rpc

                // From here on, each balance is a separate Saldo property on libroRexBll with its
                // own TotalMontoImputado counterpart. Each posting goes through a RexDto that
                // carries the slice in the matching field only.
                if ((valorResultante > 0) && (this.libroRexBll.SaldoRentasRap > 0)
                    && (!(valorResultante < this.libroRexBll.SaldoRentasRap)))
                {
                    montoADistribuir = this.libroRexBll.SaldoRentasRap * -1;
                    // Only RentasRap and Orden are set, so the row passed to AgregarValorRex
                    // carries the slice in this column alone; every other field keeps its default.
                    var item = new RexDto();
                    item.RentasRap = montoADistribuir;
                    item.Orden = orden;

                    // The control register gets the same negative amount right after, so it stays
                    // in step with the Rex entry.
                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    // The counter receives the positive size of the slice, the reverse sign of
                    // what was posted.
                    this.libroRexBll.TotalMontoImputadoRentasRap += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Rpc y monto a rebajar es menor al saldo del Rpc

                else if ((valorResultante > 0) && (this.libroRexBll.SaldoRentasRap > 0)
                         && (valorResultante < this.libroRexBll.SaldoRentasRap))
                {
                    // Example: remaining 40 with SaldoRentasRap 60 posts -40 in RentasRap and ends
                    // the distribution for all later balances.
                    montoADistribuir = valorResultante * -1;
                    var item = new RexDto();
                    item.RentasRap = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoRentasRap += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Orpc y monto a rebajar es superior o igual al saldo del ORpc

                // OtrasRentas is drawn only after RentasRap is used up or had no positive balance.
                if ((valorResultante > 0) && (this.libroRexBll.SaldoOtrasRentas > 0)
                    && (!(valorResultante < this.libroRexBll.SaldoOtrasRentas)))
                {
                    montoADistribuir = this.libroRexBll.SaldoOtrasRentas * -1;
                    var item = new RexDto();
                    item.OtrasRentas = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoOtrasRentas += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Orpc y monto a rebajar es menor al saldo del ORpc

                else if ((valorResultante > 0) && (this.libroRexBll.SaldoOtrasRentas > 0) &&
                         (valorResultante < this.libroRexBll.SaldoOtrasRentas))
                {
                    // The slice goes in the OtrasRentas field, and TotalMontoImputadoOtrasRentas
                    // takes its positive size.
                    montoADistribuir = valorResultante * -1;
                    var item = new RexDto();
                    item.OtrasRentas = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoOtrasRentas += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Rint1 y monto a rebajar es superior o igual al saldo del Rint1

                // Third Rex balance: it is reached only with an amount left after Rai, Ddan,
                // RentasRap and OtrasRentas.
                if ((valorResultante > 0) && (this.libroRexBll.SaldoRegBRentasExcesoDistrD > 0) &&
                    (!(valorResultante < this.libroRexBll.SaldoRegBRentasExcesoDistrD)))
                {
                    montoADistribuir = this.libroRexBll.SaldoRegBRentasExcesoDistrD * -1;
                    var item = new RexDto();
                    item.RegBRentasExcesoDistrD = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Rint1 y monto a rebajar es menor al saldo del Rint1

                else if ((valorResultante > 0) && (this.libroRexBll.SaldoRegBRentasExcesoDistrD > 0) &&
                         (valorResultante < this.libroRexBll.SaldoRegBRentasExcesoDistrD))
                {
                    // Example: remaining 25 with SaldoRegBRentasExcesoDistrD 100 posts -25, and
                    // the loop of checks below finds nothing left.
                    montoADistribuir = valorResultante * -1;
                    var item = new RexDto();
                    item.RegBRentasExcesoDistrD = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Risf y monto a rebajar es superior o igual al saldo del Risf

                // RtaIsFut comes next and follows the same take-the-smaller rule.
                if ((valorResultante > 0) && (this.libroRexBll.SaldoRtaIsFut > 0) &&
                    (!(valorResultante < this.libroRexBll.SaldoRtaIsFut)))
                {
                    montoADistribuir = this.libroRexBll.SaldoRtaIsFut * -1;
                    var item = new RexDto();
                    item.RtaIsFut = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoRtaIsFut += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Risf y monto a rebajar es menor al saldo del Risf

                else if ((valorResultante > 0) && (this.libroRexBll.SaldoRtaIsFut > 0) &&
                         (valorResultante < this.libroRexBll.SaldoRtaIsFut))
                {
                    montoADistribuir = valorResultante * -1;
                    var item = new RexDto();
                    item.RtaIsFut = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoRtaIsFut += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en RegB1 y monto a rebajar es superior o igual al saldo del RegB1

                // The RegBRentasG31121983 balance is the fifth Rex balance in the order.
                if ((valorResultante > 0) && (this.libroRexBll.SaldoRegBRentasG31121983 > 0) &&
                    (!(valorResultante < this.libroRexBll.SaldoRegBRentasG31121983)))
                {
                    montoADistribuir = this.libroRexBll.SaldoRegBRentasG31121983 * -1;
                    var item = new RexDto();
                    item.RegBRentasG31121983 = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoRegBRentasG31121983 += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en RegB1 y monto a rebajar es menor al saldo del RegB1

                else if ((valorResultante > 0) && (this.libroRexBll.SaldoRegBRentasG31121983 > 0) &&
                         (valorResultante < this.libroRexBll.SaldoRegBRentasG31121983))
                {
                    montoADistribuir = valorResultante * -1;
                    var item = new RexDto();
                    item.RegBRentasG31121983 = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoRegBRentasG31121983 += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Rcapitales y monto a rebajar es superior o igual al saldo del Rcapitales

                // RenCapPopu is drawn only from what every balance above left over.
                if ((valorResultante > 0) && (this.libroRexBll.SaldoRenCapPopu > 0) &&
                    (!(valorResultante < this.libroRexBll.SaldoRenCapPopu)))
                {
                    montoADistribuir = this.libroRexBll.SaldoRenCapPopu * -1;
                    var item = new RexDto();
                    item.RenCapPopu = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoRenCapPopu += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Rcapitales y monto a rebajar es menor al saldo del Rcapitales

                else if ((valorResultante > 0) && (this.libroRexBll.SaldoRenCapPopu > 0) &&
                         (valorResultante < this.libroRexBll.SaldoRenCapPopu))
                {
                    montoADistribuir = valorResultante * -1;
                    var item = new RexDto();
                    item.RenCapPopu = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoRenCapPopu += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Rex y monto a rebajar es superior o igual al saldo del Rex

                // RentasExentas is the ninth of the ten balances; only INR follows it.
                if ((valorResultante > 0) && (this.libroRexBll.SaldoRentasExentas > 0) &&
                    (!(valorResultante < this.libroRexBll.SaldoRentasExentas)))
                {
                    montoADistribuir = this.libroRexBll.SaldoRentasExentas * -1;
                    var item = new RexDto();
                    item.Orden = orden;
                    item.RentasExentas = montoADistribuir;

                    this.libroRexBll.AgregarValorRex(orden, item, false);
                    this.libroRexBll.TotalMontoImputadoRentasExentas += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Rex y monto a rebajar es menor al saldo del Rex

                else if ((valorResultante > 0) && (this.libroRexBll.SaldoRentasExentas > 0) &&
                         (valorResultante < this.libroRexBll.SaldoRentasExentas))
                {
                    montoADistribuir = valorResultante * -1;
                    var item = new RexDto();
                    item.Orden = orden;
                    item.RentasExentas = montoADistribuir;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoRentasExentas += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Rint y monto a rebajar es superior o igual al saldo del Rint

                // INR is the last balance, so whatever it cannot absorb is what reaches
                // saldoRetExcesoNoImp.
                if ((valorResultante > 0) && (this.libroRexBll.SaldoINR > 0) &&
                    (!(valorResultante < this.libroRexBll.SaldoINR)))
                {
                    montoADistribuir = this.libroRexBll.SaldoINR * -1;
                    var item = new RexDto();
                    item.INR = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoINR += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #region Si hay Saldo en Rint y monto a rebajar es menor al saldo del Rint

                else if ((valorResultante > 0) && (this.libroRexBll.SaldoINR > 0) &&
                         (valorResultante < this.libroRexBll.SaldoINR))
                {
                    montoADistribuir = valorResultante * -1;
                    var item = new RexDto();
                    item.INR = montoADistribuir;
                    item.Orden = orden;

                    this.libroRexBll.AgregarValorRex(item.Orden, item, false);
                    this.libroRexBll.TotalMontoImputadoINR += (montoADistribuir * -1);
                    this.libroControlBll.AgregarValor(item.Orden, montoADistribuir, false);
                    valorResultante += montoADistribuir;
                }

                #endregion

                #endregion

                // The leftover is added to the field rather than assigned, so repeated calls
                // accumulate. Example: 300 with Rai 100, Ddan 80 and all Rex balances zero adds
                // 120.
                if (valorResultante > 0)
                    saldoRetExcesoNoImp+= valorResultante;
            }
        }

        #endregion

        #region Calculo de Creditos IPE

        /// <summary>
        /// Calcula tasa de Factor SAC Antiguo IDPC y Factor SAC Antiguo IPE
        /// </summary>
        public void CalculoCreditoIpe()
        {
            #region Tasa Efectiva

            // The effective rate is copied in as the old IDPC factor, and every later step builds
            // on it, so TasaEfectiva must hold its value before this method runs.
            TasaCreditoIpeV1.FactorSacAntiguoIDPC = TasaEfectiva;

            #endregion

            #region Calculo Factor SAC Antiguo IDPC

            Decimal tasaSacIdpc;
            tasaSacIdpc = default(decimal);

            // Turns the factor back into a rate with f/(1+f), rounded to six places by Math.Round,
            // which sends midpoints to the even digit. Example: factor 0.25 gives 0.25/1.25 = 0.2.
            tasaSacIdpc = Math.Round(
                Convert.ToDecimal(TasaCreditoIpeV1.FactorSacAntiguoIDPC/(1 + TasaCreditoIpeV1.FactorSacAntiguoIDPC)), 6);

            TasaCreditoIpeV1.TasaSacAntiguoIDPC = tasaSacIdpc;

            #endregion

            #region Calculo Factor SAC Antiguo IDPC+IPE

            Decimal sumaSacIdpcIpe;
            sumaSacIdpcIpe = default(decimal);

            // Adds the IDPC rate just computed to TasaSacAntiguoIPE, which this method reads but
            // never assigns, so that value has to be set on TasaCreditoIpeV1 beforehand. Example:
            // 0.2 + 0.1 = 0.3.
            sumaSacIdpcIpe = Convert.ToDecimal(TasaCreditoIpeV1.TasaSacAntiguoIDPC + TasaCreditoIpeV1.TasaSacAntiguoIPE);

            TasaCreditoIpeV1.TasaSacAntiguoIDPCIPE = sumaSacIdpcIpe;

            Decimal valorSacIdpcIpe;
            valorSacIdpcIpe = default(decimal);

            // Turns the combined rate into a factor with t/(1-t) and passes it to
            // Funciones.Truncate with 6, unlike the Math.Round calls around it. Example: 0.3/0.7
            // is about 0.4285714 before that call.
            valorSacIdpcIpe = Funciones.Truncate(
                TasaCreditoIpeV1.TasaSacAntiguoIDPCIPE/(1 - TasaCreditoIpeV1.TasaSacAntiguoIDPCIPE), 6);

            TasaCreditoIpeV1.FactorSacAntiguoIDPCIPE = valorSacIdpcIpe;

            #endregion

            #region Calculo Factor SAC Antiguo IPE

            // Needs FactorSacAntiguoIDPCIPE from the step above, so the two steps must stay in
            // this order. The product is not rounded. Example: (1 + 0.428571) × 0.1 = 0.1428571.
            TasaCreditoIpeV2.FactorSacAntiguoIPE = (1 + TasaCreditoIpeV1.FactorSacAntiguoIDPCIPE)* TasaCreditoIpeV1.TasaSacAntiguoIPE;

            Decimal tasaSac;
            tasaSac = default(decimal);

            // Divides the IDPC rate by what is left after both rates. Example: 0.2/(1 - 0.2 - 0.1)
            // = 0.2857142..., rounded to 0.285714. The result goes to TasaCreditoIpeV2, while
            // FactorSacAntiguoIDPC on TasaCreditoIpeV1 still holds the effective rate.
            tasaSac = Math.Round(
                Convert.ToDecimal(TasaCreditoIpeV1.TasaSacAntiguoIDPC/(1 - TasaCreditoIpeV1.TasaSacAntiguoIDPC - TasaCreditoIpeV1.TasaSacAntiguoIPE)), 6);

            TasaCreditoIpeV2.FactorSacAntiguoIDPC = tasaSac;

            #endregion
        }

        /// <summary>
        /// Calcula máximos de créditos IPE con primeras utilidades afectas
        /// </summary>
        /// <param name="montoCredito">Monto de Crédito</param>
        public void CalculaCreditoIpeTopes01(long montoCredito)
        {
            #region Calculo Tope 1

            // First bound for Tope1: the credit amount scaled by (1 + FactorSacNuevoIDPCIPE),
            // times TasaSacNuevoIDPC, rounded to whole units with midpoints to even.
            // CalculoCreditoIpe does not set these Nuevo fields; it fills only the Antiguo ones.
            // Example: 1000 × 1.5 × 0.2 = 300.
            var tope1Valor1 =
                Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCredito) *(1 + TasaCreditoIpeV1.FactorSacNuevoIDPCIPE) *TasaCreditoIpeV1.TasaSacNuevoIDPC, 0));

            // Second bound: the sum of six SAC balances, each counted as zero if negative, so a
            // deficit in one balance cannot shrink the others. Example: 200, -50 and 80, with the
            // rest zero, give 280.
            var tope1Valor2 = (libroSacBll.SaldoAcum01NoRestSinDerechoDev < 0
                                    ? 0
                                    : libroSacBll.SaldoAcum01NoRestSinDerechoDev)

                              + (libroSacBll.SaldoAcum01NoRestConDerechoDev < 0
                                    ? 0
                                    : libroSacBll.SaldoAcum01NoRestConDerechoDev)

                              + (libroSacBll.SaldoRegBNoRes2020SinDev < 0
                                    ? 0
                                    : libroSacBll.SaldoRegBNoRes2020SinDev)

                              + (libroSacBll.SaldoRegBNoRes2020ConDev < 0
                                    ? 0
                                    : libroSacBll.SaldoRegBNoRes2020ConDev)

                              + (libroSacBll.SaldoAcum01RestSinDerechoDev < 0
                                    ? 0
                                    : libroSacBll.SaldoAcum01RestSinDerechoDev)

                              + (libroSacBll.SaldoAcum01RestConDerechoDev < 0
                                    ? 0
                                    : libroSacBll.SaldoAcum01RestConDerechoDev);

            // Tope1 is the smaller bound. With the numbers above, min(300, 280) = 280.
            TasaCreditoIpeV1.Tope1 = tope1Valor1 < tope1Valor2 ? tope1Valor1 : tope1Valor2;

            #endregion

            #region Calculo Tope 2

            // The credit amount times FactorSacNuevoIPE, rounded to whole units with midpoints to
            // even, so 12.5 becomes 12.
            var tope2Valor1 =
                Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCredito) * TasaCreditoIpeV2.FactorSacNuevoIPE, 0));

            // Used as is, with no zero floor unlike the Tope1 balances, so a negative
            // SaldoCredito01Ipe makes Tope2 negative.
            long tope2Valor2 = libroSacBll.SaldoCredito01Ipe;

            // Reads the Tope1 just assigned, so the Tope1 block must run first. Example: (1000 +
            // 280) × 0.1 = 128.
            var tope2Valor3 =
                Convert.ToInt64(
                    Math.Round((Convert.ToDecimal(montoCredito) + TasaCreditoIpeV1.Tope1) * TasaCreditoIpeV2.FactorSacNuevoIPE, 0));

            // Tope2 ends as the smallest of the three bounds. With 100, a balance of 90 and 128,
            // it is 90.
            TasaCreditoIpeV1.Tope2 = Math.Min(tope2Valor1, tope2Valor2);
            TasaCreditoIpeV1.Tope2 = TasaCreditoIpeV1.Tope2 < tope2Valor3 ? TasaCreditoIpeV1.Tope2 : tope2Valor3;

            #endregion
        }

        /// <summary>
        /// Calcula máximos de créditos IPE con primeras utilidades exentas
        /// </summary>
        /// <param name="montoCredito">Monto de Crédito</param>
        public void CalculaCreditoIpeTopes31(long montoCredito)
        {
            #region Calculo Tope 1

            // Same shape as the 01 variant, but built from the Antiguo factors that
            // CalculoCreditoIpe fills, so that method has to run first for these to hold current
            // values.
            var tope1Valor1 =
                Convert.ToInt64(
                    Math.Round(Convert.ToDecimal(montoCredito) *(1 + TasaCreditoIpeV1.FactorSacAntiguoIDPCIPE) *TasaCreditoIpeV1.TasaSacAntiguoIDPC, 0));

            // Only two balances, and neither is floored at zero, so a negative sum makes Tope1
            // negative. Example: 500 + (-700) = -200.
            long tope1Valor2 = libroSacBll.SaldoAcum31ConDerechoDev + libroSacBll.SaldoAcum31SinDerechoDev;

            // Writes the same TasaCreditoIpeV1.Tope1 as CalculaCreditoIpeTopes01, so whichever
            // method runs last decides the value.
            TasaCreditoIpeV1.Tope1 = tope1Valor1 < tope1Valor2 ? tope1Valor1 : tope1Valor2;

            #endregion

            #region Calculo Tope 2

            // Uses TasaCreditoIpeV2.FactorSacAntiguoIPE, the unrounded product from
            // CalculoCreditoIpe.
            var tope2Valor1 =
                Convert.ToInt64(Math.Round(Convert.ToDecimal(montoCredito) * TasaCreditoIpeV2.FactorSacAntiguoIPE, 0));

            // Like its 01 counterpart, this balance is taken without a zero floor.
            long tope2Valor2 = libroSacBll.SaldoCredito31Ipe;

            // When Tope1 is negative and FactorSacAntiguoIPE is positive, this bound falls below
            // tope2Valor1 and decides Tope2.
            var tope2Valor3 =
                Convert.ToInt64(
                    Math.Round(
                        (Convert.ToDecimal(montoCredito) + TasaCreditoIpeV1.Tope1) * TasaCreditoIpeV2.FactorSacAntiguoIPE, 0));

            // As in the 01 variant, Tope2 becomes the smallest of the three bounds and overwrites
            // any earlier value.
            TasaCreditoIpeV1.Tope2 = Math.Min(tope2Valor1, tope2Valor2);
            TasaCreditoIpeV1.Tope2 = TasaCreditoIpeV1.Tope2 < tope2Valor3 ? TasaCreditoIpeV1.Tope2 : tope2Valor3;

            #endregion
        }

        #endregion
    }
}
