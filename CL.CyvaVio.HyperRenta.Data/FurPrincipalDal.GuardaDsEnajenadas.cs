/*
 * Applies one batch of amounts to stored balances inside a single serializable transaction. Each
 * affected, exempt and non-income item is first subtracted from its matching balance detail row.
 * The totals carried by Tot are then added into the calculated row keyed by sale date,
 * shareholder, contributor and tax year, or copied into a new row. The single entry of
 * listaReajuste is added into that row's adjustment record, and one log row per item ties the
 * subtracted amounts to the calculated row's id. All changes are written by Save and committed
 * together; any exception rolls back and is rethrown as SelnoRixException.
 */
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.CrossCutting;
using System.Data.Entity;
using System.Data;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class FurPrincipalDal
    {
        /// <summary>
        /// Tot supplies the match keys, the totals and Tipo, and receives the calculated row's id
        /// in Ejc_IdEnajenacionCalculada. listaReajuste must hold exactly one element. The three
        /// item lists may be empty, which skips both their subtraction and their log rows.
        /// </summary>
        public static FurEnajenacionesDsoAccDto GuardaDSEnajenadas(FurEnajenacionesDsoAccDto Tot, List<FurEnajenacionesDsoAccDto> listaReajuste, List<FurEnajenacionesDsoAccDto> listaNoRentaAux, List<FurEnajenacionesDsoAccDto> listaAfectaAux, List<FurEnajenacionesDsoAccDto> listaExentaAux)
        {
            // Declared outside the try so the catch block can reach it; it stays null if the
            // exception is thrown before BeginTransaction returns, and the catch then skips the
            // rollback.
            DbContextTransaction transaction = null;
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // Serializable isolation keeps the rows read here, and the key ranges
                    // searched, from being changed by other transactions until commit, so the
                    // subtract-then-add sequence below works on stable balances.
                    using (transaction = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        // Each affected item reduces the balance detail row with the same id; an
                        // item with no matching row changes nothing here but still gets a log row
                        // further down.
                        foreach (var AF in listaAfectaAux)
                        {
                            var DetalleAfecto = unitOfWork.ShrT_FurReinversionDetalleSdoAfecto.GetAll().Where(p => p.Sda_IdDetalleAfecto == AF.ID_AF);
                            if (DetalleAfecto.Any())
                            {
                                // Any and SingleOrDefault each run the query; if two detail rows
                                // share the id, SingleOrDefault throws and the whole batch is
                                // rolled back.
                                ShrT_FurReinversionDetalleSdoAfecto dsAfecto = DetalleAfecto.SingleOrDefault();
                                // Each balance drops by the matching item amount. For example, a
                                // gross profit of 1000 with an item amount of 300 leaves 700, and
                                // the log row written later records the 300. No explicit update
                                // call is made; the change is left for the Save near the end.
                                dsAfecto.Sda_DblUtilidadBruta = dsAfecto.Sda_DblUtilidadBruta - AF.Rdt_DblMontoRtaAfectaIgc;
                                dsAfecto.Sda_DblUtilidadNetaConCredito = dsAfecto.Sda_DblUtilidadNetaConCredito - AF.Rdt_DblUtilNetaCCreditoAF;
                                dsAfecto.Sda_DblUtilidadNetaSinCredito = dsAfecto.Sda_DblUtilidadNetaSinCredito - AF.Rdt_DblUtilNetaSCreditoAF;
                                dsAfecto.Sda_DblIncremento = dsAfecto.Sda_DblIncremento - AF.Rdt_DblIncrementoIdpcAF;
                                dsAfecto.Sda_DblCreditoConDerecho = dsAfecto.Sda_DblCreditoConDerecho - AF.DblImpto1raCcDerechoAF;
                                dsAfecto.Sda_DblCreditoSinDerecho = dsAfecto.Sda_DblCreditoSinDerecho - AF.DblImpto1raCsDerechoAF;
                                dsAfecto.Sda_DblCreditoExteriorArt21 = dsAfecto.Sda_DblCreditoExteriorArt21 - AF.Rdt_DblImptoArt21AF;
                                dsAfecto.Sda_DblCreditoImpuestoExterior = dsAfecto.Sda_DblCreditoImpuestoExterior - AF.Rdt_DblCreditoImptoExternoAF;
                            }
                        }
                        // Same pattern for exempt items, with six balance fields, since exempt
                        // detail rows carry no net-profit-with-credit or without-credit fields.
                        foreach (var EX in listaExentaAux)
                        {
                            var DetalleExento = unitOfWork.ShrT_FurReinversionDetalleSdoExento.GetAll().Where(p => p.Sde_IdDetalleExento == EX.ID_EX);
                            if (DetalleExento.Any())
                            {
                                ShrT_FurReinversionDetalleSdoExento dsEx = DetalleExento.SingleOrDefault();
                                dsEx.Sde_DblUtilidadBruta = dsEx.Sde_DblUtilidadBruta - EX.Rdt_DblMontoRtaExentaIgc;
                                dsEx.Sde_DblIncremento = dsEx.Sde_DblIncremento - EX.Rdt_DblIncrementoIdpcEX;
                                dsEx.Sde_DblCreditoConDerecho = dsEx.Sde_DblCreditoConDerecho - EX.DblImpto1raCcDerechoEX;
                                dsEx.Sde_DblCreditoSinDerecho = dsEx.Sde_DblCreditoSinDerecho - EX.DblImpto1raCsDerechoEX;
                                dsEx.Sde_DblCreditoExteriorArt21 = dsEx.Sde_DblCreditoExteriorArt21 - EX.Rdt_DblImptoArt21EX;
                                dsEx.Sde_DblCreditoImpuestoExterior = dsEx.Sde_DblCreditoImpuestoExterior - EX.Rdt_DblCreditoImptoExternoEX;
                            }
                        }
                        // Non-income items reduce three balances: excess withdrawals and the two
                        // non-income amounts.
                        foreach (var NoRe in listaNoRentaAux)
                        {
                            var DetalleNoRenta = unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.GetAll().Where(p => p.Sdd_IdDetalleNoRenta == NoRe.ID_NoRe);
                            if (DetalleNoRenta.Any())
                            {
                                ShrT_FurReinversionDetalleSdoNoRenta dsNoRt = DetalleNoRenta.SingleOrDefault();
                                dsNoRt.Sdd_DbIngresoExcesoRetiros = dsNoRt.Sdd_DbIngresoExcesoRetiros - NoRe.Rdt_DblExcesoDeRetiros;
                                dsNoRt.Sdd_DbIngresoNoRenta = dsNoRt.Sdd_DbIngresoNoRenta - NoRe.Rdt_DblMontoRetiroIngNoRta;
                                dsNoRt.Rdd_DbMontoRetiroIngNoRtaAis = dsNoRt.Rdd_DbMontoRetiroIngNoRtaAis - NoRe.Rdt_DblMontoRetiroIngNoRtaAis;
                            }
                        }
                        // The calculated sale row is found by sale date, shareholder, contributor
                        // and tax year. A second sale on the same date for the same owner adds
                        // into the same row. If more than one row matches,
                        // SingleOrDefault throws and everything is rolled back.
                        var consecutivo = unitOfWork.ShrT_FurEnajenacionesCalculadasDs.GetAll().Where(p => p.Ecd_DFechaVenta == Tot.FechaVenta
                            && p.Sac_SRutSocioAccionista == Tot.Sac_SRutAccionista
                            && p.Cnt_SRutContribuyente == Tot.Cnt_SRutContribuyente
                            && p.Com_IAnnioEjercicio == Tot.Com_IAnnioEjercicio);
                        // Existing row: the item totals are added on top of what earlier calls
                        // stored for the same key.
                        if (consecutivo.Any())
                        {
                            ShrT_FurEnajenacionesCalculadasDs FurEnajenacionesCalculadas = consecutivo.SingleOrDefault();
                            // Both percentage fields are overwritten with the latest
                            // Tot.IPorcentaje rather than summed, so the last call for a key
                            // decides them.
                            FurEnajenacionesCalculadas.Ecd_IPorcentajeDsSocio = Convert.ToDecimal(Tot.IPorcentaje);
                            // Amounts accumulate. For example, a stored affected amount of 500
                            // plus a Tot amount of 200 gives 700.
                            FurEnajenacionesCalculadas.Ecd_DblMontoRtaAfectaIgc = FurEnajenacionesCalculadas.Ecd_DblMontoRtaAfectaIgc + Tot.Rdt_DblMontoRtaAfectaIgc;
                            FurEnajenacionesCalculadas.Ecd_DblMontoRtaExentaIgc = FurEnajenacionesCalculadas.Ecd_DblMontoRtaExentaIgc + Tot.Rdt_DblMontoRtaExentaIgc;
                            FurEnajenacionesCalculadas.Ecd_DblExcesoDeRetiros = FurEnajenacionesCalculadas.Ecd_DblExcesoDeRetiros + Tot.Rdt_DblExcesoDeRetiros;
                            FurEnajenacionesCalculadas.Ecd_DblMontoRetiroIngNoRta = FurEnajenacionesCalculadas.Ecd_DblMontoRetiroIngNoRta + Tot.Rdt_DblMontoRetiroIngNoRta;
                            FurEnajenacionesCalculadas.Ecd_DblMontoRetiroIngNoRtaAis = FurEnajenacionesCalculadas.Ecd_DblMontoRetiroIngNoRtaAis + Tot.Rdt_DblMontoRetiroIngNoRtaAis;
                            FurEnajenacionesCalculadas.Ecd_DblIncrementoIdpc = FurEnajenacionesCalculadas.Ecd_DblIncrementoIdpc + Tot.Rdt_DblIncrementoIdpcToT;
                            FurEnajenacionesCalculadas.Ecd_DblCreditoImptoExterno = FurEnajenacionesCalculadas.Ecd_DblCreditoImptoExterno + Tot.Rdt_DblCreditoImptoExternoToT;
                            FurEnajenacionesCalculadas.Ecd_DblImpto1raCcDerecho = FurEnajenacionesCalculadas.Ecd_DblImpto1raCcDerecho + Tot.DblImpto1raCcDerechoToT;
                            FurEnajenacionesCalculadas.Ecd_DblImpto1raCsDerecho = FurEnajenacionesCalculadas.Ecd_DblImpto1raCsDerecho + Tot.DblImpto1raCsDerechoToT;
                            FurEnajenacionesCalculadas.Ecd_DblImptoArt21 = FurEnajenacionesCalculadas.Ecd_DblImptoArt21 + Tot.Rdt_DblImptoArt21ToT;
                            FurEnajenacionesCalculadas.Ecd_DFechaVenta = Tot.FechaVenta;
                            FurEnajenacionesCalculadas.Ecd_IPorcentajeEnaj = Convert.ToDecimal(Tot.IPorcentaje);
                            FurEnajenacionesCalculadas.Sac_SRutSocioAccionista = Tot.Sac_SRutAccionista;
                            FurEnajenacionesCalculadas.Com_IAnnioEjercicio = Tot.Com_IAnnioEjercicio;
                            FurEnajenacionesCalculadas.Cnt_SRutContribuyente = Tot.Cnt_SRutContribuyente;

                            // The id of the found row is written back into Tot so the adjustment
                            // lookup and the log rows below use it.
                            Tot.Ejc_IdEnajenacionCalculada = FurEnajenacionesCalculadas.Ecd_IdEnajenacionCalculadaDs;
                        }
                        else
                        {
                            // No row for this key: every amount is copied from Tot as the starting
                            // value.
                            ShrT_FurEnajenacionesCalculadasDs FurEnajenacionesCalculadas = new ShrT_FurEnajenacionesCalculadasDs();
                            FurEnajenacionesCalculadas.Ecd_DFechaVenta = Tot.FechaVenta;
                            FurEnajenacionesCalculadas.Ecd_IPorcentajeDsSocio = Convert.ToDecimal(Tot.IPorcentaje);
                            FurEnajenacionesCalculadas.Ecd_DblMontoRtaAfectaIgc = Tot.Rdt_DblMontoRtaAfectaIgc;
                            FurEnajenacionesCalculadas.Ecd_DblMontoRtaExentaIgc = Tot.Rdt_DblMontoRtaExentaIgc;
                            FurEnajenacionesCalculadas.Ecd_DblExcesoDeRetiros = Tot.Rdt_DblExcesoDeRetiros;
                            FurEnajenacionesCalculadas.Ecd_DblMontoRetiroIngNoRta = Tot.Rdt_DblMontoRetiroIngNoRta;
                            FurEnajenacionesCalculadas.Ecd_DblMontoRetiroIngNoRtaAis = Tot.Rdt_DblMontoRetiroIngNoRtaAis;
                            FurEnajenacionesCalculadas.Ecd_DblIncrementoIdpc = Tot.Rdt_DblIncrementoIdpcToT;
                            FurEnajenacionesCalculadas.Ecd_DblCreditoImptoExterno = Tot.Rdt_DblCreditoImptoExternoToT;
                            FurEnajenacionesCalculadas.Ecd_DblImpto1raCcDerecho = Tot.DblImpto1raCcDerechoToT;
                            FurEnajenacionesCalculadas.Ecd_DblImpto1raCsDerecho = Tot.DblImpto1raCsDerechoToT;
                            FurEnajenacionesCalculadas.Ecd_DblImptoArt21 = Tot.Rdt_DblImptoArt21ToT;
                            FurEnajenacionesCalculadas.Ecd_IPorcentajeEnaj = Convert.ToDecimal(Tot.IPorcentaje);
                            FurEnajenacionesCalculadas.Sac_SRutSocioAccionista = Tot.Sac_SRutAccionista;
                            FurEnajenacionesCalculadas.Com_IAnnioEjercicio = Tot.Com_IAnnioEjercicio;
                            FurEnajenacionesCalculadas.Cnt_SRutContribuyente = Tot.Cnt_SRutContribuyente;

                            unitOfWork.ShrT_FurEnajenacionesCalculadasDs.Add(FurEnajenacionesCalculadas);
                            // This Save runs before the id is read, so a key assigned by the
                            // database on insert reaches Tot and the rows below. It is still
                            // inside the transaction, so it is undone if a later step fails.
                            unitOfWork.Save();
                            Tot.Ejc_IdEnajenacionCalculada = FurEnajenacionesCalculadas.Ecd_IdEnajenacionCalculadaDs;
                        }

                        // The adjustment record is keyed by the calculated row's id, so there is
                        // at most one per calculated row unless duplicates already exist;
                        // duplicates make SingleOrDefault throw.
                        var Reajuste = unitOfWork.ShrT_FurReajusteEnajenacionesDs.GetAll().Where(p => p.Ecd_IdEnajenacionCalculadaDs == Tot.Ejc_IdEnajenacionCalculada);
                        if (Reajuste.Any())
                        {
                            ShrT_FurReajusteEnajenacionesDs FurReajusteEnajenaciones = Reajuste.SingleOrDefault();
                            // If listaReajuste has more than one element, SingleOrDefault throws.
                            // If it has none, Extra is null and the first field read throws.
                            // Either way the catch rolls everything back.
                            FurEnajenacionesDsoAccDto Extra = listaReajuste.SingleOrDefault();

                            FurReajusteEnajenaciones.Ecd_IdEnajenacionCalculadaDs = Tot.Ejc_IdEnajenacionCalculada;
                            // Adjustment amounts accumulate the same way as the calculated row.
                            // For example, a stored 40 plus an Extra amount of 10 gives 50.
                            FurReajusteEnajenaciones.Rds_DblCreditoImptoExterno = FurReajusteEnajenaciones.Rds_DblCreditoImptoExterno + Extra.Rdt_DblCreditoImptoExternoToT;
                            FurReajusteEnajenaciones.Rds_DblExcesoDeRetiros = FurReajusteEnajenaciones.Rds_DblExcesoDeRetiros + Extra.Rdt_DblExcesoDeRetiros;
                            FurReajusteEnajenaciones.Rds_DblImpto1raCcDerecho = FurReajusteEnajenaciones.Rds_DblImpto1raCcDerecho + Extra.DblImpto1raCcDerechoToT;
                            FurReajusteEnajenaciones.Rds_DblImpto1raCsDerecho = FurReajusteEnajenaciones.Rds_DblImpto1raCsDerecho + Extra.DblImpto1raCsDerechoToT;
                            FurReajusteEnajenaciones.Rds__DblImptoArt21 = FurReajusteEnajenaciones.Rds__DblImptoArt21 + Extra.Rdt_DblImptoArt21ToT;
                            FurReajusteEnajenaciones.Rds_DblIncrementoIdpc = FurReajusteEnajenaciones.Rds_DblIncrementoIdpc + Extra.Rdt_DblIncrementoIdpcToT;
                            FurReajusteEnajenaciones.Rds_DblMontoRetiroIngNoRta = FurReajusteEnajenaciones.Rds_DblMontoRetiroIngNoRta + Extra.Rdt_DblMontoRetiroIngNoRta;
                            FurReajusteEnajenaciones.Rds_DblMontoRetiroIngNoRtaAis = FurReajusteEnajenaciones.Rds_DblMontoRetiroIngNoRtaAis + Extra.Rdt_DblMontoRetiroIngNoRtaAis;
                            FurReajusteEnajenaciones.Rds_DblMontoRtaAfectaIgc = FurReajusteEnajenaciones.Rds_DblMontoRtaAfectaIgc + Extra.Rdt_DblMontoRtaAfectaIgc;
                            FurReajusteEnajenaciones.Rds_DblMontoRtaExentaIgc = FurReajusteEnajenaciones.Rds_DblMontoRtaExentaIgc + Extra.Rdt_DblMontoRtaExentaIgc;
                        }
                        else
                        {

                            ShrT_FurReajusteEnajenacionesDs FurReajusteEnajenaciones = new ShrT_FurReajusteEnajenacionesDs();
                            // Same single-element requirement on listaReajuste as in the update
                            // branch.
                            FurEnajenacionesDsoAccDto Extra = listaReajuste.SingleOrDefault();
                            FurReajusteEnajenaciones.Ecd_IdEnajenacionCalculadaDs = Tot.Ejc_IdEnajenacionCalculada;
                            FurReajusteEnajenaciones.Rds_DblCreditoImptoExterno = Extra.Rdt_DblCreditoImptoExternoToT;
                            FurReajusteEnajenaciones.Rds_DblExcesoDeRetiros = Extra.Rdt_DblExcesoDeRetiros;
                            FurReajusteEnajenaciones.Rds_DblImpto1raCcDerecho = Extra.DblImpto1raCcDerechoToT;
                            FurReajusteEnajenaciones.Rds_DblImpto1raCsDerecho = Extra.DblImpto1raCsDerechoToT;
                            FurReajusteEnajenaciones.Rds__DblImptoArt21 = Extra.Rdt_DblImptoArt21ToT;
                            FurReajusteEnajenaciones.Rds_DblIncrementoIdpc = Extra.Rdt_DblIncrementoIdpcToT;
                            FurReajusteEnajenaciones.Rds_DblMontoRetiroIngNoRta = Extra.Rdt_DblMontoRetiroIngNoRta;
                            FurReajusteEnajenaciones.Rds_DblMontoRetiroIngNoRtaAis = Extra.Rdt_DblMontoRetiroIngNoRtaAis;
                            FurReajusteEnajenaciones.Rds_DblMontoRtaAfectaIgc = Extra.Rdt_DblMontoRtaAfectaIgc;
                            FurReajusteEnajenaciones.Rds_DblMontoRtaExentaIgc = Extra.Rdt_DblMontoRtaExentaIgc;
                            // The new adjustment record is only queued here; the final Save writes
                            // it.
                            unitOfWork.ShrT_FurReajusteEnajenacionesDs.Add(FurReajusteEnajenaciones);
                        }

                        // One log row per affected item, written whether or not a detail row
                        // matched above, recording exactly the amounts that were subtracted.
                        foreach (var AF in listaAfectaAux)
                        {
                            ShrT_LogAfecto Afecto = new ShrT_LogAfecto();

                            Afecto.Ejc_IdenajenacionCalculada = Tot.Ejc_IdEnajenacionCalculada;
                            // Convert.ToInt32 throws if the id cannot be converted or does not fit
                            // in an int, which rolls back the whole batch.
                            Afecto.sda_IdDetalleAfecto = Convert.ToInt32(AF.ID_AF);
                            Afecto.CreditoConDerecho = AF.DblImpto1raCcDerechoAF;
                            Afecto.CreditoSinDerecho = AF.DblImpto1raCsDerechoAF;
                            Afecto.ImpuestoExterno = AF.Rdt_DblCreditoImptoExternoAF;
                            Afecto.Incremento = AF.Rdt_DblIncrementoIdpcAF;
                            Afecto.CreditoArt21 = AF.Rdt_DblImptoArt21AF;
                            Afecto.UtilidadBruta = AF.Rdt_DblMontoRtaAfectaIgc;
                            Afecto.UtilidadNetaConCredito = AF.Rdt_DblUtilNetaCCreditoAF;
                            Afecto.UtilidadNetaSinCredito = AF.Rdt_DblUtilNetaSCreditoAF;
                            // Every log row from this call gets the same Tot.Tipo value.
                            Afecto.VieneDe = Tot.Tipo;

                            unitOfWork.ShrT_LogAfecto.Add(Afecto);
                        }
                        // Exempt log rows mirror the exempt subtraction above, field for field.
                        foreach (var EX in listaExentaAux)
                        {
                            ShrT_LogExento Exento = new ShrT_LogExento();

                            Exento.Ejc_IdenajenacionCalculada = Tot.Ejc_IdEnajenacionCalculada;
                            Exento.Sde_IdDetalleExento = Convert.ToInt32(EX.ID_EX);
                            Exento.CreditoConDerecho = EX.DblImpto1raCcDerechoEX;
                            Exento.CreditoSinDerecho = EX.DblImpto1raCsDerechoEX;
                            Exento.ImpuestoExterno = EX.Rdt_DblCreditoImptoExternoEX;
                            Exento.Incremento = EX.Rdt_DblIncrementoIdpcEX;
                            Exento.CreditoArt21 = EX.Rdt_DblImptoArt21EX;
                            Exento.UtilidadBruta = EX.Rdt_DblMontoRtaExentaIgc;
                            Exento.VieneDe = Tot.Tipo;

                            unitOfWork.ShrT_LogExento.Add(Exento);
                        }
                        // Non-income log rows record the three amounts subtracted from the
                        // non-income balance.
                        foreach (var NoRe in listaNoRentaAux)
                        {
                            ShrT_LogNoRenta NoRenta = new ShrT_LogNoRenta();

                            NoRenta.Ejc_IdenajenacionCalculada = Tot.Ejc_IdEnajenacionCalculada;
                            NoRenta.Sdd_IdDetalleNoRenta = Convert.ToInt32(NoRe.ID_NoRe);
                            NoRenta.Sdd_BdingresoNoRenta = NoRe.Rdt_DblMontoRetiroIngNoRta;
                            NoRenta.Rdd_DbIngresoNoRentaAis = NoRe.Rdt_DblMontoRetiroIngNoRtaAis;
                            NoRenta.sdd_DbIngresoExesoRetiros = NoRe.Rdt_DblExcesoDeRetiros;
                            NoRenta.VieneDe = Tot.Tipo;


                            unitOfWork.ShrT_LogNoRenta.Add(NoRenta);
                        }

                        // Save must come before Commit: it writes the balance changes, the
                        // adjustment record and all log rows inside the transaction, and Commit
                        // then makes them permanent together.
                        unitOfWork.Save();
                        transaction.Commit();

                    }
                }
            }
            catch (Exception ex)
            {
                // Rolls back the changes written by either Save, so balances, the calculated row,
                // the adjustment record and the logs never end up partly applied.
                if (transaction != null)
                    transaction.RollbackSiPendiente();
                ExceptionPolicy.HandleException(ex, "DAL");
                // After the "DAL" policy has handled the exception, it is always rethrown wrapped,
                // so callers see only SelnoRixException, with the original as the inner exception.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

            // The result is always null; callers read the calculated row's id from Tot, which this
            // method updated.
            return null;
        }
    }
}
