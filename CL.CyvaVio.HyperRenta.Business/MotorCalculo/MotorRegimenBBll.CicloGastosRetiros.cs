/*
 * Runs one calculation cycle over the remanente ledgers. It first adjusts the opening balances of
 * the RAI, DDAN, REX, SAC and STUT books by an IPC factor and records the adjusted balances. It
 * then posts movement blocks for provisioned expenses, reclassifications, financial and tax
 * payments, wound-up assets, mergers and divisions, with balance rows in between. Each block adds
 * a SecuenciaDto caption to listSecuenciaDto and posts matching entries to the books and to
 * libroControlBll. State is shared through the libro*Bll objects and through class fields such as
 * PrimerCiclo, fechaInicioCorte, CorrelativoId and ImpoRenta. A final pass over every cut-off date
 * distributes withdrawals or dividends and works out their composition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    /// <summary>
    /// Clase que contiene la logica del Motor de Calculo RAI (Current Version) de Presentación - Runtime
    /// </summary>
    public partial class MotorRegimenBBll : MotorCalculoBaseBll, IDisposable
    {
        /// <summary>
        /// tipoRegimen selects the branches. A value of 2 forces the IPC factor to 1, caps the
        /// effective rate at 0.333333 and imputes expenses with "14 DA". A value of 1 adds the
        /// GastosfinancierosSFUT node value and enables the division reajuste block. Any other
        /// value takes the non-2 branches without those regimen-1 extras. tipoAnexo is used only by
        /// the final distribution pass.
        /// </summary>
        private void CicloGastosRetirosDividendos(int tipoAnexo,int tipoRegimen)
        {
            SecuenciaDto secuencia = null;
            // Gives listSecuenciaRegimenB a new empty list on every call. The captions built below
            // are appended to listSecuenciaDto.
            listSecuenciaRegimenB = new List<SecuenciaDto>();
            DateTime fechaInicioMin;
            bool isMesZero = false;
            // These accumulators are passed by ref to MontosMovRentasRetiradas and
            // MontosMovReorGanizacion, then summed into the control entry of each block. They are
            // zeroed before every block that uses them except the division reajuste.
            long rAIActualizado_2_6_1 = 0;
            long ddAN_2_6_1 = 0;
            long sutilActualizadoADiciembre2016_2_6_1 = 0;
            long totalControl_2_6_1 = 0;
            // The taxpayer's start-of-activity month decides the base date for the first IPC
            // lookup.
            ContribuyenteDto contribuyente = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente);

            // A month other than 0 anchors the base at the first day of that month of 2022, so
            // month 7 gives 2022-07-01. The DateTime constructor throws if the month is outside 1
            // to 12.
            if (contribuyente.MesInicioActividad != 0)
            {
                fechaInicioMin = new DateTime(2022, contribuyente.MesInicioActividad, 1);
                isMesZero = false;
            }
            else
            {
                // Month 0 means no start month. The base becomes 2022-01-01, and isMesZero makes
                // the first cycle read ValorMesZero instead of Valor.
                fechaInicioMin = new DateTime(2022, 1, 1);
                isMesZero = true;
            }

            // Deficion de las variables.
            string correlativo = string.Empty;
            // Stays 0 and is only passed to ObtienesGastos2016.
            long id = 0;
            // Both factors start at 0. Each keeps its previous value when its VariacionIpc lookup
            // returns no row, and a factor of 0 would post the negative of each balance as its
            // adjustment.
            decimal porcentajeMesRef = 0.0M;
            decimal porcentajeMesOrigen = 0.0M;
            // Traspasar retiros.
            listFechasCorte = (OrigenDistribucion == "RETIROS") ? retirosData.ListFechasCorte : (OrigenDistribucion == "DIVIDENDOS") ? dividendoData.ListFechasCorte : null;
            // OrigenDistribucion "RETIROS" or "DIVIDENDOS" picks the cut-off dates of that source.
            // Any other value yields null and is replaced by a list holding only FechaFinal.
            if (listFechasCorte == null)
            {
                listFechasCorte = new List<DateTime> { FechaFinal };
            }
            else
            {
                // FechaFinal is appended only when it is absent, so the closing date is always
                // among the cut-offs.
                if (!listFechasCorte.Contains(FechaFinal))
                    listFechasCorte.Add(FechaFinal);
            }

            // Clears the ISFUT application-date tracking fields before the cycle starts.
            fechaAplicacionIsFut = null;
            cuentaFechaAplicacionIsFut = 0;

            if (listFechasCorte == null)
                return;
            // Only cut-off dates whose date part equals FechaFinal are processed here, so this
            // runs once per such entry when FechaFinal has no time part. Earlier cut-off dates
            // reach only the distribution pass at the end.
            foreach (DateTime fechaCorteRetirosDividendos in listFechasCorte.Where(x => (x.Date == FechaFinal)).OrderBy(x => x.Date))
            {
                CorrelativoId++;
                fechaCorte = fechaCorteRetirosDividendos.Date;
                decimal porcentjeIPCAux = 0.0M;
                VarIpcDto resultado;
                
                // SingleOrDefault returns null when VariacionIpc yields nothing and throws if it
                // yields more than one row.
                resultado = (from x in VariacionIpc(fechaInicioMin, fechaCorte) select x).SingleOrDefault();
                if (resultado != null)
                {
                    // In the first cycle the factor runs from the start-of-activity base date.
                    // Later cycles fill porcentajeMesRef from Valor, but the selection below uses
                    // porcentajeMesOrigen instead.
                    if (PrimerCiclo)
                    {
                        if (isMesZero)
                            porcentajeMesRef = (resultado.ValorMesZero.GetValueOrDefault());
                        else
                            porcentajeMesRef = (resultado.Valor);
                    }
                    else
                    {
                        porcentajeMesRef = (resultado.Valor);
                    }
                }
                // The second lookup measures IPC from the previous cut-off, fechaInicioCorte, to
                // this one. It is the factor for every cycle after the first.
                resultado = (from x in VariacionIpc(fechaInicioCorte, fechaCorte) select x).SingleOrDefault();

                if (resultado != null)
                {
                    porcentajeMesOrigen = (resultado.Valor);
                }
                // With PrimerCiclo true and a reference factor of 1.035, the adjustment uses 1.035
                // whatever porcentajeMesOrigen holds. Otherwise the origin factor is used.
                porcentjeIPCAux = (PrimerCiclo) ? porcentajeMesRef : porcentajeMesOrigen;
                //Caso régimen B, bloquea cálculo de remanente inicial para un ejercicio intermedio asociado a distribución de dividendos o retiros.
                if (tipoRegimen == 2)
                {
                    // A factor of 1 makes every (factor × balance) − balance below equal 0.
                    // Regimen 2 therefore posts its B_1.1.5 rows with zero amounts.
                    porcentjeIPCAux = 1;
                }

                correlativo = "B_1.1.5." + CorrelativoId;

                // Each SecuenciaDto supplies the caption for the book rows posted under the same
                // Orden.
                secuencia = new SecuenciaDto { Orden = correlativo, Glosa = "(+/-) Reajuste Remanente Inicial" };
                listSecuenciaDto.Add(secuencia);

                /*rem. ini*/ long rAIInical = libroRaiBll.Saldo + libroDdanBll.Saldo + libroRexBll.SaldoRentasExentas + libroRexBll.SaldoINR + libroRexBll.SaldoOtrasRentas + libroRexBll.SaldoRentasRap + libroRexBll.SaldoRtaIsFut + libroRexBll.SaldoRegBRentasExcesoDistrD + libroRexBll.SaldoRegBRentasG31121983 + libroRexBll.SaldoRenCapPopu;
                // All balances are read into locals before any posting, so each adjustment in this
                // step uses the opening balance even if posting changes Saldo. The combined total
                // above feeds the control adjustment.
                long rAI = libroRaiBll.Saldo;
                long dDAN = libroDdanBll.Saldo;
                long rEX = libroRexBll.SaldoRentasExentas;
                long inr = libroRexBll.SaldoINR;
                long otrasRentas = libroRexBll.SaldoOtrasRentas;
                long rap = libroRexBll.SaldoRentasRap;
                long rtaIsFut = libroRexBll.SaldoRtaIsFut;
                long exceso_distribucion = libroRexBll.SaldoRegBRentasExcesoDistrD;
                long artTransitorio21130 = libroRexBll.SaldoRegBRentasG31121983;
                long cap_popular = libroRexBll.SaldoRenCapPopu;

                /*crédicots remanente inicial*/
                long SaldoAcum01NoRestSinDerechoDev = libroSacBll.SaldoAcum01NoRestSinDerechoDev;
                long SaldoAcum01NoRestConDerechoDev = libroSacBll.SaldoAcum01NoRestConDerechoDev;
                long SaldoAcum01RestSinDerechoDev = libroSacBll.SaldoAcum01RestSinDerechoDev;
                long SaldoAcum01RestConDerechoDev = libroSacBll.SaldoAcum01RestConDerechoDev;
                long SaldoAcum01ConDerechoDev = libroSacBll.SaldoAcum01ConDerechoDev;
                long SaldoAcum01SinDerechoDev = libroSacBll.SaldoAcum01SinDerechoDev;
                long SaldoAcum01Credito01Ipe = libroSacBll.SaldoCredito01Ipe;
                long SaldoAcum31ConDerechoDev = libroSacBll.SaldoAcum31ConDerechoDev;
                long SaldoAcum31SinDerechoDev = libroSacBll.SaldoAcum31SinDerechoDev;
                long SaldoAcum31Credito31Ipe = libroSacBll.SaldoCredito31Ipe;
                // The STUT balance is captured alongside the SAC credits and adjusted by the same
                // factor.
                long SaldoAcum31Tasa01 = libroStutBll.Saldo;
                long SaldoCreditoArt21 = libroSacBll.SaldoCreditoArt21;
                long SaldoTasa1 = libroSacBll.SaldoTasa1;
                long SaldoTasa2 = libroSacBll.SaldoTasa2;
                long SaldoTasa3 = libroSacBll.SaldoTasa3;
                long RegBNoRes2020ConDev = libroSacBll.SaldoRegBNoRes2020ConDev;
                long RegBNoRes2020SinDev = libroSacBll.SaldoRegBNoRes2020SinDev;


                // Each adjustment is Math.Round(factor × balance − balance, 0), so a factor of
                // 1.035 on 1,000,000 posts 35,000. Decimal rounding is banker's rounding, so 12.5
                // becomes 12 and 13.5 becomes 14. Because the control amount is rounded once on
                // the total, it can differ by a unit or two from the sum of the per-book
                // adjustments.
                libroControlBll.AgregarValor(correlativo, (long)Math.Round((porcentjeIPCAux * rAIInical) - rAIInical, 0), false, fechaCorte);

                // Movement rows are posted with false. The balance rows of the next step pass
                // true.
                libroRaiBll.AgregarValor(correlativo, (long)Math.Round((porcentjeIPCAux * rAI) - rAI, 0), false, fechaCorte);
                libroDdanBll.AgregarValor(correlativo, (long)Math.Round((porcentjeIPCAux * dDAN) - dDAN, 0), false, fechaCorte);
                // One RexDto carries the adjustment of every REX column for this Orden.
                RexDto rexRAI = new RexDto
                {
                    Orden = correlativo,
                    RentasExentas = (long)Math.Round((porcentjeIPCAux * rEX) - rEX, 0),
                    INR = (long)Math.Round((porcentjeIPCAux * inr) - inr, 0),
                    OtrasRentas = (long)Math.Round((porcentjeIPCAux * otrasRentas) - otrasRentas, 0),
                    RentasRap = (long)Math.Round((porcentjeIPCAux * rap) - rap, 0),
                    RtaIsFut = (long)Math.Round((porcentjeIPCAux * rtaIsFut) - rtaIsFut, 0),
                    Fecha = fechaCorte,
                    RegBRentasExcesoDistrD = (long)Math.Round((porcentjeIPCAux * exceso_distribucion) - exceso_distribucion, 0),
                    RegBRentasG31121983 = (long)Math.Round((porcentjeIPCAux * artTransitorio21130) - artTransitorio21130, 0),
                    RenCapPopu = (long)Math.Round((porcentjeIPCAux * cap_popular) - cap_popular, 0),
                };

                libroRexBll.AgregarValorRex(correlativo, rexRAI, false);

                // The SAC row also adjusts the three MontoTasa amounts and RegBNoRes2020 credits,
                // and it is dated FechaInicio while the other books use fechaCorte.
                SacDto sacRAI = new SacDto
                {
                    Orden = correlativo,
                    Acum01NoRestSinDerechoDev = (long)Math.Round((porcentjeIPCAux * SaldoAcum01NoRestSinDerechoDev) - SaldoAcum01NoRestSinDerechoDev, 0),
                    Acum01NoRestConDerechoDev = (long)Math.Round((porcentjeIPCAux * SaldoAcum01NoRestConDerechoDev) - SaldoAcum01NoRestConDerechoDev, 0),
                    Acum01RestSinDerechoDev = (long)Math.Round((porcentjeIPCAux * SaldoAcum01RestSinDerechoDev) - SaldoAcum01RestSinDerechoDev, 0),
                    Acum01RestConDerechoDev = (long)Math.Round((porcentjeIPCAux * SaldoAcum01RestConDerechoDev) - SaldoAcum01RestConDerechoDev, 0),
                    Acum01ConDerechoDev = (long)Math.Round((porcentjeIPCAux * SaldoAcum01ConDerechoDev) - SaldoAcum01ConDerechoDev, 0),
                    Acum01SinDerechoDev = (long)Math.Round((porcentjeIPCAux * SaldoAcum01SinDerechoDev) - SaldoAcum01SinDerechoDev, 0),
                    Credito01Ipe = (long)Math.Round((porcentjeIPCAux * SaldoAcum01Credito01Ipe) - SaldoAcum01Credito01Ipe, 0),
                    CreditoArt21 = (long)Math.Round((porcentjeIPCAux * SaldoCreditoArt21) - SaldoCreditoArt21, 0),
                    MontoTasa1 = (long)Math.Round((porcentjeIPCAux * SaldoTasa1) - SaldoTasa1, 0),
                    MontoTasa2 = (long)Math.Round((porcentjeIPCAux * SaldoTasa2) - SaldoTasa2, 0),
                    MontoTasa3 = (long)Math.Round((porcentjeIPCAux * SaldoTasa3) - SaldoTasa3, 0),
                    Acum31ConDerechoDev = (long)Math.Round((porcentjeIPCAux * SaldoAcum31ConDerechoDev) - SaldoAcum31ConDerechoDev, 0),
                    Acum31SinDerechoDev = (long)Math.Round((porcentjeIPCAux * SaldoAcum31SinDerechoDev) - SaldoAcum31SinDerechoDev, 0),
                    Credito31Ipe = (long)Math.Round((porcentjeIPCAux * SaldoAcum31Credito31Ipe) - SaldoAcum31Credito31Ipe, 0),
                    Fecha = FechaInicio,
                    RegBNoRes2020ConDev = (long)Math.Round((porcentjeIPCAux * RegBNoRes2020ConDev) - RegBNoRes2020ConDev, 0),
                    RegBNoRes2020SinDev = (long)Math.Round((porcentjeIPCAux * RegBNoRes2020SinDev) - RegBNoRes2020SinDev, 0),
                };
                libroSacBll.AgregarValorSac(correlativo, sacRAI, false);
                libroStutBll.AgregarValor(correlativo, (long)Math.Round((porcentjeIPCAux * SaldoAcum31Tasa01) - SaldoAcum31Tasa01, 0), false, fechaCorte);

                // B_1.1.6 records the adjusted balances as the opening remanente for the movement
                // blocks that follow.
                correlativo = "B_1.1.6." + CorrelativoId;

                secuencia = new SecuenciaDto { Orden = correlativo, Glosa = "Remanente Actualizado" };
                listSecuenciaDto.Add(secuencia);

                // The control balance is rebuilt as RAI plus DDAN plus the eight REX balances,
                // which discards any rounding gap from the control adjustment. SAC and STUT are
                // not part of this total.
                libroControlBll.Saldo = libroRaiBll.Saldo +
                                        libroDdanBll.Saldo +
                                        libroRexBll.SaldoRentasExentas +
                                        libroRexBll.SaldoINR +
                                        libroRexBll.SaldoOtrasRentas +
                                        libroRexBll.SaldoRentasRap +
                                        libroRexBll.SaldoRtaIsFut +
                                        libroRexBll.SaldoRegBRentasExcesoDistrD +
                                        libroRexBll.SaldoRegBRentasG31121983 +
                                        libroRexBll.SaldoRenCapPopu;


                // Rows flagged true carry a current balance rather than a movement, written once
                // per book under the same Orden.
                libroControlBll.AgregarValor(correlativo, libroControlBll.Saldo, true, fechaCorte);

                libroRaiBll.AgregarValor(correlativo, libroRaiBll.Saldo, true, fechaCorte);

                libroDdanBll.AgregarValor(correlativo, libroDdanBll.Saldo, true, fechaCorte);

                RexDto rex = new RexDto
                {
                    Orden = correlativo,
                    RentasExentas = libroRexBll.SaldoRentasExentas,
                    INR = libroRexBll.SaldoINR,
                    OtrasRentas = libroRexBll.SaldoOtrasRentas,
                    RentasRap = libroRexBll.SaldoRentasRap,
                    RtaIsFut = libroRexBll.SaldoRtaIsFut,
                    Fecha = fechaCorte,
                    RegBRentasExcesoDistrD = libroRexBll.SaldoRegBRentasExcesoDistrD,
                    RegBRentasG31121983 = libroRexBll.SaldoRegBRentasG31121983,
                    RenCapPopu = libroRexBll.SaldoRenCapPopu,
                };

                libroRexBll.AgregarValorRex(correlativo, rex, true);

                SacDto sac = new SacDto
                {
                    Orden = correlativo,
                    Acum01NoRestSinDerechoDev = libroSacBll.SaldoAcum01NoRestSinDerechoDev,
                    Acum01NoRestConDerechoDev = libroSacBll.SaldoAcum01NoRestConDerechoDev,
                    Acum01RestSinDerechoDev = libroSacBll.SaldoAcum01RestSinDerechoDev,
                    Acum01RestConDerechoDev = libroSacBll.SaldoAcum01RestConDerechoDev,
                    Acum01ConDerechoDev = libroSacBll.SaldoAcum01ConDerechoDev,
                    Acum01SinDerechoDev = libroSacBll.SaldoAcum01SinDerechoDev,
                    Credito01Ipe = libroSacBll.SaldoCredito01Ipe,
                    Acum31ConDerechoDev = libroSacBll.SaldoAcum31ConDerechoDev,
                    Acum31SinDerechoDev = libroSacBll.SaldoAcum31SinDerechoDev,
                    Credito31Ipe = libroSacBll.SaldoCredito31Ipe,
                    CreditoArt21 = libroSacBll.SaldoCreditoArt21,
                    MontoTasa1 = libroSacBll.SaldoTasa1,
                    MontoTasa2 = libroSacBll.SaldoTasa2,
                    MontoTasa3 = libroSacBll.SaldoTasa3,
                    Fecha = FechaInicio,
                    RegBNoRes2020ConDev = libroSacBll.SaldoRegBNoRes2020ConDev,
                    RegBNoRes2020SinDev = libroSacBll.SaldoRegBNoRes2020SinDev,
                };

                libroSacBll.AgregarValorSac(correlativo, sac, true);

                libroStutBll.AgregarValor(correlativo, libroStutBll.Saldo, true, fechaCorte);



                VarContextoDto tContextoReDiv = VariableContextoBll.ObtenerVariableContexto(16);
                // Context variable 16 switches the effective-rate calculation. When it is missing,
                // the value defaults to "1", which skips the block.
                string contextoReDiv = (tContextoReDiv == null) ? "1" : tContextoReDiv.Contexto.ToString();

                //Calcula Tasa Eefctiva, si hay gastos suficiente de caja.
                if (contextoReDiv == "0")
                {
                    decimal TasaEfectivaAux = 0;
                    // A zero denominator, Credito31Ipe plus the STUT balance, sets both rates to 0
                    // instead of dividing by zero.
                    if ((Convert.ToDecimal(libroSacBll.SaldoCredito31Ipe) + Convert.ToDecimal(libroStutBll.Saldo)) == 0)
                    {
                        TasaEfectivaFinal = 0;
                        TasaEfectiva = 0;
                    }
                    else
                    {
                        //Caso régimen B, calcula tasa efectiva hasta el tope de 0.333333.
                        if (tipoRegimen == 2)
                        {
                            // The rate is (Acum31ConDerechoDev + Acum31SinDerechoDev) /
                            // (Credito31Ipe + STUT balance), passed through Funciones.Truncate
                            // with 6 decimals and then capped. For example, 270,000 / 1,000,000
                            // stays 0.27, while 400,000 / 1,000,000 is capped to 0.333333.
                            TasaEfectivaAux = Math.Min(Funciones.Truncate(((Convert.ToDecimal(libroSacBll.SaldoAcum31ConDerechoDev) + Convert.ToDecimal(libroSacBll.SaldoAcum31SinDerechoDev)) / (Convert.ToDecimal(libroSacBll.SaldoCredito31Ipe) + Convert.ToDecimal(libroStutBll.Saldo))), 6), 0.333333M);
                            }
                        else
                        {
                            // Other regimes cap the same ratio at TasaVigente instead of 0.333333.
                            TasaEfectivaAux = Math.Min(Funciones.Truncate(((Convert.ToDecimal(libroSacBll.SaldoAcum31ConDerechoDev) + Convert.ToDecimal(libroSacBll.SaldoAcum31SinDerechoDev)) / (Convert.ToDecimal(libroSacBll.SaldoCredito31Ipe) + Convert.ToDecimal(libroStutBll.Saldo))), 6), TasaVigente);
                        }
                        // Both rate fields receive the same value. When context 16 is not "0" they
                        // keep whatever they held before.
                        TasaEfectivaFinal = TasaEfectivaAux;
                        TasaEfectiva = TasaEfectivaAux;
                    }
                }


                #region Gasto sin Renta
                List<GastosNoAfectosProvisionadosDto> resultGastos;
                // The query receives the current and previous cut-offs, whether this is the first
                // cycle, and an id that is always 0.
                resultGastos = gastosProvisionadosData.ObtienesGastos2016(fechaCorte, id, fechaInicioCorte, PrimerCiclo);

                //procedemos a descontar los gastos sin rentas existentes.
                if (resultGastos != null && resultGastos.Any())
                {
                    // ImpoRenta is adjusted by the same IPC factor before imputation, so 100,000
                    // at 1.035 becomes 103,500. It is reset to 0 after imputation, so a later
                    // cycle does not impute it again.
                    ImpoRenta = (long)Math.Round(Convert.ToDecimal(ImpoRenta) * (porcentjeIPCAux), 0);
                    if (tipoRegimen == 2)
                    {
                        // Regimen 2 imputes with code "14 DA"; any other regimen uses "14 D3".
                        ImputarGastosProvisionados(resultGastos, ImpoRenta, fechaCorte, null, false, false, "14 DA");
                    }
                    else
                    {
                        ImputarGastosProvisionados(resultGastos, ImpoRenta, fechaCorte, null, false, false, "14 D3");

                    }
                    ImpoRenta = 0;
                    // imputaGastosRemanenteInicial is a class field. Nothing in this method clears
                    // it, so once it is set the B_2.7.1 rows are written.
                    imputaGastosRemanenteInicial = true;
                }

                #endregion


                #region reclasifica articulo 31 num 21  con subtitulo 30 titulo 2  quitar

                // These flags record which movement blocks posted something, which decides whether
                // a Remanente Actualizado or Sub Total row follows.
                bool imputaGastosProvisionados = false;
                bool imputaGastosRetirados = false;
                bool imputaGastosSobreRenta = false;
                bool imputaGastosMayorRenta = false;

                long montoGLG31N21Net = 0;
                // Item 302 is taken as an absolute value, so its sign is ignored. A result of 0
                // skips the reclassification.
                montoGLG31N21Net = Math.Abs(MontosLineasNuevas(302, tipoRegimen));
                if (montoGLG31N21Net != 0)
                {

                    correlativo = "B_2.1.1." + CorrelativoId;
                    secuencia = new SecuenciaDto { Orden = correlativo, Glosa = "(+/-) Reclasificación de rentas gravadas con ISFUT según art. 25° transitorio Ley 21.210" };
                    listSecuenciaDto.Add(secuencia);

                    RexDto rexGLG31N21Net = new RexDto();
                    // The amount is added to the REX RegBRentasG31121983 column and taken out of
                    // RAI.
                    rexGLG31N21Net.RegBRentasG31121983 = (long)montoGLG31N21Net;
                    rexGLG31N21Net.Fecha = FechaFinal;
                    libroRexBll.AgregarValorRex("B_2.1.1.1", rexGLG31N21Net, false);

                    // mto1 is the negated amount, and montoGLG31N21Net becomes 0. For 500, REX
                    // gets +500, RAI and STUT get −500, and control gets 0, since moving value
                    // between RAI and REX leaves their sum unchanged.
                    long mto1 = Math.Abs(montoGLG31N21Net) * -1;
                    montoGLG31N21Net = mto1 + montoGLG31N21Net;

                    libroRaiBll.AgregarValor("B_2.1.1.1", mto1, false, FechaFinal);

                    libroControlBll.AgregarValor("B_2.1.1.1", montoGLG31N21Net, false, FechaFinal);


                    // Variants 1 and 2 of item 302 reduce the Acum31 credits. Variant 2 goes
                    // negative into Acum31ConDerechoDev and variant 1 into Acum31SinDerechoDev.
                    long montoAcDD_RetCEspecial = Math.Abs(MontosLineasNuevas(302, tipoRegimen, 1));
                    long montoAcND_RetCEspecial = Math.Abs(MontosLineasNuevas(302, tipoRegimen, 2));
                    SacDto sacGLG31N21Net = new SacDto();
                    sacGLG31N21Net.Acum31ConDerechoDev = montoAcND_RetCEspecial * -1;
                    sacGLG31N21Net.Acum31SinDerechoDev = montoAcDD_RetCEspecial * -1;
                    libroSacBll.AgregarValorSac("B_2.1.1.1", sacGLG31N21Net, false);

                    // STUT receives the same reduction as RAI. This call passes 0 as the last
                    // argument instead of a date.
                    libroStutBll.AgregarValor("B_2.1.1.1", mto1, false, 0);
                    imputaGastosProvisionados = true;

                }

                #endregion


                #region GastosFinancieros y Pago de Isfut S31 N19 List302


                // Item 303 is made absolute, the GastosfinancierosSFUT node value is added for
                // regimen 1 only, and the sum is negated. For example, 1,200 and 300 give −1,500.
                montoGLG31N21Net = MontosLineasNuevas(303, tipoRegimen);
                long tsGF_ISFUT = 0;
                if (tipoRegimen == 1)
                {
                    tsGF_ISFUT = FuncionesDB.GetValorNodoRLI("GastosfinancierosSFUT");
                }
                montoGLG31N21Net = (Math.Abs(montoGLG31N21Net) + tsGF_ISFUT) * -1;

                // The block is skipped when that sum is 0, such as when both sources are 0.
                if (montoGLG31N21Net != 0)
                {

                    correlativo = "B_2.2.1." + CorrelativoId;
                    secuencia = new SecuenciaDto
                                   {
                                       Orden = correlativo,
                                       Glosa = "- Pago de ISFUT y otros gastos financieros"
                                   };
                    listSecuenciaDto.Add(secuencia);

                    RexDto rex2 = new RexDto();
                    rex2.RegBRentasG31121983 = (long)montoGLG31N21Net;
                    rex2.Fecha = FechaFinal;
                    // The reduction goes to REX RegBRentasG31121983 and to control only; RAI is
                    // not touched.
                    libroRexBll.AgregarValorRex("B_2.2.1.1", rex2, false);

                    libroControlBll.AgregarValor("B_2.2.1.1", montoGLG31N21Net, false, FechaFinal);

                    imputaGastosMayorRenta = true;
                }
                #endregion


                #region GastosGenericos y Pago de IDPC List301


                // Item 301 is not made absolute. A value of 800 posts −800 to REX RentasRap and
                // control, while a negative value would post an increase.
                montoGLG31N21Net = MontosLineasNuevas(301, tipoRegimen);

                if (montoGLG31N21Net != 0)
                {

                    correlativo = "B_2.3.1." + CorrelativoId;
                    secuencia = new SecuenciaDto
                    {
                        Orden = correlativo,
                        Glosa = "- Pago de IDPC u otros gastos que depuran REX con tributación cumplida"
                    };
                    listSecuenciaDto.Add(secuencia);

                    RexDto rex2 = new RexDto();
                    rex2.RentasRap = montoGLG31N21Net * -1;
                    rex2.Fecha = FechaFinal;
                    libroRexBll.AgregarValorRex("B_2.3.1.1", rex2, false);

                    libroControlBll.AgregarValor("B_2.3.1.1", montoGLG31N21Net * -1, false, FechaFinal);
                    imputaGastosSobreRenta = true;
                }
                #endregion


                #region IncorporacionRaiActualizado y Retiros
                // The accumulators are zeroed so that values from a previous pass do not enter the
                // ref call.
                rAIActualizado_2_6_1 = 0;
                ddAN_2_6_1 = 0;
                sutilActualizadoADiciembre2016_2_6_1 = 0;
                totalControl_2_6_1 = 0;

                if (ExistenMovRentasRetiradas())
                {
                    correlativo = "B_2.6.1." + CorrelativoId;
                    secuencia = new SecuenciaDto
                                   {
                                       Orden = correlativo,
                                       Glosa = "+ Incorporación de las rentas y créditos asociados a bienes adjudicados por un término de giro"
                                   };
                    listSecuenciaDto.Add(secuencia);

                    // The DTOs start with every REX field and the listed SAC fields at 0, so
                    // MontosMovRentasRetiradas fills them by ref from a known state.
                    RexDto rex260 = new RexDto();

                    rex260.Fecha = FechaFinal;
                    rex260.RentasRap = 0;
                    rex260.OtrasRentas = 0;
                    rex260.RegBRentasExcesoDistrD = 0;
                    rex260.RtaIsFut = 0;
                    rex260.RegBRentasG31121983 = 0;
                    rex260.RenCapPopu = 0;
                    rex260.RentasExentas = 0;
                    rex260.INR = 0;

                    SacDto sac260 = new SacDto();

                    sac260.Acum01NoRestSinDerechoDev = 0;
                    sac260.Acum01NoRestConDerechoDev = 0;
                    sac260.RegBNoRes2020SinDev = 0;
                    sac260.RegBNoRes2020ConDev = 0;
                    sac260.Acum01RestSinDerechoDev = 0;
                    sac260.Acum01RestConDerechoDev = 0;
                    sac260.Credito01Ipe = 0;
                    sac260.Acum31SinDerechoDev = 0;
                    sac260.Acum31ConDerechoDev = 0;
                    sac260.Credito31Ipe = 0;
                    sac260.CreditoArt21 = 0;

                    // ddAN_2_6_1 is not passed here, so it stays 0. DDAN gets no entry for this
                    // block.
                    MontosMovRentasRetiradas(ref rAIActualizado_2_6_1, ref rex260, ref sac260, ref sutilActualizadoADiciembre2016_2_6_1);

                    libroRaiBll.AgregarValor("B_2.6.1.1", rAIActualizado_2_6_1, false, FechaFinal);
                    libroRexBll.AgregarValorRex("B_2.6.1.1", rex260, false);
                    libroSacBll.AgregarValorSac("B_2.6.1.1", sac260, false);
                    libroStutBll.AgregarValor("B_2.6.1.1", sutilActualizadoADiciembre2016_2_6_1, false, 0);

                    // The control entry is RAI plus DDAN plus the eight REX fields of the block.
                    // SAC and STUT amounts are left out, matching the control balance.
                    totalControl_2_6_1 = rAIActualizado_2_6_1 + ddAN_2_6_1;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex260.RentasRap;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex260.OtrasRentas;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex260.RegBRentasExcesoDistrD;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex260.RtaIsFut;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex260.RegBRentasG31121983;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex260.RenCapPopu;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex260.RentasExentas;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex260.INR;

                    libroControlBll.AgregarValor("B_2.6.1.1", totalControl_2_6_1, false, FechaFinal);

                    imputaGastosRetirados = true;
                }
                #endregion

                #region ExtraerRaiActualizado

                // Writes a Remanente Actualizado balance set when the opening-expense imputation
                // or any of the four movement blocks posted. Otherwise no B_2.7.1 rows appear.
                if ((imputaGastosRemanenteInicial || imputaGastosProvisionados || imputaGastosRetirados || imputaGastosSobreRenta || imputaGastosMayorRenta))
                {



                    correlativo = "B_2.7.1." + CorrelativoId;

                    secuencia = new SecuenciaDto { Orden = correlativo, Glosa = "Remanente Actualizado" };
                    listSecuenciaDto.Add(secuencia);

                    // This is the same balance snapshot as B_1.1.6, taken after the movement
                    // blocks, with the control balance rebuilt from the book balances again.
                    libroRaiBll.AgregarValor(correlativo, libroRaiBll.Saldo, true, fechaCorte);

                    libroControlBll.Saldo = libroRaiBll.Saldo + libroDdanBll.Saldo +
                                            libroRexBll.SaldoRentasExentas +
                                            libroRexBll.SaldoINR +
                                            libroRexBll.SaldoOtrasRentas +
                                            libroRexBll.SaldoRentasRap +
                                            libroRexBll.SaldoRtaIsFut +
                                            libroRexBll.SaldoRegBRentasExcesoDistrD +
                                            libroRexBll.SaldoRegBRentasG31121983 +
                                            libroRexBll.SaldoRenCapPopu;

                    libroControlBll.AgregarValor(correlativo, libroControlBll.Saldo, true, fechaCorte);

                    libroDdanBll.AgregarValor(correlativo, libroDdanBll.Saldo, true, fechaCorte);

                    rex = new RexDto
                                     {
                                         Orden = correlativo,
                                         RentasExentas = libroRexBll.SaldoRentasExentas,
                                         INR = libroRexBll.SaldoINR,
                                         OtrasRentas = libroRexBll.SaldoOtrasRentas,
                                         RentasRap = libroRexBll.SaldoRentasRap,
                                         RtaIsFut = libroRexBll.SaldoRtaIsFut,
                                         Fecha = fechaCorte,
                                         RegBRentasExcesoDistrD = libroRexBll.SaldoRegBRentasExcesoDistrD,
                                         RegBRentasG31121983 = libroRexBll.SaldoRegBRentasG31121983,
                                         RenCapPopu = libroRexBll.SaldoRenCapPopu,
                                     };

                    libroRexBll.AgregarValorRex(correlativo, rex, true);

                    sac = new SacDto
                                     {
                                         Orden = correlativo,
                                         Acum01NoRestSinDerechoDev = libroSacBll.SaldoAcum01NoRestSinDerechoDev,
                                         Acum01NoRestConDerechoDev = libroSacBll.SaldoAcum01NoRestConDerechoDev,
                                         Acum01RestSinDerechoDev = libroSacBll.SaldoAcum01RestSinDerechoDev,
                                         Acum01RestConDerechoDev = libroSacBll.SaldoAcum01RestConDerechoDev,
                                         Acum01ConDerechoDev = libroSacBll.SaldoAcum01ConDerechoDev,
                                         Acum01SinDerechoDev = libroSacBll.SaldoAcum01SinDerechoDev,
                                         Credito01Ipe = libroSacBll.SaldoCredito01Ipe,
                                         Acum31ConDerechoDev = libroSacBll.SaldoAcum31ConDerechoDev,
                                         Acum31SinDerechoDev = libroSacBll.SaldoAcum31SinDerechoDev,
                                         Credito31Ipe = libroSacBll.SaldoCredito31Ipe,
                                         CreditoArt21 = libroSacBll.SaldoCreditoArt21,
                                         MontoTasa1 = libroSacBll.SaldoTasa1,
                                         MontoTasa2 = libroSacBll.SaldoTasa2,
                                         MontoTasa3 = libroSacBll.SaldoTasa3,
                                         Fecha = FechaInicio,
                                         RegBNoRes2020ConDev = libroSacBll.SaldoRegBNoRes2020ConDev,
                                         RegBNoRes2020SinDev = libroSacBll.SaldoRegBNoRes2020SinDev,
                                     };

                    libroSacBll.AgregarValorSac(correlativo, sac, true);

                    libroStutBll.AgregarValor(correlativo, libroStutBll.Saldo, true, fechaCorte);

                }
                #endregion



                #region COMIENZO FUSION-DIVISION INCORPORA


                //FUSIONA
                imputaGastosProvisionados = false;
                // The flags and accumulators are cleared so the Sub Total below reflects only the
                // merger and division blocks. imputaGastosRemanenteInicial is left as it is and is
                // not checked there.
                imputaGastosRetirados = false;
                imputaGastosSobreRenta = false;
                imputaGastosMayorRenta = false;
                rAIActualizado_2_6_1 = 0;
                ddAN_2_6_1 = 0;
                sutilActualizadoADiciembre2016_2_6_1 = 0;
                totalControl_2_6_1 = 0;

                // Movement codes are passed as one string of quoted, comma-separated codes, and
                // this call covers movements with either code.
                if (ExistenMovReorGanizacion("'fusInc','fusImp'"))
                {
                    correlativo = "B_3.1.1." + CorrelativoId;
                    secuencia = new SecuenciaDto
                                   {
                                       Orden = correlativo,
                                       Glosa = "(+/-) Incorporación de las rentas o cantidades y créditos asignados producto de una fusión"
                                   };
                    listSecuenciaDto.Add(secuencia);

                    RexDto rex261 = new RexDto();

                    rex261.Fecha = FechaFinal;
                    rex261.RentasRap = 0;
                    rex261.OtrasRentas = 0;
                    rex261.RegBRentasExcesoDistrD = 0;
                    rex261.RtaIsFut = 0;
                    rex261.RegBRentasG31121983 = 0;
                    rex261.RenCapPopu = 0;
                    rex261.RentasExentas = 0;
                    rex261.INR = 0;

                    SacDto sac261 = new SacDto();

                    sac261.Acum01NoRestSinDerechoDev = 0;
                    sac261.Acum01NoRestConDerechoDev = 0;
                    sac261.RegBNoRes2020SinDev = 0;
                    sac261.RegBNoRes2020ConDev = 0;
                    sac261.Acum01RestSinDerechoDev = 0;
                    sac261.Acum01RestConDerechoDev = 0;
                    sac261.Credito01Ipe = 0;
                    sac261.Acum31SinDerechoDev = 0;
                    sac261.Acum31ConDerechoDev = 0;
                    sac261.Credito31Ipe = 0;
                    sac261.CreditoArt21 = 0;

                    // The merger and division blocks call with 0 as the second argument. The
                    // regimen-1 reajuste calls with 1 and the same division code.
                    MontosMovReorGanizacion("'fusInc','fusImp'", 0, ref rAIActualizado_2_6_1, ref ddAN_2_6_1, ref rex261, ref sac261, ref sutilActualizadoADiciembre2016_2_6_1);

                    libroRaiBll.AgregarValor("B_3.1.1.1", rAIActualizado_2_6_1, false, FechaFinal);
                    libroDdanBll.AgregarValor("B_3.1.1.1", ddAN_2_6_1, false, FechaFinal);
                    libroRexBll.AgregarValorRex("B_3.1.1.1", rex261, false);
                    libroSacBll.AgregarValorSac("B_3.1.1.1", sac261, false);
                    libroStutBll.AgregarValor("B_3.1.1.1", sutilActualizadoADiciembre2016_2_6_1, false, 0);

                    totalControl_2_6_1 = rAIActualizado_2_6_1 + ddAN_2_6_1;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex261.RentasRap;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex261.OtrasRentas;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex261.RegBRentasExcesoDistrD;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex261.RtaIsFut;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex261.RegBRentasG31121983;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex261.RenCapPopu;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex261.RentasExentas;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex261.INR;

                    libroControlBll.AgregarValor("B_3.1.1.1", totalControl_2_6_1, false, FechaFinal);

                    // Merger postings set imputaGastosRetirados, which only matters for the Sub
                    // Total check.
                    imputaGastosRetirados = true;

                }

                if (ExistenMovReorGanizacion("'divisi'"))
                {
                    // The accumulators are zeroed again because the merger block may have filled
                    // them.
                    rAIActualizado_2_6_1 = 0;
                    ddAN_2_6_1 = 0;
                    sutilActualizadoADiciembre2016_2_6_1 = 0;
                    totalControl_2_6_1 = 0;
                    correlativo = "B_3.2.1." + CorrelativoId;
                    secuencia = new SecuenciaDto
                                   {
                                       Orden = correlativo,
                                       Glosa = "- Imputación de rentas o cantidades y créditos que se asignen en una división"
                                   };
                    listSecuenciaDto.Add(secuencia);

                    RexDto rex321 = new RexDto();

                    rex321.Fecha = FechaFinal;
                    rex321.RentasRap = 0;
                    rex321.OtrasRentas = 0;
                    rex321.RegBRentasExcesoDistrD = 0;
                    rex321.RtaIsFut = 0;
                    rex321.RegBRentasG31121983 = 0;
                    rex321.RenCapPopu = 0;
                    rex321.RentasExentas = 0;
                    rex321.INR = 0;

                    SacDto sac321 = new SacDto();

                    sac321.Acum01NoRestSinDerechoDev = 0;
                    sac321.Acum01NoRestConDerechoDev = 0;
                    sac321.RegBNoRes2020SinDev = 0;
                    sac321.RegBNoRes2020ConDev = 0;
                    sac321.Acum01RestSinDerechoDev = 0;
                    sac321.Acum01RestConDerechoDev = 0;
                    sac321.Credito01Ipe = 0;
                    sac321.Acum31SinDerechoDev = 0;
                    sac321.Acum31ConDerechoDev = 0;
                    sac321.Credito31Ipe = 0;
                    sac321.CreditoArt21 = 0;

                    MontosMovReorGanizacion("'divisi'", 0, ref rAIActualizado_2_6_1, ref ddAN_2_6_1, ref rex321, ref sac321, ref sutilActualizadoADiciembre2016_2_6_1);

                    libroRaiBll.AgregarValor("B_3.2.1.1", rAIActualizado_2_6_1, false, FechaFinal);
                    libroDdanBll.AgregarValor("B_3.2.1.1", ddAN_2_6_1, false, FechaFinal);
                    libroRexBll.AgregarValorRex("B_3.2.1.1", rex321, false);
                    libroSacBll.AgregarValorSac("B_3.2.1.1", sac321, false);
                    libroStutBll.AgregarValor("B_3.2.1.1", sutilActualizadoADiciembre2016_2_6_1, false, 0);

                    totalControl_2_6_1 = rAIActualizado_2_6_1 + ddAN_2_6_1;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex321.RentasRap;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex321.OtrasRentas;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex321.RegBRentasExcesoDistrD;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex321.RtaIsFut;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex321.RegBRentasG31121983;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex321.RenCapPopu;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex321.RentasExentas;
                    totalControl_2_6_1 = totalControl_2_6_1 + (long)rex321.INR;

                    libroControlBll.AgregarValor("B_3.2.1.1", totalControl_2_6_1, false, FechaFinal);

                    // Division postings set imputaGastosProvisionados for the Sub Total check.
                    imputaGastosProvisionados = true;

                }


                // Only regimen 1 looks for variant-1 division movements and posts the B_3.3.1
                // reajuste.
                if (tipoRegimen == 1)
                {
                    if (ExistenMovReorGanizacion("'divisi'", 1))
                    {
                        correlativo = "B_3.3.1." + CorrelativoId;
                        secuencia = new SecuenciaDto
                                       {
                                           Orden = correlativo,
                                           Glosa = "(+/-) Reajuste de las cantidades"
                                       };
                        listSecuenciaDto.Add(secuencia);

                        RexDto rex331 = new RexDto();

                        rex331.Fecha = FechaFinal;
                        rex331.RentasRap = 0;
                        rex331.OtrasRentas = 0;
                        rex331.RegBRentasExcesoDistrD = 0;
                        rex331.RtaIsFut = 0;
                        rex331.RegBRentasG31121983 = 0;
                        rex331.RenCapPopu = 0;
                        rex331.RentasExentas = 0;
                        rex331.INR = 0;

                        SacDto sac331 = new SacDto();

                        sac331.Acum01NoRestSinDerechoDev = 0;
                        sac331.Acum01NoRestConDerechoDev = 0;
                        sac331.RegBNoRes2020SinDev = 0;
                        sac331.RegBNoRes2020ConDev = 0;
                        sac331.Acum01RestSinDerechoDev = 0;
                        sac331.Acum01RestConDerechoDev = 0;
                        sac331.Credito01Ipe = 0;
                        sac331.Acum31SinDerechoDev = 0;
                        sac331.Acum31ConDerechoDev = 0;
                        sac331.Credito31Ipe = 0;
                        sac331.CreditoArt21 = 0;


                        // The accumulators are not zeroed before this call, so they enter holding
                        // whatever the division block left in them.
                        MontosMovReorGanizacion("'divisi'", 1, ref rAIActualizado_2_6_1, ref ddAN_2_6_1, ref rex331, ref sac331, ref sutilActualizadoADiciembre2016_2_6_1);

                        libroRaiBll.AgregarValor("B_3.3.1.1", rAIActualizado_2_6_1, false, FechaFinal);
                        libroDdanBll.AgregarValor("B_3.3.1.1", ddAN_2_6_1, false, FechaFinal);
                        libroRexBll.AgregarValorRex("B_3.3.1.1", rex331, false);
                        libroSacBll.AgregarValorSac("B_3.3.1.1", sac331, false);
                        libroStutBll.AgregarValor("B_3.3.1.1", sutilActualizadoADiciembre2016_2_6_1, false, 0);

                        totalControl_2_6_1 = rAIActualizado_2_6_1 + ddAN_2_6_1;
                        totalControl_2_6_1 = totalControl_2_6_1 + (long)rex331.RentasRap;
                        totalControl_2_6_1 = totalControl_2_6_1 + (long)rex331.OtrasRentas;
                        totalControl_2_6_1 = totalControl_2_6_1 + (long)rex331.RegBRentasExcesoDistrD;
                        totalControl_2_6_1 = totalControl_2_6_1 + (long)rex331.RtaIsFut;
                        totalControl_2_6_1 = totalControl_2_6_1 + (long)rex331.RegBRentasG31121983;
                        totalControl_2_6_1 = totalControl_2_6_1 + (long)rex331.RenCapPopu;
                        totalControl_2_6_1 = totalControl_2_6_1 + (long)rex331.RentasExentas;
                        totalControl_2_6_1 = totalControl_2_6_1 + (long)rex331.INR;

                        libroControlBll.AgregarValor("B_3.3.1.1", totalControl_2_6_1, false, FechaFinal);

                        imputaGastosMayorRenta = true;
                    }
                }

                // The Sub Total is written when any merger, division or reajuste block posted.
                if (imputaGastosProvisionados || imputaGastosRetirados || imputaGastosSobreRenta || imputaGastosMayorRenta)
                {

                    correlativo = "B_3.5.1." + CorrelativoId;

                    secuencia = new SecuenciaDto { Orden = correlativo, Glosa = "Sub Total" };
                    listSecuenciaDto.Add(secuencia);

                    libroRaiBll.AgregarValor(correlativo, libroRaiBll.Saldo, true, fechaCorte);

                    libroControlBll.Saldo = libroRaiBll.Saldo + libroDdanBll.Saldo
                                          + libroRexBll.SaldoRentasExentas
                                          + libroRexBll.SaldoINR
                                          + libroRexBll.SaldoOtrasRentas
                                          + libroRexBll.SaldoRentasRap
                                          + libroRexBll.SaldoRtaIsFut
                                          + libroRexBll.SaldoRegBRentasExcesoDistrD
                                          + libroRexBll.SaldoRegBRentasG31121983
                                          + libroRexBll.SaldoRenCapPopu; ;

                    libroControlBll.AgregarValor(correlativo, libroControlBll.Saldo, true, fechaCorte);

                    libroDdanBll.AgregarValor(correlativo, libroDdanBll.Saldo, true, fechaCorte);

                    rex = new RexDto
                                     {
                                         Orden = correlativo,
                                         RentasExentas = libroRexBll.SaldoRentasExentas,
                                         INR = libroRexBll.SaldoINR,
                                         OtrasRentas = libroRexBll.SaldoOtrasRentas,
                                         RentasRap = libroRexBll.SaldoRentasRap,
                                         RtaIsFut = libroRexBll.SaldoRtaIsFut,
                                         Fecha = fechaCorte,
                                         RegBRentasExcesoDistrD = libroRexBll.SaldoRegBRentasExcesoDistrD,
                                         RegBRentasG31121983 = libroRexBll.SaldoRegBRentasG31121983,
                                         RenCapPopu = libroRexBll.SaldoRenCapPopu,
                                     };

                    libroRexBll.AgregarValorRex(correlativo, rex, true);

                    sac = new SacDto
                                     {
                                         Orden = correlativo,
                                         Acum01NoRestSinDerechoDev = libroSacBll.SaldoAcum01NoRestSinDerechoDev,
                                         Acum01NoRestConDerechoDev = libroSacBll.SaldoAcum01NoRestConDerechoDev,
                                         Acum01RestSinDerechoDev = libroSacBll.SaldoAcum01RestSinDerechoDev,
                                         Acum01RestConDerechoDev = libroSacBll.SaldoAcum01RestConDerechoDev,
                                         Acum01ConDerechoDev = libroSacBll.SaldoAcum01ConDerechoDev,
                                         Acum01SinDerechoDev = libroSacBll.SaldoAcum01SinDerechoDev,
                                         Credito01Ipe = libroSacBll.SaldoCredito01Ipe,
                                         Acum31ConDerechoDev = libroSacBll.SaldoAcum31ConDerechoDev,
                                         Acum31SinDerechoDev = libroSacBll.SaldoAcum31SinDerechoDev,
                                         Credito31Ipe = libroSacBll.SaldoCredito31Ipe,
                                         CreditoArt21 = libroSacBll.SaldoCreditoArt21,
                                         MontoTasa1 = libroSacBll.SaldoTasa1,
                                         MontoTasa2 = libroSacBll.SaldoTasa2,
                                         MontoTasa3 = libroSacBll.SaldoTasa3,
                                         Fecha = FechaInicio,
                                         RegBNoRes2020ConDev = libroSacBll.SaldoRegBNoRes2020ConDev,
                                         RegBNoRes2020SinDev = libroSacBll.SaldoRegBNoRes2020SinDev,
                                     };

                    libroSacBll.AgregarValorSac(correlativo, sac, true);

                    libroStutBll.AgregarValor(correlativo, libroStutBll.Saldo, true, fechaCorte);
                }
                #endregion
                //ACTUALIZAR VARIABLES TRABAJO PARA SIGUIENTE CICLO
                fechaInicioCorte = fechaCorte;

                // After the first pass, PrimerCiclo is false, so later cycles measure IPC from
                // fechaInicioCorte, which is now this cut-off. The pending withdrawal and dividend
                // balances restart at 0.
                PrimerCiclo = false;
                saldoRetDivImpNormalNoImp = 0;
                saldoRetDivIsFutNoImp = 0;
            }

            // The second pass runs over every cut-off date in ascending order, including those
            // skipped above. It distributes withdrawals or dividends with tipoAnexo and the
            // CorrelativoId reached in the first loop.
            foreach (DateTime fechaCorteAux in listFechasCorte.OrderBy(x => x.Date))
            {
                DistribuirRetirosDividendos(tipoAnexo, CorrelativoId, fechaCorteAux, true);
                // CalculaCreditosRmteInicial receives the field fechaCorte, not the loop date
                // fechaCorteAux.
                CalculaCreditosRmteInicial(fechaCorte);
                DeterminaComposicionRetDiv(fechaCorteAux);
                LimpiaTotalesComposicion();
                //ACTUALIZAR VARIABLES TRABAJO PARA SIGUIENTE CICLO
                fechaInicioCorte = fechaCorte;
                // The end-of-cycle updates of the first loop are repeated after each date's
                // distribution.
                PrimerCiclo = false;
                saldoRetDivImpNormalNoImp = 0;
                saldoRetDivIsFutNoImp = 0;

            }

        }

    }
}
