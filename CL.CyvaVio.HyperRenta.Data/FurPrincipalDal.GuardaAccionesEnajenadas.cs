/*
 * Records a share sale against the stored balances inside one serializable transaction. It first
 * reduces the balance rows named by the afecto, exento and no-renta lists, then adds the sale
 * totals in Tot to the calculated-sale row for the same detail id and sale date, creating that row
 * when none exists. The id of that row is written back into Tot, and it links one reajuste row and
 * one log row per list entry. Everything is saved and committed at the end, and any failure is
 * rolled back and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.CrossCutting;
using System.Data;
using CL.CyvaVio.HyperRenta.Data.Modelo;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class FurPrincipalDal
    {
        /// <summary>
        /// Tot carries the sale totals and keys (detail id, sale date, year, RUT, Tipo),
        /// listaReajuste is read with SingleOrDefault and so may hold at most one entry, and each
        /// Aux list names a balance row by ID_AF, ID_EX or ID_NoRe with the amounts to take off it.
        /// A normal return always yields null, so callers get the calculated-sale id from
        /// Tot.Ejc_IdEnajenacionCalculada instead.
        /// </summary>
        public static FurEnajenacionesDsoAccDto GuardaAccionesEnajenadas(FurEnajenacionesDsoAccDto Tot, List<FurEnajenacionesDsoAccDto> listaReajuste, List<FurEnajenacionesDsoAccDto> listaNoRentaAux, List<FurEnajenacionesDsoAccDto> listaAfectaAux, List<FurEnajenacionesDsoAccDto> listaExentaAux)
        {

            // Declared outside the try so the catch block can reach it; it stays null if the
            // failure happens before BeginTransaction runs.
            System.Data.Entity.DbContextTransaction dbContextTransaction = null;
            try
            {

                using (UnitOfWork uow = new UnitOfWork())
                {
                    // Serializable isolation keeps the rows read by the Any checks below locked
                    // until commit, so a concurrent call cannot insert a matching calculated or
                    // reajuste row between the check and the Add.
                    using (dbContextTransaction = uow.Database().BeginTransaction(IsolationLevel.Serializable))
                    {

                        #region ACCIONES COMPRADAS

                        var valores = uow.ShrT_FurAccionesCompradasSdo.GetAll().
                        Where(p => p.Rdt_IdDetalleTotales == Tot.Rdt_IdDetalleTotales);
                        // One purchased-shares row is expected per detail id; SingleOrDefault
                        // throws InvalidOperationException if several match.
                        var accionesCompradas = valores.SingleOrDefault();
                        // The stored balance is replaced by Tot.Saldo, not reduced, so Tot must
                        // already hold the balance left after this sale.
                        accionesCompradas.Asd_TotalSaldoAcciones = Tot.Saldo;
                        // An entry whose ID_AF matches no afecto row is skipped here but still
                        // gets a log row in the LOG region.
                        foreach (FurEnajenacionesDsoAccDto AF in listaAfectaAux)
                        {
                            var Afectove = uow.ShrT_FurReinversionDetalleSdoAfecto.GetAll().Where(p => p.Sda_IdDetalleAfecto == AF.ID_AF);
                            if (Afectove.Any())
                            {
                                var AFecto = Afectove.SingleOrDefault();
                                // Each field loses the amount this sale took from it, for example
                                // a stored gross utility of 1000 and an entry amount of 300 leave
                                // 700.
                                AFecto.Sda_DblUtilidadBruta = AFecto.Sda_DblUtilidadBruta - AF.Rdt_DblMontoRtaAfectaIgc;
                                AFecto.Sda_DblUtilidadNetaConCredito = AFecto.Sda_DblUtilidadNetaConCredito - AF.Rdt_DblUtilNetaCCreditoAF;
                                AFecto.Sda_DblUtilidadNetaSinCredito = AFecto.Sda_DblUtilidadNetaSinCredito - AF.Rdt_DblUtilNetaSCreditoAF;
                                AFecto.Sda_DblIncremento = AFecto.Sda_DblIncremento - AF.Rdt_DblIncrementoIdpcAF;
                                AFecto.Sda_DblCreditoConDerecho = AFecto.Sda_DblCreditoConDerecho - AF.DblImpto1raCcDerechoAF;
                                AFecto.Sda_DblCreditoSinDerecho = AFecto.Sda_DblCreditoSinDerecho - AF.DblImpto1raCsDerechoAF;
                                AFecto.Sda_DblCreditoExteriorArt21 = AFecto.Sda_DblCreditoExteriorArt21 - AF.Rdt_DblImptoArt21AF;
                                AFecto.Sda_DblCreditoImpuestoExterior = AFecto.Sda_DblCreditoImpuestoExterior - AF.Rdt_DblCreditoImptoExternoAF;
                            }
                        }
                        // Same subtraction for exento rows, which have no net-utility fields to
                        // reduce.
                        foreach (FurEnajenacionesDsoAccDto EX in listaExentaAux)
                        {
                            var Exento = uow.ShrT_FurReinversionDetalleSdoExento.GetAll().Where(p => p.Sde_IdDetalleExento == EX.ID_EX);
                            if (Exento.Any())
                            {
                                var Exen = Exento.SingleOrDefault();
                                Exen.Sde_DblUtilidadBruta = Exen.Sde_DblUtilidadBruta - EX.Rdt_DblMontoRtaExentaIgc;
                                Exen.Sde_DblIncremento = Exen.Sde_DblIncremento - EX.Rdt_DblIncrementoIdpcEX;
                                Exen.Sde_DblCreditoConDerecho = Exen.Sde_DblCreditoConDerecho - EX.DblImpto1raCcDerechoEX;
                                Exen.Sde_DblCreditoSinDerecho = Exen.Sde_DblCreditoSinDerecho - EX.DblImpto1raCsDerechoEX;
                                Exen.Sde_DblCreditoExteriorArt21 = Exen.Sde_DblCreditoExteriorArt21 - EX.Rdt_DblImptoArt21EX;
                                Exen.Sde_DblCreditoImpuestoExterior = Exen.Sde_DblCreditoImpuestoExterior - EX.Rdt_DblCreditoImptoExternoEX;
                            }
                        }
                        // No-renta rows only carry the three income amounts that are reduced here.
                        foreach (FurEnajenacionesDsoAccDto NoRe in listaNoRentaAux)
                        {
                            var NoRenta = uow.ShrT_FurReinversionDetalleSdoNoRenta.GetAll().Where(p => p.Sdd_IdDetalleNoRenta == NoRe.ID_NoRe);
                            if (NoRenta.Any())
                            {
                                var NoRent = NoRenta.SingleOrDefault();
                                NoRent.Sdd_DbIngresoExcesoRetiros = NoRent.Sdd_DbIngresoExcesoRetiros - NoRe.Rdt_DblExcesoDeRetiros;
                                NoRent.Sdd_DbIngresoNoRenta = NoRent.Sdd_DbIngresoNoRenta - NoRe.Rdt_DblMontoRetiroIngNoRta;
                                NoRent.Rdd_DbMontoRetiroIngNoRtaAis = NoRent.Rdd_DbMontoRetiroIngNoRtaAis - NoRe.Rdt_DblMontoRetiroIngNoRtaAis;
                            }
                        }

                        #endregion

                        #region CALCULADAS

                        // Rows are keyed by detail id and sale date together, so sales on the same
                        // date accumulate into one row while a different date opens a new one.
                        var valores2 = uow.ShrT_FurEnajenacionesCalculadas.GetAll().
                            Where(p => p.Rdt_IdDetalleTotales == Tot.Rdt_IdDetalleTotales && p.Ejc_DFechaVenta == Tot.FechaVenta);
                        if (valores2.Any())
                        {
                            var completarEnajDB = valores2.SingleOrDefault();

                            #region SUMATORIAS

                            // The counters and amounts are accumulated: 50 shares already recorded
                            // plus 20 in Tot gives 70.
                            completarEnajDB.Ejc_DblAccionesCompradas = completarEnajDB.Ejc_DblAccionesCompradas + Tot.Rdt_DblAccionesCompradas;
                            completarEnajDB.Ejc_IAccionesVendidas = completarEnajDB.Ejc_IAccionesVendidas + Tot.VentaAcciones;
                            // The percentage is overwritten with the latest value rather than
                            // summed.
                            completarEnajDB.Ejc_IPorcentaje = Tot.IPorcentaje;
                            completarEnajDB.Ejc_DblMontoRtaAfectaIgc = completarEnajDB.Ejc_DblMontoRtaAfectaIgc + Tot.Rdt_DblMontoRtaAfectaIgc;
                            completarEnajDB.Ejc_DblMontoRtaExentaIgc = completarEnajDB.Ejc_DblMontoRtaExentaIgc + Tot.Rdt_DblMontoRtaExentaIgc;
                            completarEnajDB.Ejc_DblExcesoDeRetiros = completarEnajDB.Ejc_DblExcesoDeRetiros + Tot.Rdt_DblExcesoDeRetiros;
                            completarEnajDB.Ejc_DblMontoRetiroIngNoRta = completarEnajDB.Ejc_DblMontoRetiroIngNoRta + Tot.Rdt_DblMontoRetiroIngNoRta;
                            completarEnajDB.Ejc_DblMontoRetiroIngNoRtaAis = completarEnajDB.Ejc_DblMontoRetiroIngNoRtaAis + Tot.Rdt_DblMontoRetiroIngNoRtaAis;
                            completarEnajDB.Ejc_DblIncrementoIdpc = completarEnajDB.Ejc_DblIncrementoIdpc + Tot.Rdt_DblIncrementoIdpcToT;
                            completarEnajDB.Ejc_DblCreditoImptoExterno = completarEnajDB.Ejc_DblCreditoImptoExterno + Tot.Rdt_DblCreditoImptoExternoToT;
                            completarEnajDB.Ejc_DblImpto1raCcDerecho = completarEnajDB.Ejc_DblImpto1raCcDerecho + Tot.DblImpto1raCcDerechoToT;
                            completarEnajDB.Ejc_DblImpto1raCsDerecho = completarEnajDB.Ejc_DblImpto1raCsDerecho + Tot.DblImpto1raCsDerechoToT;
                            completarEnajDB.Ejc_DblImptoArt21 = completarEnajDB.Ejc_DblImptoArt21 + Tot.Rdt_DblImptoArt21ToT;

                            #endregion

                            completarEnajDB.Com_IAnnioEjercicio = Tot.Com_IAnnioEjercicio;
                            completarEnajDB.Sac_SRutSocioAccionista = Tot.Sac_SRutAccionista;
                            // The existing row's id is copied into Tot because the AJUSTE and LOG
                            // regions link their rows through it.
                            Tot.Ejc_IdEnajenacionCalculada = completarEnajDB.Ejc_IdEnajenacionCalculada;
                        }
                        else
                        {
                            var tablaCompletarEnaj = new ShrT_FurEnajenacionesCalculadas();
                            tablaCompletarEnaj.Rdt_IdDetalleTotales = Tot.Rdt_IdDetalleTotales;
                            tablaCompletarEnaj.Ejc_DblAccionesCompradas = Tot.Rdt_DblAccionesCompradas;
                            tablaCompletarEnaj.Ejc_IAccionesVendidas = Tot.VentaAcciones;
                            tablaCompletarEnaj.Ejc_DFechaVenta = Tot.FechaVenta;
                            tablaCompletarEnaj.Ejc_IPorcentaje = Tot.IPorcentaje;
                            tablaCompletarEnaj.Ejc_DblMontoRtaAfectaIgc = Tot.Rdt_DblMontoRtaAfectaIgc;
                            tablaCompletarEnaj.Ejc_DblMontoRtaExentaIgc = Tot.Rdt_DblMontoRtaExentaIgc;
                            tablaCompletarEnaj.Ejc_DblExcesoDeRetiros = Tot.Rdt_DblExcesoDeRetiros;
                            tablaCompletarEnaj.Ejc_DblMontoRetiroIngNoRta = Tot.Rdt_DblMontoRetiroIngNoRta;
                            tablaCompletarEnaj.Ejc_DblMontoRetiroIngNoRtaAis = Tot.Rdt_DblMontoRetiroIngNoRtaAis;
                            tablaCompletarEnaj.Ejc_DblIncrementoIdpc = Tot.Rdt_DblIncrementoIdpcToT;
                            tablaCompletarEnaj.Ejc_DblCreditoImptoExterno = Tot.Rdt_DblCreditoImptoExternoToT;
                            tablaCompletarEnaj.Ejc_DblImpto1raCcDerecho = Tot.DblImpto1raCcDerechoToT;
                            tablaCompletarEnaj.Ejc_DblImpto1raCsDerecho = Tot.DblImpto1raCsDerechoToT;
                            tablaCompletarEnaj.Ejc_DblImptoArt21 = Tot.Rdt_DblImptoArt21ToT;
                            tablaCompletarEnaj.Com_IAnnioEjercicio = Tot.Com_IAnnioEjercicio;
                            tablaCompletarEnaj.Sac_SRutSocioAccionista = Tot.Sac_SRutAccionista;
                            // Year and RUT are set on both branches, so the stored row always
                            // reflects the last Tot saved to it.
                            uow.ShrT_FurEnajenacionesCalculadas.Add(tablaCompletarEnaj);
                            // Saving before reading the id lets Ejc_IdEnajenacionCalculada reflect
                            // the inserted row; this save stays inside the open transaction and is
                            // undone on rollback.
                            uow.Save();
                            Tot.Ejc_IdEnajenacionCalculada = tablaCompletarEnaj.Ejc_IdEnajenacionCalculada;
                        }
                        #endregion

                        #region AJUSTE

                        // One reajuste row is kept per calculated sale, found through the id set
                        // just above.
                        var existenajustes = uow.ShrT_FurReajusteEnajenaciones.GetAll().Where(p => p.Ejc_IdEnajenacionCalculada == Tot.Ejc_IdEnajenacionCalculada);
                        if (existenajustes.Any())
                        {
                            var ajuste = existenajustes.SingleOrDefault();
                            ajuste.Ejc_IdEnajenacionCalculada = Tot.Ejc_IdEnajenacionCalculada;
                            // Unlike the SUMATORIAS region, the existing reajuste amounts are
                            // replaced, not added to: a stored 40 and a new 15 leave 15.
                            ajuste.Rje_DblCreditoImptoExterno = listaReajuste.SingleOrDefault().Rdt_DblCreditoImptoExternoToT;
                            ajuste.Rje_DblExcesoDeRetiros = listaReajuste.SingleOrDefault().Rdt_DblExcesoDeRetiros;
                            ajuste.Rje_DblImpto1raCcDerecho = listaReajuste.SingleOrDefault().DblImpto1raCcDerechoToT;
                            ajuste.Rje_DblImpto1raCsDerecho = listaReajuste.SingleOrDefault().DblImpto1raCsDerechoToT;
                            ajuste.Rje_DblImptoArt21 = listaReajuste.SingleOrDefault().Rdt_DblImptoArt21ToT;
                            ajuste.Rje_DblIncrementoIdpc = listaReajuste.SingleOrDefault().Rdt_DblIncrementoIdpcToT;
                            ajuste.Rje_DblMontoRetiroIngNoRta = listaReajuste.SingleOrDefault().Rdt_DblMontoRetiroIngNoRta;
                            ajuste.Rje_DblMontoRetiroIngNoRtaAis = listaReajuste.SingleOrDefault().Rdt_DblMontoRetiroIngNoRtaAis;
                            ajuste.Rje_DblMontoRtaAfectaIgc = listaReajuste.SingleOrDefault().Rdt_DblMontoRtaAfectaIgc;
                            ajuste.Rje_DblMontoRtaExentaIgc = listaReajuste.SingleOrDefault().Rdt_DblMontoRtaExentaIgc;
                        }
                        else
                        {
                            // A new reajuste row is only queued here and is written by the final
                            // Save.
                            var ajuste = new ShrT_FurReajusteEnajenaciones();
                            var ajusteAux = listaReajuste.SingleOrDefault();
                            ajuste.Ejc_IdEnajenacionCalculada = Tot.Ejc_IdEnajenacionCalculada;
                            ajuste.Rje_DblCreditoImptoExterno = ajusteAux.Rdt_DblCreditoImptoExternoToT;
                            ajuste.Rje_DblExcesoDeRetiros = ajusteAux.Rdt_DblExcesoDeRetiros;
                            ajuste.Rje_DblImpto1raCcDerecho = ajusteAux.DblImpto1raCcDerechoToT;
                            ajuste.Rje_DblImpto1raCsDerecho = ajusteAux.DblImpto1raCsDerechoToT;
                            ajuste.Rje_DblImptoArt21 = ajusteAux.Rdt_DblImptoArt21ToT;
                            ajuste.Rje_DblIncrementoIdpc = ajusteAux.Rdt_DblIncrementoIdpcToT;
                            ajuste.Rje_DblMontoRetiroIngNoRta = ajusteAux.Rdt_DblMontoRetiroIngNoRta;
                            ajuste.Rje_DblMontoRetiroIngNoRtaAis = ajusteAux.Rdt_DblMontoRetiroIngNoRtaAis;
                            ajuste.Rje_DblMontoRtaAfectaIgc = ajusteAux.Rdt_DblMontoRtaAfectaIgc;
                            ajuste.Rje_DblMontoRtaExentaIgc = ajusteAux.Rdt_DblMontoRtaExentaIgc;
                            uow.ShrT_FurReajusteEnajenaciones.Add(ajuste);
                        }

                        #endregion

                        #region LOG

                        // Every list entry produces one log row tagged with Tot.Tipo and the
                        // calculated-sale id, recording the amounts subtracted above.
                        foreach (FurEnajenacionesDsoAccDto AF in listaAfectaAux)
                        {
                            ShrT_LogAfecto log = new ShrT_LogAfecto();
                            log.Ejc_IdenajenacionCalculada = Tot.Ejc_IdEnajenacionCalculada;
                            log.sda_IdDetalleAfecto = AF.ID_AF;
                            log.CreditoConDerecho = AF.DblImpto1raCcDerechoAF;
                            log.CreditoSinDerecho = AF.DblImpto1raCsDerechoAF;
                            log.ImpuestoExterno = AF.Rdt_DblCreditoImptoExternoAF;
                            log.Incremento = AF.Rdt_DblIncrementoIdpcAF;
                            // A null Art21 amount is logged as 0.
                            log.CreditoArt21 = AF.Rdt_DblImptoArt21AF.GetValueOrDefault();
                            log.UtilidadBruta = AF.Rdt_DblMontoRtaAfectaIgc;
                            log.UtilidadNetaConCredito = AF.Rdt_DblUtilNetaCCreditoAF;
                            log.UtilidadNetaSinCredito = AF.Rdt_DblUtilNetaSCreditoAF;
                            log.VieneDe = Tot.Tipo;
                            uow.ShrT_LogAfecto.Add(log);
                        }
                        // Exento logs mirror the afecto ones without the net-utility amounts.
                        foreach (FurEnajenacionesDsoAccDto EX in listaExentaAux)
                        {
                            ShrT_LogExento log = new ShrT_LogExento();
                            log.Ejc_IdenajenacionCalculada = Tot.Ejc_IdEnajenacionCalculada;
                            log.Sde_IdDetalleExento = EX.ID_EX;
                            log.CreditoConDerecho = EX.DblImpto1raCcDerechoEX;
                            log.CreditoSinDerecho = EX.DblImpto1raCsDerechoEX;
                            log.ImpuestoExterno = EX.Rdt_DblCreditoImptoExternoEX;
                            log.Incremento = EX.Rdt_DblIncrementoIdpcEX;
                            log.CreditoArt21 = EX.Rdt_DblImptoArt21EX;
                            log.UtilidadBruta = EX.Rdt_DblMontoRtaExentaIgc;
                            log.VieneDe = Tot.Tipo;
                            uow.ShrT_LogExento.Add(log);
                        }

                        // No-renta logs store the three income amounts taken off each balance row.
                        foreach (FurEnajenacionesDsoAccDto NoRe in listaNoRentaAux)
                        {
                            ShrT_LogNoRenta log = new ShrT_LogNoRenta();
                            log.Ejc_IdenajenacionCalculada = Tot.Ejc_IdEnajenacionCalculada;
                            log.Sdd_IdDetalleNoRenta = NoRe.ID_NoRe;
                            log.Sdd_BdingresoNoRenta = NoRe.Rdt_DblMontoRetiroIngNoRta;
                            log.Rdd_DbIngresoNoRentaAis = NoRe.Rdt_DblMontoRetiroIngNoRtaAis;
                            log.sdd_DbIngresoExesoRetiros = NoRe.Rdt_DblExcesoDeRetiros;
                            log.VieneDe = Tot.Tipo;
                            uow.ShrT_LogNoRenta.Add(log);
                        }
                        #endregion

                        // The balance changes, calculated-sale update, reajuste row and all log
                        // rows go to the database in this one save, and commit follows so none of
                        // them become visible unless all succeed.
                        uow.Save();
                        dbContextTransaction.Commit();
                    }
                }

            }
            catch (Exception ex)
            {
                // The transaction is only rolled back when BeginTransaction was reached; a failure
                // in creating the UnitOfWork leaves it null.
                if (dbContextTransaction != null)
                {
                    dbContextTransaction.RollbackSiPendiente();
                }
                // The exception is passed to the "DAL" policy first, then always rethrown wrapped
                // in SelnoRixException, so callers never see a silent failure.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");

            }
            // Reached only after a successful commit, since every failure path ends in the throw
            // above.
            return null;
        }
    }
}
