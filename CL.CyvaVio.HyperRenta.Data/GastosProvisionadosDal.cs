/*
 * Reads and saves provisioned-expense records and their "no afecto" detail records through a
 * UnitOfWork, mapping entity rows to DTOs and back. Each save method runs in one serializable
 * transaction and works in three passes: it creates or updates the records (for provisioned
 * expenses, also the per-partner imputations), then adjusts the balance of each linked
 * owed-addition row, then deletes the listed records and returns their paid amounts to those
 * balances. If a balance would fall below zero, the whole transaction is rolled back and the
 * method returns null. Each method sends failures to the "DAL" exception policy and rethrows them
 * as SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using System.Data;
using System.Data.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Stateless: each method opens and disposes its own UnitOfWork, so no context or tracked
    /// entity is shared between calls.
    /// </summary>
    public static class GastosProvisionadosDal
    {

        #region Pagos provisionados

        /// <summary>
        /// Returns the provisioned-expense records of one contributor structure, or of all
        /// structures when idEstructContrib is null, each with its partner imputations, sorted by
        /// Id.
        /// </summary>
        public static List<AgregadosPagProvDto> ObtenerGastoProvisionados(int? idEstructContrib)
        {
            var lstGastoProv = new List<AgregadosPagProvDto>();

            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    #region Obtener Estructura

                    // The "idEstructContrib == null" branch makes a null argument match every row
                    // instead of only rows with a null Eco_Id.
                    var queryGastoProv = unitOfWork.ShrT_GastoProvisionado.GetAll().Where(p => p.Eco_Id == idEstructContrib || (idEstructContrib == null));

                    if (queryGastoProv.Any())
                    {
                        var listaCompSoc = new List<CompSocietDto>();
                        // Imputations are loaded only for a given structure, in one call for the
                        // whole node; with a null argument every DTO keeps the empty list set
                        // below.
                        if (idEstructContrib != null)
                            listaCompSoc = CompSocietDal.ObtenerImputacionSocioByNodo(idEstructContrib, (int)Enumerador.enuDDJJEstructura.gastoOtras);

                        foreach (var item in queryGastoProv)
                        {
                            var itemDto = new AgregadosPagProvDto();

                            itemDto.Id = item.Gpr_Id;
                            itemDto.IdAgregadoAdeudado = item.Agr_Id;
                            itemDto.IdEstructContrib = item.Eco_Id;
                            itemDto.AnnioProv = Convert.ToInt32(item.Gpr_AnnioProv);
                            itemDto.Descripcion = item.Gpr_Descripcion;
                            itemDto.SaldoProv = item.Gpr_SaldoProv;
                            itemDto.MontoPagado = item.Gpr_MontoPagado;
                            itemDto.FechaPago = item.Gpr_FechaPago;
                            itemDto.MontoPagadoAct = item.Gpr_MontoPagadoAct;
                            itemDto.Asignable = item.Gpr_Asignable;
                            itemDto.ListaImputacionSocios = new List<CompSocietDto>();

                            // Only records linked to an owed addition get the two balance fields;
                            // the rest leave them unset.
                            if (itemDto.IdAgregadoAdeudado != null)
                            {
                                itemDto.SaldoAnnioSiguienteAgregado = item.ShrT_AgregadoAdeudado.Agr_SaldoMonto;
                                // The stored balance already has this record's payment taken off,
                                // so adding it back gives the balance before the payment: a stored
                                // balance of 400 with 100 paid shows 500 here and 400 as next
                                // year's balance. MontoPagado must hold a value here.
                                itemDto.SaldoAgrActual = item.ShrT_AgregadoAdeudado.Agr_SaldoMonto + itemDto.MontoPagado.Value;
                            }

                            // Picks this record's imputations from the preloaded list in memory,
                            // matching on the expense Id.
                            var lstItemCompSoc = listaCompSoc.Where(p => p.IdGastoProvisionado == itemDto.Id);

                            if (lstItemCompSoc.Any())
                                itemDto.ListaImputacionSocios = lstItemCompSoc.ToList();

                            lstGastoProv.Add(itemDto);
                        }
                    }

                    unitOfWork.Save();

                    #endregion
                }

                // Sorting by Id puts the rows in creation order, whatever order the query returned
                // them in.
                return lstGastoProv.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                // The handling policy runs first, such as logging. The exception is always
                // rethrown, wrapped as SelnoRixException.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Saves the caller's full list for one structure and returns it sorted by Id with new Ids
        /// filled in, or null when a linked balance would go negative. Items with Id 0 are created,
        /// others updated; listaEliminados holds the Ids of records to delete.
        /// </summary>
        public static List<AgregadosPagProvDto> GuardarGastoProvisionados(int idEstructContrib, List<AgregadosPagProvDto> listDto, List<int> listaEliminados)
        {
            DbContextTransaction dbCtxTran = null;

            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // Serializable isolation keeps other transactions from changing the rows this
                    // one reads until the commit, which matters because balances are read and
                    // rewritten in separate steps. The transaction is assigned to the outer
                    // variable so the catch block can roll it back.
                    using (dbCtxTran = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        #region Actualizar

                        foreach (var itemDto in listDto)
                        {
                            // Both flags are reset on every item so values sent by the caller
                            // cannot leak into the balance pass below, which reads only these.
                            itemDto.MontoDifPag = 0;
                            itemDto.NuevoAgregadoPagProv = false;

                            // Id 0 marks an item that has no row yet.
                            if (itemDto.Id != 0)
                            {//Actualizar
                                var query = unitOfWork.ShrT_GastoProvisionado.GetAll().Where(p => p.Gpr_Id == itemDto.Id);
                                // The Id is expected to exist. If it does not, itemDal is null,
                                // the exception rolls back the whole save, and it surfaces as
                                // SelnoRixException.
                                var itemDal = query.SingleOrDefault();

                                // Difference is old paid minus new paid: a record paid 100 and now
                                // saved with 150 gives -50, which the balance pass later takes off
                                // the owed addition.
                                itemDto.MontoDifPag = itemDal.Gpr_MontoPagado - itemDto.MontoPagado.Value;

                                // The record is being moved to another owed addition, or linked or
                                // unlinked. The old addition gets back the whole amount paid
                                // before, and the difference is replaced below.
                                if (itemDal.Agr_Id != itemDto.IdAgregadoAdeudado)
                                {
                                    var idAgrAnterior = itemDal.Agr_Id;
                                    if (idAgrAnterior != null)
                                    {
                                        var agregadoAnt = unitOfWork.ShrT_AgregadoAdeudado.GetAll().Where(p => p.Agr_Id == idAgrAnterior).SingleOrDefault();
                                        agregadoAnt.Agr_SaldoMonto = agregadoAnt.Agr_SaldoMonto + itemDal.Gpr_MontoPagado;
                                    }
                                    // After a move the new addition carries the whole new payment,
                                    // so the balance pass takes the full amount: moving a 150
                                    // payment sets this to -150.
                                    itemDto.MontoDifPag = -itemDto.MontoPagado.Value;
                                }

                                itemDal.Agr_Id = itemDto.IdAgregadoAdeudado;
                                itemDal.Gpr_AnnioProv = Convert.ToDecimal(itemDto.AnnioProv);
                                itemDal.Gpr_Descripcion = itemDto.Descripcion;
                                itemDal.Gpr_SaldoProv = itemDto.SaldoProv.Value;
                                itemDal.Gpr_MontoPagado = itemDto.MontoPagado.Value;
                                itemDal.Gpr_FechaPago = itemDto.FechaPago.Value;
                                itemDal.Gpr_MontoPagadoAct = itemDto.MontoPagadoAct.Value;
                                itemDal.Gpr_Asignable = itemDto.Asignable;

                                unitOfWork.Save();
                            }
                            else
                            {//Crear
                                itemDto.NuevoAgregadoPagProv = true;
                                var itemDal = new ShrT_GastoProvisionado();
                                itemDal.Eco_Id = idEstructContrib;
                                itemDal.Agr_Id = itemDto.IdAgregadoAdeudado;
                                itemDto.IdEstructContrib = idEstructContrib;
                                itemDal.Gpr_AnnioProv = Convert.ToDecimal(itemDto.AnnioProv);
                                itemDal.Gpr_Descripcion = itemDto.Descripcion;
                                itemDal.Gpr_SaldoProv = itemDto.SaldoProv.Value;
                                itemDal.Gpr_MontoPagado = itemDto.MontoPagado.Value;
                                itemDal.Gpr_FechaPago = itemDto.FechaPago.Value;
                                itemDal.Gpr_MontoPagadoAct = itemDto.MontoPagadoAct.Value;
                                itemDal.Gpr_Asignable = itemDto.Asignable;

                                unitOfWork.ShrT_GastoProvisionado.Add(itemDal);
                                unitOfWork.Save();

                                // The Id is read back after Save so the imputation code and the
                                // returned list refer to the new row.
                                itemDto.Id = itemDal.Gpr_Id;
                            }

                            #region CompSoc

                            // Deferred query; it runs again at each use below, so later uses see
                            // the deletions made in between.
                            var queryImpSoc = unitOfWork.ShrT_ImputacionSocio.GetAll().Where(p => p.Gpr_Id == itemDto.Id);
                            if (queryImpSoc.Any())
                            {
                                // An empty list from the caller means every stored imputation of
                                // this record is removed.
                                if (!itemDto.ListaImputacionSocios.Any())
                                {
                                    unitOfWork.ShrT_ImputacionSocio.DeleteRange(
                                       unitOfWork.ShrT_ImputacionSocio.GetAll().Where(p => p.Gpr_Id == itemDto.Id)
                                   );
                                    unitOfWork.Save();
                                }

                                if (itemDto.ListaImputacionSocios.Any())
                                {
                                    // Removes the stored imputations whose Id is not in the
                                    // caller's list; the ones still listed are updated in the next
                                    // loop.
                                    foreach (ShrT_ImputacionSocio itemImpSoc in queryImpSoc)
                                    {
                                        var acc = itemDto.ListaImputacionSocios.Where(p => p.IdImputacionSocio == itemImpSoc.Ims_Id);

                                        if (!acc.Any())
                                        {
                                            unitOfWork.ShrT_ImputacionSocio.Delete(itemImpSoc);
                                            unitOfWork.Save();
                                        }
                                    }
                                }
                            }

                            if (itemDto.ListaImputacionSocios.Any())
                            {
                                foreach (var imp in itemDto.ListaImputacionSocios)
                                {
                                    // A nonzero Id must belong to this record: queryImpSoc is
                                    // filtered by Gpr_Id, so another record's imputation Id gives
                                    // null here.
                                    if (imp.IdImputacionSocio != 0)
                                    {//editar
                                        var compSoc = queryImpSoc.Where(p => p.Ims_Id == imp.IdImputacionSocio).SingleOrDefault();

                                        compSoc.Ims_MontoHist = imp.MontoHistorico.GetValueOrDefault();
                                        compSoc.Ims_Monto = imp.MontoImputado.Value;
                                        compSoc.Ims_Fecha = imp.FechaImputacion;
                                        compSoc.Ims_PorcentSuscrito = imp.PorcentajeMontSus;
                                        compSoc.Ims_PorcentPagado = imp.PorcentajeMontPag;
                                        compSoc.Ims_PorcentAsignado = imp.PorcentajeImputado;

                                        unitOfWork.Save();
                                    }
                                    else
                                    {//new
                                        var compSoc = new ShrT_ImputacionSocio();
                                        compSoc.Sac_Id = imp.IdSocAcc;
                                        // Only the expense link is set; the other two parent links
                                        // are left empty for imputations created here.
                                        compSoc.Itv_id = null;
                                        compSoc.Dnd_Id = null;
                                        compSoc.Gpr_Id = itemDto.Id;
                                        compSoc.Ims_MontoHist = imp.MontoHistorico.GetValueOrDefault();
                                        compSoc.Ims_Monto = imp.MontoImputado.Value;
                                        compSoc.Ims_Fecha = imp.FechaImputacion;
                                        compSoc.Ims_PorcentSuscrito = imp.PorcentajeMontSus;
                                        compSoc.Ims_PorcentPagado = imp.PorcentajeMontPag;
                                        compSoc.Ims_PorcentAsignado = imp.PorcentajeImputado;

                                        unitOfWork.ShrT_ImputacionSocio.Add(compSoc);
                                        unitOfWork.Save();
                                        // The new Id is written back into the caller's DTO so the
                                        // returned list can be saved again without duplicating the
                                        // row.
                                        imp.IdImputacionSocio = compSoc.Ims_Id;
                                    }

                                }
                            }

                            #endregion
                        }

                        #endregion

                        #region Actualizar Monto y Saldo Aggregado

                        // Runs after every record has been saved, so new records already have
                        // their Id. A new record takes its whole paid amount off the balance; an
                        // edited one applies only the difference. The edited record may now point
                        // to a different owed addition from the one it had before; then its whole
                        // paid amount is taken, and the earlier one's balance was restored above.
                        foreach (var item in listDto.Where(p => p.IdAgregadoAdeudado != null))
                        {
                            var query = unitOfWork.ShrT_AgregadoAdeudado.GetAll().Where(p => p.Agr_Id == item.IdAgregadoAdeudado);
                            var itemDal = query.SingleOrDefault();

                            if (item.NuevoAgregadoPagProv)
                            {//nuevo
                                itemDal.Agr_SaldoMonto = itemDal.Agr_SaldoMonto - item.MontoPagado.Value;
                            }
                            else
                            {
                                // A negative difference means more was paid, so the balance falls:
                                // balance 500 with difference -50 becomes 450; difference +30
                                // (less paid) gives 530.
                                if (item.MontoDifPag < 0)
                                    itemDal.Agr_SaldoMonto = itemDal.Agr_SaldoMonto - Math.Abs(item.MontoDifPag);
                                else
                                    itemDal.Agr_SaldoMonto = itemDal.Agr_SaldoMonto + Math.Abs(item.MontoDifPag);
                            }

                            // Any negative balance undoes every change in this call, including
                            // rows created and saved above; the caller sees only the null result.
                            if (itemDal.Agr_SaldoMonto < 0)
                            {//Rollback
                                dbCtxTran.Rollback();
                                return null;
                            }
                            else
                                unitOfWork.Save();
                        }

                        #endregion

                        #region Eliminar Registros

                        // Deletions run after the balance check, so amounts returned by deleted
                        // records do not count toward that check.
                        foreach (var idGpr in listaEliminados)
                        {
                            var lst = unitOfWork.ShrT_GastoProvisionado.GetAll().Where(p => p.Gpr_Id == idGpr);

                            if (lst.Any())
                            {
                                foreach (var item in lst)
                                {
                                    if (item.Agr_Id != null)
                                    {
                                        var agregado = unitOfWork.ShrT_AgregadoAdeudado.GetAll().Where(p => p.Agr_Id == item.Agr_Id).SingleOrDefault();
                                        // Deleting a linked record returns its whole paid amount
                                        // to the owed addition before the row goes away.
                                        agregado.Agr_SaldoMonto = agregado.Agr_SaldoMonto + item.Gpr_MontoPagado;

                                        unitOfWork.Save();
                                    }


                                    // The record's imputations are removed before the record
                                    // itself so none keeps pointing at a deleted expense.
                                    unitOfWork.ShrT_ImputacionSocio.DeleteRange(
                                       unitOfWork.ShrT_ImputacionSocio.GetAll().Where(p => p.Gpr_Id == item.Gpr_Id)
                                   );
                                    unitOfWork.ShrT_GastoProvisionado.Delete(item);
                                    unitOfWork.Save();
                                }
                            }
                        }

                        #endregion

                        #region Actualizar Monto pagado Acumulado de la Estructura

                        var queryEstruct = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.Eco_Id == idEstructContrib);

                        var temp = queryEstruct.SingleOrDefault();

                        // Sums the current paid amounts of the saved list only; deleted records
                        // are not in it. Nulls are skipped and an empty list sums to 0: items of
                        // 100, null and 250 give 350.
                        var gas = listDto.Sum(p => p.MontoPagadoAct);

                        var temp1 = gas.GetValueOrDefault();

                        // A zero total is stored as null rather than 0.
                        if (temp1 == 0)
                            temp.Eco_MonTotAcum = null;
                        else
                            temp.Eco_MonTotAcum = temp1;

                        unitOfWork.Save();

                        #endregion

                        // Commit comes only after all three passes and the structure total, so a
                        // failure anywhere leaves the database unchanged.
                        dbCtxTran.Commit();
                    }

                }

                return listDto.OrderBy(p => p.Id).ToList();


            }
            catch (Exception ex)
            {
                //Rollback
                if (dbCtxTran != null)
                    dbCtxTran.RollbackSiPendiente();

                // dbCtxTran is null only if the failure came before BeginTransaction returned;
                // otherwise a rollback is tried before the policy runs.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        #endregion

        #region GastoProvNoAfecto

        /// <summary>
        /// Returns the "no afecto" headers, or all of them when id is null, each with the total
        /// current paid amount of its details for one contributor, sorted by Id.
        /// </summary>
        public static List<AgregadosPagProvCabeceraDto> ObtenerGastoProvNoAfectoCabecera(int? id, int idContrib)
        {
            var lstCabDto = new List<AgregadosPagProvCabeceraDto>();

            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    #region Obtener Cabcera

                    // A null id matches every header through the "id == null" branch.
                    var queryGastoProv = unitOfWork.ShrT_GastoProvNoAfecto.GetAll().Where(p => p.Gna_Id == id || (id == null));

                    if (queryGastoProv.Any())
                    {
                        foreach (var item in queryGastoProv)
                        {
                            var itemDto = new AgregadosPagProvCabeceraDto();

                            itemDto.Id = item.Gna_Id;
                            itemDto.CodigoAgregadoAdeudado = item.Tad_IdITem;
                            itemDto.Descripcion = item.Gna_Descripcion;
                            // The detail list stays empty here; details come from
                            // ObtenerGastoProvNoAfectoDetalle.
                            itemDto.AgregadoPagProvDetalle = new List<AgregadosPagProvDto>();

                            // Only details of idContrib are summed: details of 80 and 120 for this
                            // contributor and 500 for another give 200. A header with no matching
                            // details gets 0.
                            itemDto.MontoAcumDet = item.ShrT_GastoProvNoAfectoDetalle.Where(b => b.Cnt_Id == idContrib).
                                                        Sum(p => p.Gnd_MontoPagadoAct);

                            lstCabDto.Add(itemDto);
                        }
                    }

                    unitOfWork.Save();

                    #endregion
                }

                return lstCabDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns one contributor's detail records under one header, or under all headers when
        /// idCab is null, sorted by Id.
        /// </summary>
        public static List<AgregadosPagProvDto> ObtenerGastoProvNoAfectoDetalle(int? idCab, int idContrib)
        {
            var dtoGastProv = new List<AgregadosPagProvDto>();

            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    #region Obtener Detalle

                    // The contributor filter always applies; only the header filter can be lifted
                    // with a null idCab.
                    var queryGastoProv = unitOfWork.ShrT_GastoProvNoAfectoDetalle.GetAll().
                                                            Where(p => (p.Gna_Id == idCab || (idCab == null)) && p.Cnt_Id == idContrib);

                    if (queryGastoProv.Any())
                    {
                        foreach (var item in queryGastoProv)
                        {
                            var itemDto = new AgregadosPagProvDto();

                            itemDto.Id = item.Gnd_Id;
                            itemDto.IdAgregadoAdeudado = item.Agr_Id;
                            itemDto.IdContrib = item.Cnt_Id;
                            itemDto.AnnioProv = Convert.ToInt32(item.Gnd_AnnioProv);
                            itemDto.Descripcion = item.Gnd_Descripcion;
                            itemDto.SaldoProv = item.Gnd_SaldoProv;
                            itemDto.MontoPagado = item.Gnd_MontoPagado;
                            itemDto.FechaPago = item.Gnd_FechaPago;
                            itemDto.MontoPagadoAct = item.Gnd_MontoPagadoAct;

                            if (itemDto.IdAgregadoAdeudado != null)
                            {
                                itemDto.SaldoAnnioSiguienteAgregado = item.ShrT_AgregadoAdeudado.Agr_SaldoMonto;
                                // As for provisioned expenses, the stored balance plus this
                                // payment gives the balance before it: 300 stored and 50 paid
                                // shows 350.
                                itemDto.SaldoAgrActual = item.ShrT_AgregadoAdeudado.Agr_SaldoMonto + itemDto.MontoPagado.Value;
                            }

                            dtoGastProv.Add(itemDto);
                        }
                    }

                    unitOfWork.Save();

                    #endregion
                }

                return dtoGastProv.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Saves one contributor's details under header idCab with the same three passes as
        /// GuardarGastoProvisionados, but without partner imputations or a structure total. Returns
        /// null when a linked balance would go negative.
        /// </summary>
        public static List<AgregadosPagProvDto> GuardarGastoProvNoAfectoDetalle(int idContrib, int idCab, List<AgregadosPagProvDto> listDto, List<int> listaEliminados)
        {
            DbContextTransaction dbCtxTran = null;

            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    using (dbCtxTran = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        #region Actualizar

                        foreach (var itemDto in listDto)
                        {
                            itemDto.MontoDifPag = 0;
                            itemDto.NuevoAgregadoPagProv = false;

                            if (itemDto.Id != 0)
                            {//Actualizar
                                var query = unitOfWork.ShrT_GastoProvNoAfectoDetalle.GetAll().Where(p => p.Gnd_Id == itemDto.Id);
                                var itemDal = query.SingleOrDefault();

                                // Old paid minus new paid, as in the provisioned-expense save: 200
                                // saved as 120 gives +80, which the balance pass gives back to the
                                // owed addition.
                                itemDto.MontoDifPag = itemDal.Gnd_MontoPagado - itemDto.MontoPagado.Value;
                                if (itemDal.Agr_Id != itemDto.IdAgregadoAdeudado)
                                {
                                    var idAgrAnterior = itemDal.Agr_Id;
                                    if (idAgrAnterior != null)
                                    {
                                        var agregadoAnt = unitOfWork.ShrT_AgregadoAdeudado.GetAll().Where(p => p.Agr_Id == idAgrAnterior).SingleOrDefault();
                                        agregadoAnt.Agr_SaldoMonto = agregadoAnt.Agr_SaldoMonto + itemDal.Gnd_MontoPagado;
                                    }
                                    itemDto.MontoDifPag = -itemDto.MontoPagado.Value;
                                }
                                itemDal.Agr_Id = itemDto.IdAgregadoAdeudado;
                                // An updated detail is placed under idCab even if it was stored
                                // under another header.
                                itemDal.Gna_Id = idCab;
                                itemDal.Gnd_AnnioProv = Convert.ToDecimal(itemDto.AnnioProv);
                                itemDal.Gnd_Descripcion = itemDto.Descripcion;
                                itemDal.Gnd_SaldoProv = itemDto.SaldoProv.Value;
                                itemDal.Gnd_MontoPagado = itemDto.MontoPagado.Value;
                                itemDal.Gnd_FechaPago = itemDto.FechaPago.Value;
                                itemDal.Gnd_MontoPagadoAct = itemDto.MontoPagadoAct.Value;
                                unitOfWork.Save();
                            }
                            else
                            {//Crear
                                itemDto.NuevoAgregadoPagProv = true;
                                var itemDal = new ShrT_GastoProvNoAfectoDetalle();
                                itemDal.Cnt_Id = idContrib;
                                itemDal.Gna_Id = idCab;
                                itemDal.Agr_Id = itemDto.IdAgregadoAdeudado;
                                itemDal.Gnd_AnnioProv = Convert.ToDecimal(itemDto.AnnioProv);
                                itemDal.Gnd_Descripcion = itemDto.Descripcion;
                                itemDal.Gnd_SaldoProv = itemDto.SaldoProv.Value;
                                itemDal.Gnd_MontoPagado = itemDto.MontoPagado.Value;
                                itemDal.Gnd_FechaPago = itemDto.FechaPago.Value;
                                itemDal.Gnd_MontoPagadoAct = itemDto.MontoPagadoAct.Value;

                                unitOfWork.ShrT_GastoProvNoAfectoDetalle.Add(itemDal);
                                unitOfWork.Save();

                                // The Id is read back after Save so the returned list holds the
                                // new row's key.
                                itemDto.Id = itemDal.Gnd_Id;
                            }
                        }

                        #endregion

                        #region Actualizar Monto y Saldo Aggregado

                        // Runs once every detail is saved; new details take their whole payment
                        // off the balance, edited ones only the difference, and moved ones their
                        // whole new payment.
                        foreach (var item in listDto.Where(p => p.IdAgregadoAdeudado != null))
                        {
                            var query = unitOfWork.ShrT_AgregadoAdeudado.GetAll().Where(p => p.Agr_Id == item.IdAgregadoAdeudado);
                            var itemDal = query.SingleOrDefault();

                            if (item.NuevoAgregadoPagProv)
                            {//nuevo
                                itemDal.Agr_SaldoMonto = itemDal.Agr_SaldoMonto - item.MontoPagado.Value;
                            }
                            else
                            {
                                if (item.MontoDifPag < 0)
                                    itemDal.Agr_SaldoMonto = itemDal.Agr_SaldoMonto - Math.Abs(item.MontoDifPag);
                                else
                                    itemDal.Agr_SaldoMonto = itemDal.Agr_SaldoMonto + Math.Abs(item.MontoDifPag);
                            }

                            // A negative balance rolls back every change in this call, including
                            // details created above, and the method returns null.
                            if (itemDal.Agr_SaldoMonto < 0)
                            {//Rollback
                                dbCtxTran.Rollback();
                                return null;
                            }
                            else
                                unitOfWork.Save();
                        }

                        #endregion


                        #region Eliminar Registros

                        // Deleted details return their paid amounts after the negative-balance
                        // check, so those amounts do not count toward it.
                        foreach (var idGnd in listaEliminados)
                        {
                            var lst = unitOfWork.ShrT_GastoProvNoAfectoDetalle.GetAll().Where(p => p.Gnd_Id == idGnd);

                            if (lst.Any())
                            {
                                foreach (var item in lst)
                                {
                                    if (item.Agr_Id != null)
                                    {
                                        var agregado = unitOfWork.ShrT_AgregadoAdeudado.GetAll().Where(p => p.Agr_Id == item.Agr_Id).SingleOrDefault();
                                        agregado.Agr_SaldoMonto = agregado.Agr_SaldoMonto + item.Gnd_MontoPagado;

                                        unitOfWork.Save();
                                    }

                                    // Details have no imputations here, so the row is deleted
                                    // right after its balance is restored.
                                    unitOfWork.ShrT_GastoProvNoAfectoDetalle.Delete(item);
                                    unitOfWork.Save();
                                }
                            }
                        }

                        #endregion

                        // Commit runs only after the update, balance and delete passes all
                        // succeed.
                        dbCtxTran.Commit();
                    }
                }

                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                //Rollback
                if (dbCtxTran != null)
                    dbCtxTran.RollbackSiPendiente();

                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        #endregion
    }
}
