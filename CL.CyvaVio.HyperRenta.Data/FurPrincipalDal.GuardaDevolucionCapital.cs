/*
 * Records a capital return for one shareholder and year inside a single serializable transaction.
 * It first subtracts each listed item's amounts from its matching Afecto, Exento and NoRenta
 * detail row. It then finds or creates the calculated-return row for the return date, shareholder
 * and year, adds the DevCapTot totals to it, and writes that row's id back into
 * Tot.Ejc_IdEnajenacionCalculada. That id keys a readjustment row, which is created or increased
 * from Tot, and one log row per list item. Everything is saved and committed at the end; on
 * failure the transaction is rolled back and the error is rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class FurPrincipalDal
    {
        /// <summary>
        /// On success this method returns null, so its useful output is the id written into
        /// Tot.Ejc_IdEnajenacionCalculada. DevCapTot feeds the amounts of the calculated-return
        /// row. Tot supplies the matching keys, the returned amount, the percentage and the
        /// readjustment amounts. The three lists drive both the detail-row subtraction and the log
        /// rows, so a list item is logged even when no detail row has its id.
        /// </summary>
        public static FurEnajenacionesDsoAccDto GuardaDevolucionCapital(FurEnajenacionesDsoAccDto DevCapTot, FurEnajenacionesDsoAccDto Tot, List<FurEnajenacionesDsoAccDto> listaNoRentaAux, List<FurEnajenacionesDsoAccDto> listaAfectaAux, List<FurEnajenacionesDsoAccDto> listaExentaAux)
        {
            // This is declared outside the try so the catch can reach it. It stays null when the
            // failure happens before BeginTransaction, and then no rollback is attempted.
            DbContextTransaction transaction = null;

            try
            {
                using (var db = new UnitOfWork())
                {

                    // Serializable isolation keeps the rows read by the existence checks below
                    // locked until commit, so another transaction cannot insert a matching
                    // calculated-return or readjustment row between a check and the write that
                    // depends on it.
                    using (transaction = db.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {

                        // An item whose ID_AF matches no detail row is skipped here, but it still
                        // gets a log row further down.
                        foreach (FurEnajenacionesDsoAccDto AF in listaAfectaAux)
                        {
                            var consulta = db.ShrT_FurReinversionDetalleSdoAfecto.GetAll().Where(p => p.Sda_IdDetalleAfecto == AF.ID_AF);
                            if (consulta.Any())
                            {
                                // Any() has already confirmed a match, so SingleOrDefault()
                                // returns a row here. It throws if two rows share the id, and that
                                // rolls the whole transaction back.
                                ShrT_FurReinversionDetalleSdoAfecto unidad = consulta.SingleOrDefault();

                                // A null column counts as zero, so a null gross profit minus an
                                // item amount of 500 leaves -500. This loop does not save; the
                                // changes go out with the later db.Save() calls inside the same
                                // transaction.
                                unidad.Sda_DblUtilidadBruta = unidad.Sda_DblUtilidadBruta.GetValueOrDefault() - AF.Rdt_DblMontoRtaAfectaIgc;
                                unidad.Sda_DblUtilidadNetaConCredito = unidad.Sda_DblUtilidadNetaConCredito.GetValueOrDefault() - AF.Rdt_DblUtilNetaCCreditoAF;
                                unidad.Sda_DblUtilidadNetaSinCredito = unidad.Sda_DblUtilidadNetaSinCredito.GetValueOrDefault() - AF.Rdt_DblUtilNetaSCreditoAF;
                                unidad.Sda_DblIncremento = unidad.Sda_DblIncremento.GetValueOrDefault() - AF.Rdt_DblIncrementoIdpcAF;
                                unidad.Sda_DblCreditoConDerecho = unidad.Sda_DblCreditoConDerecho.GetValueOrDefault() - AF.DblImpto1raCcDerechoAF;
                                unidad.Sda_DblCreditoSinDerecho = unidad.Sda_DblCreditoSinDerecho.GetValueOrDefault() - AF.DblImpto1raCsDerechoAF;
                                unidad.Sda_DblCreditoExteriorArt21 = unidad.Sda_DblCreditoExteriorArt21.GetValueOrDefault() - AF.Rdt_DblImptoArt21AF;
                                unidad.Sda_DblCreditoImpuestoExterior = unidad.Sda_DblCreditoImpuestoExterior.GetValueOrDefault() - AF.Rdt_DblCreditoImptoExternoAF;

                            }
                        }

                        // This loop follows the same pattern as the Afecto loop, matched on ID_EX.
                        // The table has no net-with-credit or net-without-credit columns, so only
                        // six amounts are reduced.
                        foreach (FurEnajenacionesDsoAccDto EX in listaExentaAux)
                        {
                            var consulta = db.ShrT_FurReinversionDetalleSdoExento.GetAll().Where(p => p.Sde_IdDetalleExento == EX.ID_EX);
                            if (consulta.Any())
                            {
                                ShrT_FurReinversionDetalleSdoExento unidad = consulta.SingleOrDefault();

                                unidad.Sde_DblUtilidadBruta = unidad.Sde_DblUtilidadBruta.GetValueOrDefault() - EX.Rdt_DblMontoRtaExentaIgc;
                                unidad.Sde_DblIncremento = unidad.Sde_DblIncremento.GetValueOrDefault() - EX.Rdt_DblIncrementoIdpcEX;
                                unidad.Sde_DblCreditoConDerecho = unidad.Sde_DblCreditoConDerecho.GetValueOrDefault() - EX.DblImpto1raCcDerechoEX;
                                unidad.Sde_DblCreditoSinDerecho = unidad.Sde_DblCreditoSinDerecho.GetValueOrDefault() - EX.DblImpto1raCsDerechoEX;
                                unidad.Sde_DblCreditoExteriorArt21 = unidad.Sde_DblCreditoExteriorArt21.GetValueOrDefault() - EX.Rdt_DblImptoArt21EX;
                                unidad.Sde_DblCreditoImpuestoExterior = unidad.Sde_DblCreditoImpuestoExterior.GetValueOrDefault() - EX.Rdt_DblCreditoImptoExternoEX;

                            }
                        }


                        // Matched on ID_NoRe, this loop reduces three amounts: excess withdrawals,
                        // the non-income withdrawal and its Ais counterpart.
                        foreach (FurEnajenacionesDsoAccDto NoRe in listaNoRentaAux)
                        {
                            var consulta = db.ShrT_FurReinversionDetalleSdoNoRenta.GetAll().Where(p => p.Sdd_IdDetalleNoRenta == NoRe.ID_NoRe);
                            if (consulta.Any())
                            {
                                ShrT_FurReinversionDetalleSdoNoRenta unidad = consulta.SingleOrDefault();

                                unidad.Sdd_DbIngresoExcesoRetiros = unidad.Sdd_DbIngresoExcesoRetiros.GetValueOrDefault() - NoRe.Rdt_DblExcesoDeRetiros;
                                unidad.Sdd_DbIngresoNoRenta = unidad.Sdd_DbIngresoNoRenta.GetValueOrDefault() - NoRe.Rdt_DblMontoRetiroIngNoRta;
                                unidad.Rdd_DbMontoRetiroIngNoRtaAis = unidad.Rdd_DbMontoRetiroIngNoRtaAis.GetValueOrDefault() - NoRe.Rdt_DblMontoRetiroIngNoRtaAis;

                            }
                        }


                        // The row is matched on the return date, shareholder and year. When one
                        // exists, its percentage is overwritten with this call's value, while the
                        // amounts are accumulated.
                        var devoluciones = db.ShrT_FurDevolucionesCalculadas.GetAll().Where(p => p.Cld_DFechaDevolucion == Tot.FechaDevCap
                            && p.XXX_SRutSocioAccionista == Tot.Sac_SRutAccionista
                            && p.Com_IAnnioEjercicio == Tot.Com_IAnnioEjercicio);

                        if (devoluciones.Any())
                        {
                            // SingleOrDefault() throws if more than one row shares the same date,
                            // shareholder and year, and that rolls everything back.
                            ShrT_FurDevolucionesCalculadas existente = devoluciones.SingleOrDefault();

                            // Date, shareholder and year are written back with the values the row
                            // was just matched on, so they stay unchanged.
                            existente.Cld_DFechaDevolucion = (DateTime)Tot.FechaDevCap;
                            // Each amount here is added from DevCapTot, not from Tot, and a null
                            // column starts at zero. For example, a stored 1000 plus a DevCapTot
                            // value of 250 becomes 1250.
                            existente.Dlc_NutilidaAfectaBruta = existente.Dlc_NutilidaAfectaBruta.GetValueOrDefault() + DevCapTot.Rdt_DblMontoRtaAfectaIgc;
                            existente.Dlc_NutilidadExentaBruta = existente.Dlc_NutilidadExentaBruta.GetValueOrDefault() + DevCapTot.Rdt_DblMontoRtaExentaIgc;
                            existente.Dlc_NutilidadAfectaCcred = existente.Dlc_NutilidadAfectaCcred.GetValueOrDefault() + DevCapTot.Rdt_DblUtilNetaCCreditoAF;
                            existente.Dlc_NutilidadAfectaScred = existente.Dlc_NutilidadAfectaScred.GetValueOrDefault() + DevCapTot.Rdt_DblUtilNetaSCreditoAF;
                            existente.Dlc_DblMontoRebajaRasIrNois = existente.Dlc_DblMontoRebajaRasIrNois.GetValueOrDefault() + DevCapTot.Rdt_DblMontoRetiroIngNoRta;
                            existente.Dlc_DblMontoRebajaRasInIdpc = existente.Dlc_DblMontoRebajaRasInIdpc.GetValueOrDefault() + DevCapTot.Rdt_DblIncrementoIdpcToT;
                            existente.Dlc_DblMontoRebajaRasImpExt = existente.Dlc_DblMontoRebajaRasImpExt.GetValueOrDefault() + DevCapTot.Rdt_DblCreditoImptoExternoToT;
                            existente.Dlc_DblMontoRebajaRasImpA21 = existente.Dlc_DblMontoRebajaRasImpA21.GetValueOrDefault() + DevCapTot.Rdt_DblImptoArt21ToT;
                            existente.Dlc_DblMontoRebajaRasImpCdd = existente.Dlc_DblMontoRebajaRasImpCdd.GetValueOrDefault() + DevCapTot.DblImpto1raCcDerechoToT;
                            existente.Dlc_DblMontoRebajaRasImpSdd = existente.Dlc_DblMontoRebajaRasImpSdd.GetValueOrDefault() + DevCapTot.DblImpto1raCsDerechoToT;
                            // If MntoDevCap carries a fraction, the cast to long truncates it, so
                            // 1234.9 adds 1234 to the stored total.
                            existente.Dlc_DblMontoADevol = (long)(Tot.MntoDevCap) + (existente.Dlc_DblMontoADevol);
                            existente.XXX_SRutSocioAccionista = Tot.Sac_SRutAccionista;
                            existente.Com_IAnnioEjercicio = Tot.Com_IAnnioEjercicio;
                            existente.Dlc_DblPorcImputado = Tot.PorcentajeDevCap;
                            existente.Dlc_DblMontoRebajaRasImpFut = existente.Dlc_DblMontoRebajaRasImpFut.GetValueOrDefault() + (DevCapTot.MntoImputado);

                            // The existing key is handed back through Tot, and no save is needed
                            // first because the row already has its id.
                            Tot.Ejc_IdEnajenacionCalculada = existente.Dlc_IdDevolucionCalculadas;
                        }
                        else
                        {
                            // The nullable amounts of a new row start empty, so each
                            // GetValueOrDefault() plus x simply stores x.
                            ShrT_FurDevolucionesCalculadas nuevo = new ShrT_FurDevolucionesCalculadas();

                            // If FechaDevCap is a nullable date with no value, this cast throws
                            // and the transaction is rolled back.
                            nuevo.Cld_DFechaDevolucion = (DateTime)Tot.FechaDevCap;
                            nuevo.Dlc_NutilidaAfectaBruta = nuevo.Dlc_NutilidaAfectaBruta.GetValueOrDefault() + DevCapTot.Rdt_DblMontoRtaAfectaIgc;
                            nuevo.Dlc_NutilidadExentaBruta = nuevo.Dlc_NutilidadExentaBruta.GetValueOrDefault() + DevCapTot.Rdt_DblMontoRtaExentaIgc;
                            nuevo.Dlc_NutilidadAfectaCcred = nuevo.Dlc_NutilidadAfectaCcred.GetValueOrDefault() + DevCapTot.Rdt_DblUtilNetaCCreditoAF;
                            nuevo.Dlc_NutilidadAfectaScred = nuevo.Dlc_NutilidadAfectaScred.GetValueOrDefault() + DevCapTot.Rdt_DblUtilNetaSCreditoAF;
                            nuevo.Dlc_DblMontoRebajaRasIrNois = nuevo.Dlc_DblMontoRebajaRasIrNois.GetValueOrDefault() + DevCapTot.Rdt_DblMontoRetiroIngNoRta;
                            nuevo.Dlc_DblMontoRebajaRasInIdpc = nuevo.Dlc_DblMontoRebajaRasInIdpc.GetValueOrDefault() + DevCapTot.Rdt_DblIncrementoIdpcToT;
                            nuevo.Dlc_DblMontoRebajaRasImpExt = nuevo.Dlc_DblMontoRebajaRasImpExt.GetValueOrDefault() + DevCapTot.Rdt_DblCreditoImptoExternoToT;
                            nuevo.Dlc_DblMontoRebajaRasImpA21 = nuevo.Dlc_DblMontoRebajaRasImpA21.GetValueOrDefault() + DevCapTot.Rdt_DblImptoArt21ToT;
                            nuevo.Dlc_DblMontoRebajaRasImpCdd = nuevo.Dlc_DblMontoRebajaRasImpCdd.GetValueOrDefault() + DevCapTot.DblImpto1raCcDerechoToT;
                            nuevo.Dlc_DblMontoRebajaRasImpSdd = nuevo.Dlc_DblMontoRebajaRasImpSdd.GetValueOrDefault() + DevCapTot.DblImpto1raCsDerechoToT;
                            nuevo.Dlc_DblMontoRebajaRasImpFut = nuevo.Dlc_DblMontoRebajaRasImpFut.GetValueOrDefault() + (DevCapTot.MntoImputado);
                            nuevo.XXX_SRutSocioAccionista = Tot.Sac_SRutAccionista;
                            nuevo.Com_IAnnioEjercicio = Tot.Com_IAnnioEjercicio;
                            nuevo.Dlc_DblMontoADevol = (long)(Tot.MntoDevCap);
                            nuevo.Dlc_DblPorcImputado = Tot.PorcentajeDevCap;

                            db.ShrT_FurDevolucionesCalculadas.Add(nuevo);
                            // The row is saved before its id is read, while still inside the
                            // transaction. The readjustment lookup and every log row below use
                            // this id.
                            db.Save();

                            Tot.Ejc_IdEnajenacionCalculada = nuevo.Dlc_IdDevolucionCalculadas;
                        }


                        // There is one readjustment row per calculated-return id. Unlike the row
                        // above, its amounts come from Tot, except the ImpFut amount, which comes
                        // from DevCapTot.MntoImputado in both branches.
                        var reajustes = db.ShrT_FurReajusteDevoluciones.GetAll().Where(p => p.Dlc_IdDevolucionCalculadas == Tot.Ejc_IdEnajenacionCalculada);

                        if (reajustes.Any())
                        {

                            // SingleOrDefault() throws if two readjustment rows carry the same id.
                            ShrT_FurReajusteDevoluciones existente = reajustes.SingleOrDefault();

                            // This reassigns the id the row was matched on, so the value is
                            // unchanged.
                            existente.Dlc_IdDevolucionCalculadas = Tot.Ejc_IdEnajenacionCalculada;
                            existente.Rjd_DblMontoRebajaRasImpA21 = existente.Rjd_DblMontoRebajaRasImpA21.GetValueOrDefault() + Tot.Rdt_DblImptoArt21ToT;
                            existente.Rjd_DblMontoRebajaRasImpCdd = existente.Rjd_DblMontoRebajaRasImpCdd.GetValueOrDefault() + Tot.DblImpto1raCcDerechoToT;
                            existente.Rjd_DblMontoRebajaRasImpExt = existente.Rjd_DblMontoRebajaRasImpExt.GetValueOrDefault() + Tot.Rdt_DblCreditoImptoExternoToT;
                            existente.Rjd_DblMontoRebajaRasImpFut = existente.Rjd_DblMontoRebajaRasImpFut.GetValueOrDefault() + DevCapTot.MntoImputado;
                            existente.Rjd_DblMontoRebajaRasImpSdd = existente.Rjd_DblMontoRebajaRasImpSdd.GetValueOrDefault() + Tot.DblImpto1raCsDerechoToT;
                            existente.Rjd_DblMontoRebajaRasInIdpc = existente.Rjd_DblMontoRebajaRasInIdpc.GetValueOrDefault() + Tot.Rdt_DblIncrementoIdpcToT;
                            existente.Rjd_DblMontoRebajaRasIrNois = existente.Rjd_DblMontoRebajaRasIrNois.GetValueOrDefault() + Tot.Rdt_DblMontoRetiroIngNoRta;
                            existente.Rjd_NutilidaAfectaBruta = existente.Rjd_NutilidaAfectaBruta.GetValueOrDefault() + Tot.Rdt_DblMontoRtaAfectaIgc;
                            existente.Rjd_NutilidadExentaBruta = existente.Rjd_NutilidadExentaBruta.GetValueOrDefault() + Tot.Rdt_DblMontoRtaExentaIgc;
                            existente.Rjd_NutilidadAfectaCcred = existente.Rjd_NutilidadAfectaCcred.GetValueOrDefault() + Tot.Rdt_DblUtilNetaCCreditoAF;
                            existente.Rjd_NutilidadAfectaScred = existente.Rjd_NutilidadAfectaScred.GetValueOrDefault() + Tot.Rdt_DblUtilNetaSCreditoAF;

                        }
                        else
                        {
                            // A new readjustment row copies the Tot amounts as they are, with no
                            // accumulation. Only MntoImputado is cast to long, which drops any
                            // fraction.
                            ShrT_FurReajusteDevoluciones nuevo = new ShrT_FurReajusteDevoluciones();
                            nuevo.Dlc_IdDevolucionCalculadas = Tot.Ejc_IdEnajenacionCalculada;
                            nuevo.Rjd_DblMontoRebajaRasImpA21 = Tot.Rdt_DblImptoArt21ToT;
                            nuevo.Rjd_DblMontoRebajaRasImpCdd = Tot.DblImpto1raCcDerechoToT;
                            nuevo.Rjd_DblMontoRebajaRasImpExt = Tot.Rdt_DblCreditoImptoExternoToT;
                            nuevo.Rjd_DblMontoRebajaRasImpFut = (long)(DevCapTot.MntoImputado);
                            nuevo.Rjd_DblMontoRebajaRasImpSdd = Tot.DblImpto1raCsDerechoToT;
                            nuevo.Rjd_DblMontoRebajaRasInIdpc = Tot.Rdt_DblIncrementoIdpcToT;
                            nuevo.Rjd_DblMontoRebajaRasIrNois = Tot.Rdt_DblMontoRetiroIngNoRta;
                            nuevo.Rjd_NutilidaAfectaBruta = Tot.Rdt_DblMontoRtaAfectaIgc;
                            nuevo.Rjd_NutilidadExentaBruta = Tot.Rdt_DblMontoRtaExentaIgc;
                            nuevo.Rjd_NutilidadAfectaCcred = Tot.Rdt_DblUtilNetaCCreditoAF;
                            nuevo.Rjd_NutilidadAfectaScred = Tot.Rdt_DblUtilNetaSCreditoAF;
                            db.ShrT_FurReajusteDevoluciones.Add(nuevo);
                            // This save stays within the transaction; nothing later in this method
                            // reads the new readjustment row's key.
                            db.Save();
                        }


                        // One log row is added per Afecto item, tied to the calculated-return id.
                        // It records the same eight amounts subtracted from its detail row above,
                        // and VieneDe carries Tot.Tipo as the origin.
                        foreach (FurEnajenacionesDsoAccDto AF in listaAfectaAux)
                        {
                            ShrT_LogAfecto logaf = new ShrT_LogAfecto();
                            logaf.Ejc_IdenajenacionCalculada = Tot.Ejc_IdEnajenacionCalculada;
                            logaf.sda_IdDetalleAfecto = AF.ID_AF;
                            logaf.CreditoConDerecho = AF.DblImpto1raCcDerechoAF;
                            logaf.CreditoSinDerecho = AF.DblImpto1raCsDerechoAF;
                            logaf.ImpuestoExterno = AF.Rdt_DblCreditoImptoExternoAF;
                            logaf.Incremento = AF.Rdt_DblIncrementoIdpcAF;
                            logaf.CreditoArt21 = AF.Rdt_DblImptoArt21AF;
                            logaf.UtilidadBruta = AF.Rdt_DblMontoRtaAfectaIgc;
                            logaf.UtilidadNetaConCredito = AF.Rdt_DblUtilNetaCCreditoAF;
                            logaf.UtilidadNetaSinCredito = AF.Rdt_DblUtilNetaSCreditoAF;
                            logaf.VieneDe = Tot.Tipo;
                            db.ShrT_LogAfecto.Add(logaf);
                        }

                        // One log row is added per Exento item, recording the six amounts
                        // subtracted from its detail row, tagged with Tot.Tipo.
                        foreach (FurEnajenacionesDsoAccDto EX in listaExentaAux)
                        {
                            ShrT_LogExento logex = new ShrT_LogExento();
                            logex.Ejc_IdenajenacionCalculada = Tot.Ejc_IdEnajenacionCalculada;
                            logex.Sde_IdDetalleExento = EX.ID_EX;
                            logex.CreditoConDerecho = EX.DblImpto1raCcDerechoEX;
                            logex.CreditoSinDerecho = EX.DblImpto1raCsDerechoEX;
                            logex.ImpuestoExterno = EX.Rdt_DblCreditoImptoExternoEX;
                            logex.Incremento = EX.Rdt_DblIncrementoIdpcEX;
                            logex.CreditoArt21 = EX.Rdt_DblImptoArt21EX;
                            logex.UtilidadBruta = EX.Rdt_DblMontoRtaExentaIgc;
                            logex.VieneDe = Tot.Tipo;
                            db.ShrT_LogExento.Add(logex);
                        }

                        // One log row is added per NoRenta item, recording the three amounts
                        // subtracted from its detail row, tagged with Tot.Tipo.
                        foreach (FurEnajenacionesDsoAccDto NoRe in listaNoRentaAux)
                        {
                            ShrT_LogNoRenta logN = new ShrT_LogNoRenta();
                            logN.Ejc_IdenajenacionCalculada = Tot.Ejc_IdEnajenacionCalculada;
                            logN.Sdd_IdDetalleNoRenta = NoRe.ID_NoRe;
                            logN.Sdd_BdingresoNoRenta = NoRe.Rdt_DblMontoRetiroIngNoRta;
                            logN.Rdd_DbIngresoNoRentaAis = NoRe.Rdt_DblMontoRetiroIngNoRtaAis;
                            logN.sdd_DbIngresoExesoRetiros = NoRe.Rdt_DblExcesoDeRetiros;
                            logN.VieneDe = Tot.Tipo;
                            db.ShrT_LogNoRenta.Add(logN);
                        }

                        // This final save writes the log rows along with any detail-row or
                        // existing-row changes that were not saved yet. Commit follows, so every
                        // write in this call lands together or none does.
                        db.Save();
                        transaction.Commit();

                        // This method always returns null on success, so callers take the new or
                        // existing id from Tot.
                        return null;
                    }

                }
            }
            catch (Exception ex)
            {
                // A rollback is attempted only when BeginTransaction was reached; when the failure
                // came earlier, the exception goes straight to the policy below.
                if (transaction != null)
                    transaction.RollbackSiPendiente();
                //Manejo de Excepción a traves de la politicas
                ExceptionPolicy.HandleException(ex, "DAL");
                // The exception first goes through the "DAL" handling policy and is then rethrown
                // wrapped, so callers always see SelnoRixException with the original exception as its
                // inner exception.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
