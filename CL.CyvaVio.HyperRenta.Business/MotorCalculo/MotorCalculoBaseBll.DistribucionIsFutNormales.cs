/*
 * Applies a withdrawal or dividend amount against a fixed sequence of positive balances held by
 * libroRexBll, libroRaiBll and libroDdanBll, with one method for the IsFut amount and one for the
 * normal taxed amount. Each step takes either the whole balance or whatever remains, whichever is
 * smaller. It posts that take as a negative entry in the owning book and mirrors it in
 * libroControlBll. It also adds the positive amount to that column's TotalMontoImputado counter.
 * Any part left after the last step, or the whole amount on an initial-balance call, builds up in
 * saldoRetDivIsFutNoImp or saldoRetDivImpNormalNoImp. DistribuirNormales reads the IsFut
 * remainder, so DistribuirIsFut has to run first for that leftover to flow into the normal
 * cascade.
 */
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using System;
using CL.CyvaVio.HyperRenta.CrossCutting;
namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class MotorCalculoBaseBll : IDisposable
    {
        #region DISTRIBUCION DE DIVIDENDOS, RETIROS Y REMESAS AÑO 2003

        /// <summary>
        ///  Rebaja todo lo que es correspondiente a IsFut
        /// </summary>
        public void DistribuirIsFut(Int64 totalRetDivIsFut, int? correlativo, DateTime? fechaCorte, Boolean SaldoInicial)
        {
            // Working remainder of the amount still to impute. Every step below reduces it by
            // exactly what it posts, so after any step it equals the input minus everything
            // already charged, and it never goes below zero.
            Int64 montoDisponible2003 = 0;
            montoDisponible2003 = totalRetDivIsFut;

            SecuenciaDto item;

            // The order key labels every posting in all books for this call. It and the posting
            // date are chosen once here, so every step in the cascade shares the same key and
            // date.
            String ordenTraspasoREX = String.Empty;
            DateTime? fecha = null;

            // On an initial-balance call nothing is posted to any book. A positive amount only
            // accumulates in saldoRetDivIsFutNoImp, and zero or negative amounts are ignored.
            if (SaldoInicial)
            {
                ordenTraspasoREX = "B_5.1.1.1";

                fecha = FechaFinalBase;
                // This accumulates rather than assigns, so repeated initial-balance calls add up.
                // For example, calls with 400 and then 250 leave the field 650 higher.
                if (montoDisponible2003 > 0)
                    saldoRetDivIsFutNoImp += montoDisponible2003;
            }
            else
            {
                // A correlativo marks a distribution within the year. Its postings get their own
                // numbered order key and use the caller's cut-off date instead of FechaFinalBase.
                if (correlativo != null)
                {
                    ordenTraspasoREX = "B_2.2.1." + correlativo;
                    // The sequence row with its description is added before the amount is checked.
                    // A call with a correlativo and a zero or negative amount therefore still adds
                    // a row to listSecuenciaDto, with no postings under it. DistribuirNormales
                    // adds no such row, so only this method registers the order key in the
                    // sequence list.
                    item = new SecuenciaDto { Orden = ordenTraspasoREX, Glosa = "- Retiros, remesas o distribuciones del ejercicio" };
                    listSecuenciaDto.Add(item);
                    fecha = fechaCorte;
                }
                else
                {
                    // Without a correlativo, postings go under the year-end key and
                    // FechaFinalBase, the same key and date an initial-balance call would use.
                    ordenTraspasoREX = "B_5.1.1.1";
                    fecha = FechaFinalBase;
                }

                // Zero or negative input skips the whole cascade and touches no saldo field. In
                // the steps below, each test of the remainder above zero makes every later step do
                // nothing once the amount is used up.
                if (montoDisponible2003 > 0)
                {
                    Int64 montoTemporal = 0;

                    #region NUEVO CONVERSION FX  2014
                    // Each step has the same two-branch shape. The first branch runs when the
                    // remainder covers the whole column balance, including an exact match. The
                    // else branch runs when the balance is larger. Both need a positive balance,
                    // so zero or negative columns are passed over. Example: remainder 1000 and
                    // SaldoRtaIsFut 300 take this branch, posting -300 and leaving 700.
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoRtaIsFut > 0 && montoDisponible2003 >= libroRexBll.SaldoRtaIsFut)
                    {
                        // The full balance is charged, negated so the REX entry reduces the
                        // column. The same negative value goes to the control book, and its
                        // positive form goes to the imputed-total counter.
                        montoTemporal = libroRexBll.SaldoRtaIsFut * -1;
                        RexDto objrexTemp = new RexDto { Orden = ordenTraspasoREX, RtaIsFut = montoTemporal, Fecha = fecha };

                        // A single RexDto carries only the column being reduced plus the order key
                        // and date, so one posting affects one REX column. The control book gets
                        // the same negative amount under the same key and date, so both books
                        // record identical movements for each step.
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRtaIsFut += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        // Adding the negative amount lowers the remainder. In the example, 1000 +
                        // (-300) leaves 700 for the next column.
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoRtaIsFut > 0 && montoDisponible2003 < libroRexBll.SaldoRtaIsFut)
                    {
                        // The remainder is smaller than the balance, so all of it is charged to
                        // this column. Example: remainder 200 against SaldoRtaIsFut 300 posts -200
                        // and leaves that column only partly imputed.
                        montoTemporal = montoDisponible2003 * -1;
                        RexDto objrexTemp = new RexDto { Orden = ordenTraspasoREX, RtaIsFut = montoTemporal, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRtaIsFut += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        // The remainder is now exactly zero. Every later step fails its
                        // greater-than-zero check, and nothing is added to the leftover saldo.
                        montoDisponible2003 += montoTemporal;
                    }


                    //Debemos rebajar el Saldo=Renta 31-12-83 REX columna U

                    if (montoDisponible2003 > 0 && libroRexBll.SaldoRegBRentasG31121983 > 0 && montoDisponible2003 >= libroRexBll.SaldoRegBRentasG31121983)
                    {
                        // Second column in the IsFut order. With the earlier example, a remainder
                        // of 700 against a balance of 1000 falls into the else branch and posts
                        // -700, ending the cascade.
                        montoTemporal = libroRexBll.SaldoRegBRentasG31121983 * -1;

                        // Setting properties one by one yields the same DTO as the initializer
                        // form used in the other steps: one column value, the order key and the
                        // date.
                        RexDto objrexTemp = new RexDto();
                        objrexTemp.RegBRentasG31121983 = montoTemporal;
                        objrexTemp.Orden = ordenTraspasoREX;
                        objrexTemp.Fecha = fecha;

                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRegBRentasG31121983 += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoRegBRentasG31121983 > 0 && montoDisponible2003 < libroRexBll.SaldoRegBRentasG31121983)
                    {

                        // Partial take: the whole remaining amount is charged to this column, and
                        // the remainder ends at zero.
                        montoTemporal = montoDisponible2003 * -1;

                        RexDto objrexTemp = new RexDto { RegBRentasG31121983 = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRegBRentasG31121983 += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }


                    //Debemos rebajar el Exceso Distrib REX columna R
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoRegBRentasExcesoDistrD > 0 && montoDisponible2003 >= libroRexBll.SaldoRegBRentasExcesoDistrD)
                    {
                        // Third column in the IsFut order. It only sees what the first two columns
                        // did not absorb.
                        montoTemporal = libroRexBll.SaldoRegBRentasExcesoDistrD * -1;

                        RexDto objrexTemp = new RexDto();
                        objrexTemp.RegBRentasExcesoDistrD = montoTemporal;
                        objrexTemp.Orden = ordenTraspasoREX;
                        objrexTemp.Fecha = fecha;

                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoRegBRentasExcesoDistrD > 0 && montoDisponible2003 < libroRexBll.SaldoRegBRentasExcesoDistrD)
                    {
                        // The remainder is smaller than this balance, so it is fully consumed
                        // here. The column keeps the difference as an unimputed balance.
                        montoTemporal = montoDisponible2003 * -1;

                        RexDto objrexTemp = new RexDto { RegBRentasExcesoDistrD = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    //Debemos rebajar el saldo de la columna M - Art. 13 N°2 de la Ley de Impto. a la Renta
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoRentasRap > 0 && montoDisponible2003 >= libroRexBll.SaldoRentasRap)
                    {
                        // Fourth column in the IsFut order. In DistribuirNormales this same column
                        // is charged first, so the two methods drain the columns in different
                        // priorities.
                        montoTemporal = libroRexBll.SaldoRentasRap * -1;

                        RexDto objrexTemp = new RexDto { RentasRap = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRentasRap += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoRentasRap > 0 && montoDisponible2003 < libroRexBll.SaldoRentasRap)
                    {
                        // Partial take from this column, leaving the remainder at zero.
                        montoTemporal = montoDisponible2003 * -1;

                        RexDto objrexTemp = new RexDto { RentasRap = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRentasRap += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }

                    //Debemos rebajar el registro de credito de Rai
                    if (montoDisponible2003 > 0 && libroRaiBll.Saldo > 0 && montoDisponible2003 >= libroRaiBll.Saldo)
                    {
                        // The Rai credit register is a separate book with its own AgregarValor,
                        // called with the order key directly instead of a RexDto. The control book
                        // still receives the same negative amount, key and date.
                        montoTemporal = libroRaiBll.Saldo * -1;
                        libroRaiBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        libroRaiBll.TotalMontoImputado += (montoTemporal * -1);
                        libroControlBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRaiBll.Saldo > 0 && montoDisponible2003 < libroRaiBll.Saldo)
                    {
                        montoTemporal = montoDisponible2003 * -1;

                        // Partial take against the Rai book. Its TotalMontoImputado grows by the
                        // amount that was still available.
                        libroRaiBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        libroRaiBll.TotalMontoImputado += (montoTemporal * -1);
                        libroControlBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }

                    //Debemos rebajar el registro de credito de Ddan
                    if (montoDisponible2003 > 0 && libroDdanBll.Saldo > 0 && montoDisponible2003 >= libroDdanBll.Saldo)
                    {
                        // The Ddan credit register follows the same pattern as the Rai book,
                        // charged only with what remains after Rai.
                        montoTemporal = libroDdanBll.Saldo * -1;
                        libroDdanBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        libroDdanBll.TotalMontoImputado += (montoTemporal * -1);
                        libroControlBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroDdanBll.Saldo > 0 && montoDisponible2003 < libroDdanBll.Saldo)
                    {
                        montoTemporal = montoDisponible2003 * -1;

                        // Partial take against the Ddan book, leaving the remainder at zero.
                        libroDdanBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        libroDdanBll.TotalMontoImputado += (montoTemporal * -1);
                        libroControlBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }

                    //Debemos rebajar fx Otras Rentas
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoOtrasRentas > 0 && montoDisponible2003 >= libroRexBll.SaldoOtrasRentas)
                    {
                        // Charges the remainder against SaldoOtrasRentas, back in the REX book.
                        // This is the seventh column in the IsFut order.
                        montoTemporal = libroRexBll.SaldoOtrasRentas * -1;

                        RexDto objrexTemp = new RexDto { OtrasRentas = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoOtrasRentas += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoOtrasRentas > 0 && montoDisponible2003 < libroRexBll.SaldoOtrasRentas)
                    {
                        montoTemporal = montoDisponible2003 * -1;

                        // Partial take from OtrasRentas; the remainder ends at zero.
                        RexDto objrexTemp = new RexDto { OtrasRentas = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoOtrasRentas += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }

                    //Debemos rebajar el Renta Capital Populorum REX columna W
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoRenCapPopu > 0 && montoDisponible2003 >= libroRexBll.SaldoRenCapPopu)
                    {
                        // RenCapPopu is charged only after every column above has been used up or
                        // skipped.
                        montoTemporal = libroRexBll.SaldoRenCapPopu * -1;

                        RexDto objrexTemp = new RexDto();
                        objrexTemp.RenCapPopu = montoTemporal;
                        objrexTemp.Orden = ordenTraspasoREX;
                        objrexTemp.Fecha = fecha;

                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRenCapPopu += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoRenCapPopu > 0 && montoDisponible2003 < libroRexBll.SaldoRenCapPopu)
                    {
                        montoTemporal = montoDisponible2003 * -1;

                        // Partial take from RenCapPopu; the remainder ends at zero.
                        RexDto objrexTemp = new RexDto { RenCapPopu = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRenCapPopu += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }



                    if (montoDisponible2003 > 0 && libroRexBll.SaldoRentasExentas > 0 && montoDisponible2003 >= libroRexBll.SaldoRentasExentas)
                    {
                        // RentasExentas is the second-to-last column in both methods' orders.
                        montoTemporal = libroRexBll.SaldoRentasExentas * -1;

                        RexDto objrexTemp = new RexDto();
                        objrexTemp.Orden = ordenTraspasoREX;
                        objrexTemp.RentasExentas = montoTemporal;
                        objrexTemp.Fecha = fecha;

                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRentasExentas += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoRentasExentas > 0 && montoDisponible2003 < libroRexBll.SaldoRentasExentas)
                    {
                        // Partial take from RentasExentas; the remainder ends at zero.
                        montoTemporal = montoDisponible2003 * -1;

                        RexDto objrexTemp = new RexDto();
                        objrexTemp.Orden = ordenTraspasoREX;
                        objrexTemp.RentasExentas = montoTemporal;
                        objrexTemp.Fecha = fecha;
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRentasExentas += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }


                    if (montoDisponible2003 > 0 && libroRexBll.SaldoINR > 0 && montoDisponible2003 >= libroRexBll.SaldoINR)
                    {
                        // INR is the last column in both cascades. Whatever it does not absorb
                        // becomes the unimputed leftover below.
                        montoTemporal = libroRexBll.SaldoINR * -1;

                        RexDto objrexTemp = new RexDto();
                        objrexTemp.INR = montoTemporal;
                        objrexTemp.Orden = ordenTraspasoREX;
                        objrexTemp.Fecha = fecha;
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoINR += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoINR > 0 && montoDisponible2003 < libroRexBll.SaldoINR)
                    {
                        // Partial take from INR, which leaves nothing for the leftover field.
                        montoTemporal = montoDisponible2003 * -1;

                        RexDto objrexTemp = new RexDto { INR = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoINR += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }

                    #endregion

                    // Leftover after all ten columns adds to saldoRetDivIsFutNoImp. Example: input
                    // 5000 with column balances totaling 4200 leaves 800 here. DistribuirNormales
                    // then adds that 800 to its own amount.
                    if (montoDisponible2003 > 0)
                        saldoRetDivIsFutNoImp += montoDisponible2003;
                }
            }
        }

        /// <summary>
        ///  Rebaja todo lo que es correspondiente a Normales
        /// </summary>
        public void DistribuirNormales(Int64 totalRetDivImpNormal, int? correlativo, DateTime? fechaCorte, Boolean SaldoInicial)
        {
            // Working remainder for the normal cascade. Like the IsFut one, it shrinks by each
            // posting and never goes below zero.
            Int64 montoDisponible2003 = 0;
            // The IsFut leftover is added here, but the field is only read, so it keeps its value
            // after this call. Example: totalRetDivImpNormal 1500 with saldoRetDivIsFutNoImp 800
            // gives 2300 to impute. A negative normal amount can cancel part of the carried
            // leftover before the positive check.
            montoDisponible2003 = totalRetDivImpNormal + saldoRetDivIsFutNoImp;
            // The date follows the correlativo just as in DistribuirIsFut: the cut-off date for a
            // numbered distribution, otherwise FechaFinalBase. It is computed even for
            // initial-balance calls, where nothing is posted.
            DateTime? fecha = correlativo != null ? fechaCorte : FechaFinalBase;

            // An initial-balance call posts nothing. A positive combined amount, including any
            // carried IsFut leftover, accumulates in saldoRetDivImpNormalNoImp.
            if (SaldoInicial)
            {
                if (montoDisponible2003 > 0)
                    saldoRetDivImpNormalNoImp += montoDisponible2003;
            }
            else
            {
                String ordenTraspasoREX = correlativo == null ? "B_5.1.1.1" : "B_2.2.1." + correlativo;
                // Zero or negative combined amounts skip all postings and leave
                // saldoRetDivImpNormalNoImp unchanged.
                if (montoDisponible2003 > 0)
                {
                    Int64 montoTemporal = 0;

                    #region NUEVO CONVERSION FX  2014



                    //Debemos rebajar el saldo de la columna M - Art. 13 N°2 de la Ley de Impto. a la Renta
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoRentasRap > 0 && montoDisponible2003 >= libroRexBll.SaldoRentasRap)
                    {
                        // The normal cascade charges RentasRap first, then Rai, Ddan, OtrasRentas
                        // and ExcesoDistrD, and only then RtaIsFut and G31121983. Reordering these
                        // blocks changes which balances a partial amount consumes.
                        montoTemporal = libroRexBll.SaldoRentasRap * -1;

                        RexDto objrexTemp = new RexDto { RentasRap = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRentasRap += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoRentasRap > 0 && montoDisponible2003 < libroRexBll.SaldoRentasRap)
                    {
                        // Partial take from RentasRap: the whole remainder is posted and the
                        // cascade ends.
                        montoTemporal = montoDisponible2003 * -1;

                        RexDto objrexTemp = new RexDto { RentasRap = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRentasRap += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }

                    //Debemos rebajar el registro de credito de Rai
                    if (montoDisponible2003 > 0 && libroRaiBll.Saldo > 0 && montoDisponible2003 >= libroRaiBll.Saldo)
                    {
                        // Rai book step, the second column in this order. It is posted through
                        // libroRaiBll with the order key directly, as in the IsFut cascade.
                        montoTemporal = libroRaiBll.Saldo * -1;
                        libroRaiBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        libroRaiBll.TotalMontoImputado += (montoTemporal * -1);
                        libroControlBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRaiBll.Saldo > 0 && montoDisponible2003 < libroRaiBll.Saldo)
                    {
                        montoTemporal = montoDisponible2003 * -1;

                        // Partial take against the Rai book; the remainder ends at zero.
                        libroRaiBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        libroRaiBll.TotalMontoImputado += (montoTemporal * -1);
                        libroControlBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }

                    //Debemos rebajar el registro de credito de Ddan
                    if (montoDisponible2003 > 0 && libroDdanBll.Saldo > 0 && montoDisponible2003 >= libroDdanBll.Saldo)
                    {
                        // Ddan book step, charged only with what Rai did not absorb.
                        montoTemporal = libroDdanBll.Saldo * -1;
                        libroDdanBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        libroDdanBll.TotalMontoImputado += (montoTemporal * -1);
                        libroControlBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroDdanBll.Saldo > 0 && montoDisponible2003 < libroDdanBll.Saldo)
                    {
                        montoTemporal = montoDisponible2003 * -1;

                        // Partial take against the Ddan book; the remainder ends at zero.
                        libroDdanBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        libroDdanBll.TotalMontoImputado += (montoTemporal * -1);
                        libroControlBll.AgregarValor(ordenTraspasoREX, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }

                    //Debemos rebajar fx Otras Rentas
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoOtrasRentas > 0 && montoDisponible2003 >= libroRexBll.SaldoOtrasRentas)
                    {
                        // OtrasRentas comes fourth here, earlier than in the IsFut order.
                        montoTemporal = libroRexBll.SaldoOtrasRentas * -1;

                        RexDto objrexTemp = new RexDto { OtrasRentas = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoOtrasRentas += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoOtrasRentas > 0 && montoDisponible2003 < libroRexBll.SaldoOtrasRentas)
                    {
                        montoTemporal = montoDisponible2003 * -1;

                        // Partial take from OtrasRentas; the remainder ends at zero.
                        RexDto objrexTemp = new RexDto { OtrasRentas = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoOtrasRentas += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }



                    //Debemos rebajar el Exceso Distrib REX columna R
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoRegBRentasExcesoDistrD > 0 && montoDisponible2003 >= libroRexBll.SaldoRegBRentasExcesoDistrD)
                    {
                        // The excess-distribution column comes fifth here, after the credit
                        // registers, whereas DistribuirIsFut charges it third.
                        montoTemporal = libroRexBll.SaldoRegBRentasExcesoDistrD * -1;

                        RexDto objrexTemp = new RexDto();
                        objrexTemp.RegBRentasExcesoDistrD = montoTemporal;
                        objrexTemp.Orden = ordenTraspasoREX;
                        objrexTemp.Fecha = fecha;

                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoRegBRentasExcesoDistrD > 0 && montoDisponible2003 < libroRexBll.SaldoRegBRentasExcesoDistrD)
                    {
                        // Partial take from the excess-distribution column; the remainder ends at
                        // zero.
                        montoTemporal = montoDisponible2003 * -1;

                        RexDto objrexTemp = new RexDto { RegBRentasExcesoDistrD = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }


                    // Saldo del campo "Renta Futura" pestaña REX Columna "T"
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoRtaIsFut > 0 && montoDisponible2003 >= libroRexBll.SaldoRtaIsFut)
                    {
                        // RtaIsFut is charged first in DistribuirIsFut, but here only after five
                        // other columns. If the IsFut pass already emptied it, its balance is no
                        // longer positive and the step is skipped.
                        montoTemporal = libroRexBll.SaldoRtaIsFut * -1;

                        RexDto objrexTemp = new RexDto { RtaIsFut = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRtaIsFut += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoRtaIsFut > 0 && montoDisponible2003 < libroRexBll.SaldoRtaIsFut)
                    {
                        // Partial take from RtaIsFut; the remainder ends at zero.
                        montoTemporal = montoDisponible2003 * -1;

                        RexDto objrexTemp = new RexDto { RtaIsFut = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRtaIsFut += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }


                    //Debemos rebajar el Saldo=Renta 31-12-83 REX columna U
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoRegBRentasG31121983 > 0 && montoDisponible2003 >= libroRexBll.SaldoRegBRentasG31121983)
                    {
                        // The G31121983 column follows RtaIsFut, keeping the same relative order
                        // the IsFut cascade uses for these two.
                        montoTemporal = libroRexBll.SaldoRegBRentasG31121983 * -1;

                        RexDto objrexTemp = new RexDto();
                        objrexTemp.RegBRentasG31121983 = montoTemporal;
                        objrexTemp.Orden = ordenTraspasoREX;
                        objrexTemp.Fecha = fecha;

                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRegBRentasG31121983 += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoRegBRentasG31121983 > 0 && montoDisponible2003 < libroRexBll.SaldoRegBRentasG31121983)
                    {

                        // Partial take from the G31121983 column; the remainder ends at zero.
                        montoTemporal = montoDisponible2003 * -1;

                        RexDto objrexTemp = new RexDto { RegBRentasG31121983 = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRegBRentasG31121983 += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }



                    //Debemos rebajar el Renta Capital Populorum REX columna W
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoRenCapPopu > 0 && montoDisponible2003 >= libroRexBll.SaldoRenCapPopu)
                    {
                        // RenCapPopu is the eighth column, the same position it holds in the IsFut
                        // order.
                        montoTemporal = libroRexBll.SaldoRenCapPopu * -1;

                        RexDto objrexTemp = new RexDto();
                        objrexTemp.RenCapPopu = montoTemporal;
                        objrexTemp.Orden = ordenTraspasoREX;
                        objrexTemp.Fecha = fecha;

                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRenCapPopu += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoRenCapPopu > 0 && montoDisponible2003 < libroRexBll.SaldoRenCapPopu)
                    {
                        // Partial take from RenCapPopu; the remainder ends at zero.
                        montoTemporal = montoDisponible2003 * -1;

                        RexDto objrexTemp = new RexDto { RenCapPopu = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRenCapPopu += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }




                    // RentasExentas is charged next, as in the IsFut cascade.
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoRentasExentas > 0 && montoDisponible2003 >= libroRexBll.SaldoRentasExentas)
                    {
                        montoTemporal = libroRexBll.SaldoRentasExentas * -1;

                        RexDto objrexTemp = new RexDto();
                        objrexTemp.Orden = ordenTraspasoREX;
                        objrexTemp.RentasExentas = montoTemporal;
                        objrexTemp.Fecha = fecha;

                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRentasExentas += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoRentasExentas > 0 && montoDisponible2003 < libroRexBll.SaldoRentasExentas)
                    {
                        // Partial take from RentasExentas; the remainder ends at zero.
                        montoTemporal = montoDisponible2003 * -1;

                        RexDto objrexTemp = new RexDto();
                        objrexTemp.Orden = ordenTraspasoREX;
                        objrexTemp.RentasExentas = montoTemporal;
                        objrexTemp.Fecha = fecha;
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoRentasExentas += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }


                    // INR is the final column. Anything beyond its balance falls through to the
                    // leftover field.
                    if (montoDisponible2003 > 0 && libroRexBll.SaldoINR > 0 && montoDisponible2003 >= libroRexBll.SaldoINR)
                    {
                        montoTemporal = libroRexBll.SaldoINR * -1;

                        RexDto objrexTemp = new RexDto();
                        objrexTemp.INR = montoTemporal;
                        objrexTemp.Orden = ordenTraspasoREX;
                        objrexTemp.Fecha = fecha;
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoINR += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }
                    else if (montoDisponible2003 > 0 && libroRexBll.SaldoINR > 0 && montoDisponible2003 < libroRexBll.SaldoINR)
                    {
                        // Partial take from INR, leaving nothing to carry.
                        montoTemporal = montoDisponible2003 * -1;

                        RexDto objrexTemp = new RexDto { INR = montoTemporal, Orden = ordenTraspasoREX, Fecha = fecha };
                        libroRexBll.AgregarValorRex(objrexTemp.Orden, objrexTemp, false);
                        libroRexBll.TotalMontoImputadoINR += (montoTemporal * -1);
                        libroControlBll.AgregarValor(objrexTemp.Orden, montoTemporal, false, fecha);
                        montoDisponible2003 += montoTemporal;
                    }

                    #endregion

                    // Leftover accumulates in saldoRetDivImpNormalNoImp. Example: 2300 to impute
                    // against balances totaling 2000 adds 300 here.
                    if (montoDisponible2003 > 0)
                        saldoRetDivImpNormalNoImp += montoDisponible2003;
                }
            }
        }
        #endregion
    }
}
