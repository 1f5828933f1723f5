/*
 * Undoes a recorded share disposal by adding the amounts it consumed back to the reinvestment
 * balance rows and then deleting the records of that disposal. Every step runs in one serializable
 * transaction. Three log tables (affected, exempt and non-income) are each read by the calculated
 * disposal id; each log row's amounts are added to its balance detail row, and the log row is
 * deleted. The sold share count is then added back to the share balance, and the adjustment row
 * and the calculated disposal row are removed. Any failure rolls back, goes through the "DAL"
 * exception policy and is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;


using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class FurPrincipalDal
    {
        /// <summary>
        /// Dto supplies the calculated disposal id, the origin type that filters the exempt and
        /// non-income logs, the totals detail id and the number of shares sold. Nothing is
        /// returned; all effects are database writes.
        /// </summary>
        public static void EliminarAccionesEnajenadas(FurEnajenacionesDsoAccDto Dto)
        {
            // Declared outside the try so the catch block can still reach the transaction and roll
            // it back.
            System.Data.Entity.DbContextTransaction transactionScope = null;
            try
            {
                using (UnitOfWork uow = new UnitOfWork())
                {
                    // Serializable isolation keeps other transactions from changing the balance
                    // rows between reading them and adding amounts back.
                    using (transactionScope = uow.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        #region Borrado de LogAfecto
                        // Affected log rows are matched only by the calculated disposal id, with
                        // no origin type filter, unlike the exempt and non-income blocks below.
                        IEnumerable<Modelo.ShrT_LogAfecto> collLogAfecto = uow.ShrT_LogAfecto.GetAll().Where(p =>
                           p.Ejc_IdenajenacionCalculada == Dto.Ejc_IdEnajenacionCalculada);

                        if (collLogAfecto.Any())
                        {
                            foreach (var item in collLogAfecto)
                            {
                                IEnumerable<Modelo.ShrT_FurReinversionDetalleSdoAfecto> collItemSaldo = uow.ShrT_FurReinversionDetalleSdoAfecto.
                                    GetAll().Where(p => p.Sda_IdDetalleAfecto == item.sda_IdDetalleAfecto);

                                if (collItemSaldo.Any())
                                {
                                    // SingleOrDefault throws if two balance rows share the detail
                                    // id, which sends control to the catch block.
                                    Modelo.ShrT_FurReinversionDetalleSdoAfecto dta = collItemSaldo.SingleOrDefault();

                                    // A null balance counts as zero, so a balance of null plus a
                                    // logged 25 gives 25, and a balance of 100 plus 25 gives 125.
                                    dta.Sda_DblUtilidadBruta = dta.Sda_DblUtilidadBruta.GetValueOrDefault() + item.UtilidadBruta;
                                    dta.Sda_DblUtilidadNetaConCredito = dta.Sda_DblUtilidadNetaConCredito.GetValueOrDefault() + item.UtilidadNetaConCredito;
                                    dta.Sda_DblUtilidadNetaSinCredito = dta.Sda_DblUtilidadNetaSinCredito.GetValueOrDefault() + item.UtilidadNetaSinCredito;

                                    dta.Sda_DblCreditoConDerecho = dta.Sda_DblCreditoConDerecho.GetValueOrDefault() + item.CreditoConDerecho;
                                    dta.Sda_DblCreditoSinDerecho = dta.Sda_DblCreditoSinDerecho.GetValueOrDefault() + item.CreditoSinDerecho;
                                    dta.Sda_DblCreditoExteriorArt21 = dta.Sda_DblCreditoExteriorArt21.GetValueOrDefault() + item.CreditoArt21;

                                    dta.Sda_DblIncremento = dta.Sda_DblIncremento.GetValueOrDefault() + item.Incremento;
                                    // The log row is deleted only inside this branch, so a log row
                                    // whose balance detail row is not found stays in place.
                                    uow.ShrT_LogAfecto.Delete(item);
                                }
                            }
                            // Saving here makes this block's changes visible to the later queries
                            // in the same transaction; they are still undone if the commit is
                            // never reached.
                            uow.Save();
                        }
                        #endregion

                        #region Borrado de LogExento
                        // Exempt log rows must match both the calculated disposal id and the
                        // origin type in Dto.Tipo.
                        IEnumerable<Modelo.ShrT_LogExento> collExento = uow.ShrT_LogExento.GetAll().Where(p => p.Ejc_IdenajenacionCalculada == Dto.Ejc_IdEnajenacionCalculada
                                && p.VieneDe == Dto.Tipo);

                        if (collExento.Any())
                        {
                            foreach (var item in collExento)
                            {
                                IEnumerable<Modelo.ShrT_FurReinversionDetalleSdoExento> collItemSaldo = uow.ShrT_FurReinversionDetalleSdoExento.
                                    GetAll().Where(p => p.Sde_IdDetalleExento == item.Sde_IdDetalleExento);

                                if (collItemSaldo.Any())
                                {
                                    // The exempt balance gets back the gross profit, the increment
                                    // and the three credit amounts; it has no net profit fields to
                                    // restore.
                                    Modelo.ShrT_FurReinversionDetalleSdoExento ext = collItemSaldo.SingleOrDefault();

                                    ext.Sde_DblUtilidadBruta = ext.Sde_DblUtilidadBruta.GetValueOrDefault() + item.UtilidadBruta;
                                    ext.Sde_DblIncremento = ext.Sde_DblIncremento.GetValueOrDefault() + item.Incremento;

                                    ext.Sde_DblCreditoExteriorArt21 = ext.Sde_DblCreditoExteriorArt21.GetValueOrDefault() + item.CreditoArt21;
                                    ext.Sde_DblCreditoSinDerecho = ext.Sde_DblCreditoSinDerecho.GetValueOrDefault() + item.CreditoSinDerecho;
                                    ext.Sde_DblCreditoConDerecho = ext.Sde_DblCreditoConDerecho.GetValueOrDefault() + item.CreditoConDerecho;
                                    uow.ShrT_LogExento.Delete(item);
                                }
                            }
                            uow.Save();
                        }
                        #endregion

                        #region Borrado de LogNoRenta

                        // Non-income log rows use the same two filters as the exempt block.
                        IEnumerable<Modelo.ShrT_LogNoRenta> collNorenta = uow.ShrT_LogNoRenta.GetAll().Where(p => p.Ejc_IdenajenacionCalculada == Dto.Ejc_IdEnajenacionCalculada
                                     && p.VieneDe == Dto.Tipo);

                        if (collNorenta.Any())
                        {
                            foreach (var item in collNorenta)
                            {
                                IEnumerable<Modelo.ShrT_FurReinversionDetalleSdoNoRenta> collNoRenSal = uow.ShrT_FurReinversionDetalleSdoNoRenta.GetAll()
                                    .Where(p => p.Sdd_IdDetalleNoRenta == item.Sdd_IdDetalleNoRenta);

                                if (collNoRenSal.Any())
                                {
                                    Modelo.ShrT_FurReinversionDetalleSdoNoRenta norenta = collNoRenSal.SingleOrDefault();

                                    // Each non-income log field is added to its matching balance
                                    // field in the same way, with null balances treated as zero.
                                    norenta.Sdd_DbIngresoNoRenta = norenta.Sdd_DbIngresoNoRenta.GetValueOrDefault() + item.Sdd_BdingresoNoRenta;
                                    norenta.Sdd_DbIngresoExcesoRetiros = norenta.Sdd_DbIngresoExcesoRetiros.GetValueOrDefault() + item.sdd_DbIngresoExesoRetiros;
                                    norenta.Rdd_DbMontoRetiroIngNoRtaAis = norenta.Rdd_DbMontoRetiroIngNoRtaAis.GetValueOrDefault() + item.Rdd_DbIngresoNoRentaAis;
                                    uow.ShrT_LogNoRenta.Delete(item);
                                }
                            }
                            uow.Save();
                        }

                        #endregion

                        #region Borrado de ReinversionDetalleTotales

                        IEnumerable<Modelo.ShrT_FurReinversionDetalleTotales> collTotales = uow.ShrT_FurReinversionDetalleTotales.GetAll()
                            .Where(p => p.Rdt_IdDetalleTotales == Dto.Rdt_IdDetalleTotales);

                        if (collTotales.Any())
                        {
                            // The totals detail row is only used to reach its single related share
                            // balance row.
                            Modelo.ShrT_FurAccionesCompradasSdo FurAccion = collTotales.SingleOrDefault().ShrT_FurAccionesCompradasSdo.SingleOrDefault();
                            // Adds the sold shares back, so a balance of 400 after selling 100
                            // returns to 500. This change is written by the final Save.
                            FurAccion.Asd_TotalSaldoAcciones = FurAccion.Asd_TotalSaldoAcciones + Dto.VentaAcciones;
                        }

                        #endregion

                        #region Borrado de ShrFurReajusteEnajenaciones

                        IEnumerable<Modelo.ShrT_FurReajusteEnajenaciones> collReajusteEnajenacion = uow.ShrT_FurReajusteEnajenaciones.GetAll()
                               .Where(p => p.Ejc_IdEnajenacionCalculada == Dto.Ejc_IdEnajenacionCalculada);
                        if (collReajusteEnajenacion.Any())
                        {
                            // The adjustment row for this disposal is removed only if it exists;
                            // more than one match throws.
                            Modelo.ShrT_FurReajusteEnajenaciones regreso = collReajusteEnajenacion.SingleOrDefault();
                            uow.ShrT_FurReajusteEnajenaciones.Delete(regreso);
                        }

                        #endregion

                        #region Borrado de ShrFurEnajenaciones Calculadas

                        IEnumerable<Modelo.ShrT_FurEnajenacionesCalculadas> collEnajenacioncalc = uow.ShrT_FurEnajenacionesCalculadas.GetAll()
                            .Where(p => p.Ejc_IdEnajenacionCalculada == Dto.Ejc_IdEnajenacionCalculada);
                        if (collEnajenacioncalc.Any())
                        {
                            // The calculated disposal row itself is deleted last, after every
                            // dependent record has been handled.
                            Modelo.ShrT_FurEnajenacionesCalculadas eliminar = collEnajenacioncalc.SingleOrDefault();
                            uow.ShrT_FurEnajenacionesCalculadas.Delete(eliminar);
                        }

                        #endregion
                        // Writes the share balance update and the two deletions above in one save.
                        uow.Save();
                        // Only this Commit makes any of the earlier saves permanent.
                        transactionScope.Commit();
                    }

                }
            }
            catch (Exception e)
            {
                // The transaction variable is still null if the failure happened before
                // BeginTransaction returned.
                if (transactionScope != null)
                    transactionScope.RollbackSiPendiente();
                ExceptionPolicy.HandleException(e, "DAL");
                // The original exception is kept as the inner exception and its message is reused,
                // so callers always receive a SelnoRixException tagged "DAL".
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }
    }
}
