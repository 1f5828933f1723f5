/*
 * Reads and saves the credits for received withdrawals and dividends of the contributor held in
 * VarGlobal.IdContribuyente. It also writes the totals of those credits into that contributor's
 * structure rows. ObtenerCredRetDivRecibidos maps the stored rows to DTOs.
 * GuardarCredRetDivRecibidos inserts or updates each DTO, deletes the listed ids, and then sums
 * the DTO amounts into two structure nodes. The nodes are chosen from the contributor's regime.
 * The save runs in one serializable transaction, and the catch block logs the error, rolls back
 * and rethrows it wrapped in SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Util;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;
using System.Data.Entity;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Every query here is scoped by the static VarGlobal.IdContribuyente, so that value must be
    /// set before either method is called.
    /// </summary>
    public static class CredRetDivRecibidosDal
    {
        /// <summary>
        /// Listar
        /// </summary>
        /// <returns></returns>
        public static List<CredRetDivRecibidosDto> ObtenerCredRetDivRecibidos()
        {
            try
            {
                // The list stays empty when the contributor has no rows, so callers get an empty
                // list, not null.
                var lista = new List<CredRetDivRecibidosDto>();

                using (var uow = new UnitOfWork())
                {
                    // The filter keeps only rows of the current contributor, whatever other
                    // contributors have stored.
                    var datos = uow.ShrT_CredRetDivRecib.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente);

                    if (datos.Any())
                    {
                        foreach (var t in datos)
                        {
                            var item = new CredRetDivRecibidosDto();

                            item.Id = t.Crd_Id;
                            item.IdContrib = t.Cnt_Id;
                            item.Fecha = t.Crd_Fecha;
                            item.Detalle = t.Crd_Detalle;
                            item.MontoContraIdpc = t.Crd_MontoCredContraIdpc;
                            item.MontoContraIf = t.Crd_MontoCredContraIf;
                            
                            lista.Add(item);
                        }
                    }
                    uow.Save();
                }
                // The result is sorted by Id, so rows come out in the order the database assigned
                // their keys.
                return lista.OrderBy(p=> p.Id).ToList();

            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                // The original exception is logged by the "DAL" policy and then rethrown wrapped,
                // so callers only see SelnoRixException.
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }


        /// <summary>
        /// Guardar cada registro Id = 0 insertar Id != 0 actualizar, eliminar los idsEliminados
        /// </summary>
        /// <param name="listDto">Lista de créditos por retiros y dividendos recibidos</param>
        /// <param name="listaEliminados">Lista de Id de registros que se eliminaron en la grilla</param>
        /// <returns></returns>
        public static List<CredRetDivRecibidosDto> GuardarCredRetDivRecibidos(List<CredRetDivRecibidosDto> listDto, List<int> listaEliminados)
        {
            // The transaction is declared outside the try block so the catch block can still reach
            // it and roll it back.
            DbContextTransaction transaction = null;
            try
            {
                using (var uow = new UnitOfWork())
                {
                    // Serializable isolation keeps the updates, inserts, deletes and total writes
                    // from mixing with other writers until Commit.
                    using (transaction = uow.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        foreach (var dto in listDto)
                        {
                            // An Id of 0 marks a row the grid has not yet saved, and any other Id
                            // names an existing row to update.
                            if (dto.Id != 0)
                            {
                                var datos = uow.ShrT_CredRetDivRecib.GetAll().Where(p => p.Crd_Id == dto.Id).SingleOrDefault();

                                // Fecha, MontoContraIdpc and MontoContraIf must have values here,
                                // because reading Value on an empty nullable throws and the whole
                                // save rolls back.
                                datos.Crd_Fecha = dto.Fecha.Value;
                                datos.Crd_Detalle = dto.Detalle;
                                datos.Crd_MontoCredContraIdpc = dto.MontoContraIdpc.Value;
                                datos.Crd_MontoCredContraIf = dto.MontoContraIf.Value;

                                uow.Save();
                            }
                            else
                            {
                                var datos = new ShrT_CredRetDivRecib();
                                datos.Cnt_Id = VarGlobal.IdContribuyente;
                                datos.Crd_Fecha = dto.Fecha.Value;
                                datos.Crd_Detalle = dto.Detalle;
                                datos.Crd_MontoCredContraIdpc = dto.MontoContraIdpc.Value;
                                datos.Crd_MontoCredContraIf = dto.MontoContraIf.Value;

                                uow.ShrT_CredRetDivRecib.Add(datos);
                                // Saving right after Add makes the database assign Crd_Id, which
                                // is then written back into the caller's DTO.
                                uow.Save();
                                // The caller's DTO objects are changed in place, so new rows carry
                                // their real Id in the returned list and in the caller's list.
                                dto.Id = datos.Crd_Id;
                            }
                        }
                        foreach (var idCrd in listaEliminados)
                        {
                            // The loop variable is copied into a local before the query lambda
                            // captures it.
                            var id = idCrd;
                            var delete = uow.ShrT_CredRetDivRecib.GetAll().Where(p => p.Crd_Id == id);
                            // An id that no longer exists is skipped without error, so deleting
                            // the same id twice does no harm.
                            if (delete.Any())
                            {
                                uow.ShrT_CredRetDivRecib.DeleteRange(delete);
                                uow.Save();
                            }
                        }
                        var contribuyente = uow.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();

                        int nodoCredIDPCRetirosDividendos = 0;
                        int nodoCredIgcIaRetDiv = 0;
                        
                        // GetNodo turns the contributor's regime and a key into the Est_Id of the
                        // structure row that receives each total.
                        nodoCredIDPCRetirosDividendos = DrareNor.Constantes.GetNodo(contribuyente.Cnt_Regimen, "CredIDPCRetirosDividendos");
                        nodoCredIgcIaRetDiv = DrareNor.Constantes.GetNodo(contribuyente.Cnt_Regimen, "CredIgcIaRetDiv");

                        var datos2 = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente && p.Est_Id == nodoCredIDPCRetirosDividendos).SingleOrDefault();

                        // The totals come only from the DTOs passed in, with a null amount counted
                        // as 0; for example, amounts 100, null and 50 give 150.
                        var totalContraIdpc = listDto.Sum(p => p.MontoContraIdpc.GetValueOrDefault());
                        if (totalContraIdpc == 0)
                        {
                            // A total of 0 is stored as null rather than 0.
                            datos2.Eco_MonTotAcum = null;
                        }
                        else
                            datos2.Eco_MonTotAcum = totalContraIdpc;

                        uow.Save();

                        var datos3 = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente && p.Est_Id == nodoCredIgcIaRetDiv).SingleOrDefault();

                        var totalContraIf = listDto.Sum(p => p.MontoContraIf.GetValueOrDefault());
                        if (totalContraIf == 0)
                        {
                            datos3.Eco_MonTotAcum = null;
                        }
                        else
                            datos3.Eco_MonTotAcum = totalContraIf;

                        uow.Save();

                        // Commit runs only after both totals are saved, so an error at any earlier
                        // step leaves none of the changes in place.
                        transaction.Commit();
                    }
                }
                return listDto.OrderBy(p=> p.Id).ToList();
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                // Rollback runs after the exception is handled and before it is rethrown wrapped
                // in SelnoRixException.
                if (transaction != null)
                    transaction.RollbackSiPendiente();
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }
    }
}
