/*
 * Undoes a calculated disposal by adding the amounts held in three log tables back onto their
 * matching reinvestment detail rows, then deleting those log rows and the calculated and
 * readjustment records for the same id. The afecto, exento and no-renta logs are handled the same
 * way: rows are selected by the Dto's calculation id and by VieneDe equal to Dto.Tipo. A log row
 * is added back and deleted only when a reinvestment detail row with its detail id exists;
 * otherwise it is left in place. All reads and writes share one unit of work and one serializable
 * transaction, and nothing is kept unless Save and Commit both succeed.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class FurPrincipalDal
    {
        /// <summary>
        /// Dto.Ejc_IdEnajenacionCalculada is used twice: to filter the log rows and as the
        /// Ecd_IdEnajenacionCalculadaDs key of the calculated and readjustment records.
        /// </summary>
        public static void EliminarDSEnajenadas(FurEnajenacionesDsoAccDto Dto)
        {
            // Declared outside the try so the catch block can reach it; it stays null when the
            // failure comes before BeginTransaction, and then no rollback is attempted.
            System.Data.Entity.DbContextTransaction transaction = null;

            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // Serializable isolation keeps other transactions from changing or adding rows
                    // that match these reads until the commit.
                    using (transaction = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        // The query is deferred, so Any runs it once and the foreach runs it
                        // again.
                        var Sda = unitOfWork.ShrT_LogAfecto.GetAll().Where(p => p.Ejc_IdenajenacionCalculada == Dto.Ejc_IdEnajenacionCalculada && p.VieneDe == Dto.Tipo);
                        if (Sda.Any())
                        {
                            foreach (var item in Sda)
                            {
                                // Each log row is matched to its reinvestment detail row by
                                // Sda_IdDetalleAfecto.
                                var reinvSda = unitOfWork.ShrT_FurReinversionDetalleSdoAfecto.GetAll().Where(p => p.Sda_IdDetalleAfecto.Equals(item.sda_IdDetalleAfecto));
                                if (reinvSda.Any())
                                {
                                    // SingleOrDefault throws if two detail rows share the id,
                                    // which sends control to the catch block and rolls everything
                                    // back.
                                    var sdaItem = reinvSda.SingleOrDefault();
                                    // Each amount is added back; for example, a detail row with
                                    // 1000 and a log row with 250 ends at 1250.
                                    sdaItem.Sda_DblUtilidadBruta = sdaItem.Sda_DblUtilidadBruta + item.UtilidadBruta;
                                    sdaItem.Sda_DblUtilidadNetaConCredito = sdaItem.Sda_DblUtilidadNetaConCredito + item.UtilidadNetaConCredito;
                                    sdaItem.Sda_DblUtilidadNetaSinCredito = sdaItem.Sda_DblUtilidadNetaSinCredito + item.UtilidadNetaSinCredito;
                                    sdaItem.Sda_DblCreditoConDerecho = sdaItem.Sda_DblCreditoConDerecho + item.CreditoConDerecho;
                                    sdaItem.Sda_DblCreditoSinDerecho = sdaItem.Sda_DblCreditoSinDerecho + item.CreditoSinDerecho;
                                    sdaItem.Sda_DblCreditoExteriorArt21 = sdaItem.Sda_DblCreditoExteriorArt21 + item.CreditoArt21;
                                    sdaItem.Sda_DblIncremento = sdaItem.Sda_DblIncremento + item.Incremento;


                                    // The log row is deleted only after its amounts were added
                                    // back, so a log row with no matching detail row survives.
                                    unitOfWork.ShrT_LogAfecto.Delete(item);
                                }
                            }
                        }

                        var Sde = unitOfWork.ShrT_LogExento.GetAll().Where(p => p.Ejc_IdenajenacionCalculada == Dto.Ejc_IdEnajenacionCalculada && p.VieneDe == Dto.Tipo);
                        if (Sde.Any())
                        {
                            foreach (var item in Sde)
                            {
                                var reinvSde = unitOfWork.ShrT_FurReinversionDetalleSdoExento.GetAll().Where(p => p.Sde_IdDetalleExento.Equals(item.Sde_IdDetalleExento));
                                if (reinvSde.Any())
                                {
                                    // Exento detail rows take five amounts back; unlike the afecto
                                    // case there are no net-profit fields.
                                    var exento = reinvSde.SingleOrDefault();

                                    exento.Sde_DblUtilidadBruta = exento.Sde_DblUtilidadBruta + item.UtilidadBruta;
                                    exento.Sde_DblIncremento = exento.Sde_DblIncremento + item.Incremento;
                                    exento.Sde_DblCreditoExteriorArt21 = exento.Sde_DblCreditoExteriorArt21 + item.CreditoArt21;
                                    exento.Sde_DblCreditoSinDerecho = exento.Sde_DblCreditoSinDerecho + item.CreditoSinDerecho;
                                    exento.Sde_DblCreditoConDerecho = exento.Sde_DblCreditoConDerecho + item.CreditoConDerecho;
                                    unitOfWork.ShrT_LogExento.Delete(item);
                                }
                            }
                        }

                        var Sdd = unitOfWork.ShrT_LogNoRenta.GetAll().Where(p => p.Ejc_IdenajenacionCalculada == Dto.Ejc_IdEnajenacionCalculada && p.VieneDe == Dto.Tipo);
                        if (Sdd.Any())
                        {
                            foreach (var item in Sdd)
                            {
                                // No-renta log rows are matched by Sdd_IdDetalleNoRenta, and three
                                // income amounts are added back.
                                var reinvSdd = unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.GetAll().Where(p => p.Sdd_IdDetalleNoRenta.Equals(item.Sdd_IdDetalleNoRenta));
                                if (reinvSdd.Any())
                                {
                                    var noRenta = reinvSdd.SingleOrDefault();
                                    noRenta.Sdd_DbIngresoNoRenta = noRenta.Sdd_DbIngresoNoRenta + item.Sdd_BdingresoNoRenta;
                                    noRenta.Sdd_DbIngresoExcesoRetiros = noRenta.Sdd_DbIngresoExcesoRetiros + item.sdd_DbIngresoExesoRetiros;
                                    noRenta.Rdd_DbMontoRetiroIngNoRtaAis = noRenta.Rdd_DbMontoRetiroIngNoRtaAis + item.Rdd_DbIngresoNoRentaAis;

                                    unitOfWork.ShrT_LogNoRenta.Delete(item);
                                }
                            }
                        }

                        // The calculated disposal record is removed only if present; a missing
                        // record is not an error.
                        var ecd = unitOfWork.ShrT_FurEnajenacionesCalculadasDs.GetAll().Where(p => p.Ecd_IdEnajenacionCalculadaDs == Dto.Ejc_IdEnajenacionCalculada);
                        if (ecd.Any())
                        {
                            var eliminar = ecd.SingleOrDefault();
                            unitOfWork.ShrT_FurEnajenacionesCalculadasDs.Delete(eliminar);
                        }

                        // The readjustment record is keyed by the same calculated id, and more
                        // than one match makes SingleOrDefault throw.
                        var rds = unitOfWork.ShrT_FurReajusteEnajenacionesDs.GetAll().Where(p => p.Ecd_IdEnajenacionCalculadaDs == Dto.Ejc_IdEnajenacionCalculada);
                        if (rds.Any())
                        {
                            var eliminar = rds.SingleOrDefault();
                            unitOfWork.ShrT_FurReajusteEnajenacionesDs.Delete(eliminar);
                        }

                        // Save writes the added amounts and all deletions; Commit then makes them
                        // take effect together.
                        unitOfWork.Save();
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Rolls back only when a transaction was started, so a failure in the UnitOfWork
                // constructor reaches the handling policy without this step.
                if (transaction != null) { transaction.RollbackSiPendiente(); }
                // The exception is first passed to the "DAL" handling policy, then rethrown
                // wrapped in SelnoRixException with the same message and the original as inner
                // exception.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

    }
}
