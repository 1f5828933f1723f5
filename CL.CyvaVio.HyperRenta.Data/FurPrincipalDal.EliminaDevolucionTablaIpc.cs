/*
 * Data-access routines in one partial static class that undo a calculated capital return and
 * maintain the yearly IPC index table. Each method opens its own UnitOfWork and a serializable
 * transaction, stages changes on the unit, calls Save, then commits, so no method shares state
 * with another. On failure each one passes the exception to the "DAL" handling policy and rethrows
 * it wrapped in SelnoRixException. The removal method adds the amounts recorded in three log
 * tables back onto their detail rows and then deletes the logs, the return row and its
 * readjustment row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CL.CyvaVio.HyperRenta.Entity;
using System.Data;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class FurPrincipalDal
    {

        /// <summary>
        /// Undoes one calculated return: for each matching log row it adds the log amounts back
        /// onto the detail row it references, then deletes that log row. All edits and deletes go
        /// through one unit and one Save, so they are written together or not at all.
        /// </summary>
        public static void EliminarDevoluciondeCapital(FurEnajenacionesDsoAccDto Dto)
        {
            // Declared outside the try so the catch can see whether a transaction was ever opened;
            // it stays null if the failure happens before BeginTransaction.
            System.Data.Entity.DbContextTransaction transaction = null;

            try
            {
                using (var unit = new UnitOfWork())
                {
                    // Serializable isolation keeps other writers off the rows read here until
                    // commit, so the values added back are based on the balances as they were
                    // read.
                    using (transaction = unit.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        // Logs are chosen by both the calculated-sale id and the VieneDe origin,
                        // so logs with the same id but a different Tipo are left alone.
                        var LogAfecto = unit.ShrT_LogAfecto.GetAll().Where(p => p.Ejc_IdenajenacionCalculada == Dto.Ejc_IdEnajenacionCalculada && p.VieneDe == Dto.Tipo);
                        var LogExento = unit.ShrT_LogExento.GetAll().Where(p => p.Ejc_IdenajenacionCalculada == Dto.Ejc_IdEnajenacionCalculada && p.VieneDe == Dto.Tipo);
                        var LogNoRenta = unit.ShrT_LogNoRenta.GetAll().Where(p => p.Ejc_IdenajenacionCalculada == Dto.Ejc_IdEnajenacionCalculada && p.VieneDe == Dto.Tipo);

                        // Both return tables are filtered on Dlc_IdDevolucionCalculadas against
                        // the same calculated-sale id taken from the Dto.
                        var DevolucionCalculada = unit.ShrT_FurDevolucionesCalculadas.GetAll().Where(p => p.Dlc_IdDevolucionCalculadas == Dto.Ejc_IdEnajenacionCalculada);

                        var ReajusteDevoluciones = unit.ShrT_FurReajusteDevoluciones.GetAll().Where(p => p.Dlc_IdDevolucionCalculadas == Dto.Ejc_IdEnajenacionCalculada);

                        if (LogAfecto.Any())
                        {
                            foreach (var item in LogAfecto)
                            {
                                // Each log row points to a single detail row by its id;
                                // SingleOrDefault below throws if more than one row matches, and
                                // the catch turns that into SelnoRixException.
                                var ReinversionDetalleSdoAfecto = unit.ShrT_FurReinversionDetalleSdoAfecto.GetAll().Where(p => p.Sda_IdDetalleAfecto == item.sda_IdDetalleAfecto);

                                // A log row whose detail row no longer exists is neither applied
                                // nor deleted, so it stays in the table.
                                if (ReinversionDetalleSdoAfecto.Any())
                                {
                                    var EditarReinvResumAfecto = ReinversionDetalleSdoAfecto.SingleOrDefault();

                                    // Adds the logged amount back onto the balance; for example a
                                    // gross profit of 1000 with a logged 250 becomes 1250. Seven
                                    // fields are restored on this path, Incremento included.
                                    EditarReinvResumAfecto.Sda_DblUtilidadBruta = EditarReinvResumAfecto.Sda_DblUtilidadBruta + item.UtilidadBruta;
                                    EditarReinvResumAfecto.Sda_DblUtilidadNetaConCredito = EditarReinvResumAfecto.Sda_DblUtilidadNetaConCredito + item.UtilidadNetaConCredito;
                                    EditarReinvResumAfecto.Sda_DblUtilidadNetaSinCredito = EditarReinvResumAfecto.Sda_DblUtilidadNetaSinCredito + item.UtilidadNetaSinCredito;
                                    EditarReinvResumAfecto.Sda_DblCreditoConDerecho = EditarReinvResumAfecto.Sda_DblCreditoConDerecho + item.CreditoConDerecho;
                                    EditarReinvResumAfecto.Sda_DblCreditoSinDerecho = EditarReinvResumAfecto.Sda_DblCreditoSinDerecho + item.CreditoSinDerecho;
                                    EditarReinvResumAfecto.Sda_DblCreditoExteriorArt21 = EditarReinvResumAfecto.Sda_DblCreditoExteriorArt21 + item.CreditoArt21;

                                    EditarReinvResumAfecto.Sda_DblIncremento = EditarReinvResumAfecto.Sda_DblIncremento + item.Incremento;                                     

                                    // Deleted only after its amounts are applied, so a log row is
                                    // never consumed without restoring its detail row.
                                    unit.ShrT_LogAfecto.Delete(item);

                                }
                            }
                        }

                        if (LogExento.Any())
                        {

                            foreach (var item in LogExento)
                            {
                                // Same pattern for exempt balances, which restore five fields and
                                // have no net-profit columns.
                                var ReinversionDetalleSdoExento =
                                    unit.ShrT_FurReinversionDetalleSdoExento.GetAll()
                                        .Where(p => p.Sde_IdDetalleExento == item.Sde_IdDetalleExento);
                                if (ReinversionDetalleSdoExento.Any())
                                {

                                    var ReinversionDetalleSdoExentoEditarIncrementoExento =
                                        ReinversionDetalleSdoExento.SingleOrDefault();

                                    ReinversionDetalleSdoExentoEditarIncrementoExento.Sde_DblUtilidadBruta =
                                        ReinversionDetalleSdoExentoEditarIncrementoExento.Sde_DblUtilidadBruta +
                                        item.UtilidadBruta;
                                    ReinversionDetalleSdoExentoEditarIncrementoExento.Sde_DblIncremento =
                                        ReinversionDetalleSdoExentoEditarIncrementoExento.Sde_DblIncremento +
                                        item.Incremento;
                                    ReinversionDetalleSdoExentoEditarIncrementoExento.Sde_DblCreditoExteriorArt21 =
                                        ReinversionDetalleSdoExentoEditarIncrementoExento.Sde_DblCreditoExteriorArt21 +
                                        item.CreditoArt21;
                                    ReinversionDetalleSdoExentoEditarIncrementoExento.Sde_DblCreditoSinDerecho =
                                        ReinversionDetalleSdoExentoEditarIncrementoExento.Sde_DblCreditoSinDerecho +
                                        item.CreditoSinDerecho;
                                    ReinversionDetalleSdoExentoEditarIncrementoExento.Sde_DblCreditoConDerecho =
                                        ReinversionDetalleSdoExentoEditarIncrementoExento.Sde_DblCreditoConDerecho +
                                        item.CreditoConDerecho;

                                    unit.ShrT_LogExento.Delete(item);

                                }
                            }

                        }                        

                        if (LogNoRenta.Any())
                        {
                            foreach (var item in LogNoRenta)
                            {
                                // Same pattern for non-income balances, which restore three amount
                                // fields.
                                var ReinversionDetalleSdoNoRenta = unit.ShrT_FurReinversionDetalleSdoNoRenta.GetAll().Where(p => p.Sdd_IdDetalleNoRenta == item.Sdd_IdDetalleNoRenta);

                                if (ReinversionDetalleSdoNoRenta.Any())
                                {
                                    var EditarReinvDetExReta = ReinversionDetalleSdoNoRenta.SingleOrDefault();

                                    EditarReinvDetExReta.Sdd_DbIngresoNoRenta = EditarReinvDetExReta.Sdd_DbIngresoNoRenta + item.Sdd_BdingresoNoRenta;
                                    EditarReinvDetExReta.Sdd_DbIngresoExcesoRetiros = EditarReinvDetExReta.Sdd_DbIngresoExcesoRetiros + item.sdd_DbIngresoExesoRetiros;
                                    EditarReinvDetExReta.Rdd_DbMontoRetiroIngNoRtaAis = EditarReinvDetExReta.Rdd_DbMontoRetiroIngNoRtaAis + item.Rdd_DbIngresoNoRentaAis;

                                    unit.ShrT_LogNoRenta.Delete(item);                                    
                                }
                            }
                        }

                        //Devoluciones

                        if (DevolucionCalculada.Any())
                        {
                            // At most one return row is expected per id; more than one makes
                            // SingleOrDefault throw.
                            var EliminarDev = DevolucionCalculada.SingleOrDefault();

                            unit.ShrT_FurDevolucionesCalculadas.Delete(EliminarDev);
                        }

                        //Reajuste de Devoluciones

                        if (ReajusteDevoluciones.Any())
                        {
                            var EliminarReajusteDev = ReajusteDevoluciones.SingleOrDefault();

                            unit.ShrT_FurReajusteDevoluciones.Delete(EliminarReajusteDev);                        
                        }
                    
                        // A single Save writes every staged edit and delete; the commit that
                        // follows makes them permanent together.
                        unit.Save();

                        transaction.Commit();

                    }

                }
            }
            catch (Exception e)
            {
                // RollbackSiPendiente is called only when a transaction exists, which covers
                // failures raised after BeginTransaction.
                if (transaction != null) { transaction.RollbackSiPendiente(); }
                ExceptionPolicy.HandleException(e, "DAL");
                // The original exception is wrapped after the "DAL" policy has handled it, so
                // callers always receive SelnoRixException.
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        
        }
        /// <summary>
        /// Removes every month stored for the given year in one DeleteRange call.
        /// </summary>
        public static void EliminaTablaIPCAnnio(int Annio)
        {

            System.Data.Entity.DbContextTransaction transaction = null;

            try
            {
                using (var unit = new UnitOfWork())
                {
                    using (transaction = unit.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        var TablaIPC = unit.ShrT_TablaIPC.GetAll().Where(p => p.nAnio == Annio);
                        // With no rows for the year, Save is skipped and the empty transaction is
                        // still committed, so a year that is not stored is not an error.
                        if (TablaIPC.Any())
                        {
                            unit.ShrT_TablaIPC.DeleteRange(TablaIPC);
                            unit.Save();
                        }

                        transaction.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                if (transaction != null) { transaction.RollbackSiPendiente(); }
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }

        }      
        /// <summary>
        /// Adds one IPC row with no check for an existing row with the same year and month;
        /// InsertaListaIPC is the method that updates an existing row instead.
        /// </summary>
        public static void InsertaTablaIPC(TablaIPCdto dto)
        {
            System.Data.Entity.DbContextTransaction transaction = null;

            try
            {
                using (var unit = new UnitOfWork())
                {
                    using (transaction = unit.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        var TablaIPC = new ShrT_TablaIPC();
                        TablaIPC.nAnio = dto.nAnio;
                        TablaIPC.nMes = dto.nMes;
                        TablaIPC.nIPC = dto.nIPC;

                        unit.ShrT_TablaIPC.Add(TablaIPC);
                        unit.Save();

                        transaction.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                // This catch does not call RollbackSiPendiente; the exception still goes through
                // the "DAL" policy and is rethrown wrapped.
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }
        /// <summary>
        /// Upserts IPC values keyed by year and month: an existing row gets its nIPC overwritten, a
        /// missing one is added. All entries share one transaction committed after the loop; an
        /// empty list commits without touching any row.
        /// </summary>
        public static void InsertaListaIPC(List<IndicadorDto> list)
        {

            System.Data.Entity.DbContextTransaction transaction = null;
            try
            {
                using (var unit = new UnitOfWork())
                {
                    using (transaction = unit.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        foreach (var dto in list)
                        {
                            // Looks up the stored row for this entry's year and month;
                            // SingleOrDefault throws if that pair already appears more than once
                            // in the table.
                            var Ipc = unit.ShrT_TablaIPC.GetAll().Where(p => p.nAnio == dto.Anio && p.nMes == dto.Mes).SingleOrDefault();

                            if (Ipc == null)
                            {
                                var TablaIPC = new ShrT_TablaIPC();
                                TablaIPC.nAnio = dto.Anio;
                                TablaIPC.nMes = dto.Mes;
                                TablaIPC.nIPC = dto.Valor;

                                unit.ShrT_TablaIPC.Add(TablaIPC);
                                // Saving inside the loop lets a later entry with the same year and
                                // month find this row and update it; for example, two entries for
                                // month 3 with values 1.1 and 1.2 leave one row holding 1.2.
                                unit.Save();
                            }
                            else
                            {
                                // Only the index value changes; the year and month of the existing
                                // row stay as they are.
                                Ipc.nIPC = dto.Valor;
                                unit.Save();
                            }
                        }
                        // Reached only if every entry saved without error; a failure on any entry
                        // skips the commit and goes to the catch.
                        transaction.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }

        }
    }
}
