/*
 * Stores and reads the value items of one contribution structure, keyed by template item id,
 * structure id and row number, together with the partner imputations attached to each stored
 * value, all through a UnitOfWork and its repositories. GuardarItemsGrilla does the whole save in
 * one serializable transaction. It upserts each DTO's value, reconciles that value's imputations
 * with the DTO list, deletes the rows the caller removed, and finally writes the accumulated total
 * onto the structure record. ObtenerItemsValor maps the stored values back into DTOs.
 * EliminarItemsValorByFila deletes a single row in its own transaction. Each method sends failures
 * through the "DAL" exception policy and rethrows them wrapped in SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Data;
using System.Data.Entity;

namespace CL.CyvaVio.HyperRenta.Data
{
    public class ItemDal
    {
        /// <summary>
        /// Returns the same list it receives, updated in place: every DTO gets the id of its saved
        /// value, and each newly inserted imputation gets its new id.
        /// </summary>
        public static List<ItemPlantillaDto> GuardarItemsGrilla(List<ItemPlantillaDto> listDto, int idEstContrib, List<int> filasEliminadas)
        {
            try
            {
                // Nothing is committed until the end of the block, so an exception before Commit
                // leaves the transaction uncommitted when the using statement disposes it.
                using (var unitOfWork = new UnitOfWork())
                using (var transaction = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                {
                    // Only DTOs flagged ItemPrincipalFrm add to this total. For example, principal
                    // values 100 and 250 give 350, and a final total of 0 is stored as null on the
                    // structure.
                    long? montoTotalAcum = 0;
                    foreach (var item in listDto)
                    {
                        // A stored value matching template item, structure and row is updated in
                        // place; otherwise a new value is created for this item.
                        IEnumerable<Modelo.ShrT_ItemValor> lista = unitOfWork.ShrT_ItemValor.GetAll()
                            .Where(p => p.Ipn_Id == item.Id && p.Eco_Id == idEstContrib && p.Itv_Fila == item.Fila);
                        if (lista.Any())
                        {
                            Modelo.ShrT_ItemValor unItemValor = lista.SingleOrDefault();
                            unItemValor.Itv_Valor = item.Valor;
                            unitOfWork.Save();
                            item.IdItemValor = unItemValor.Itv_Id;
                        }
                        else
                        {
                            // A new value goes one row past the highest row already stored for
                            // this item and structure, or into row 1 when there is none; with rows
                            // 1 and 3 stored it gets row 4. The DTO's own Fila is not used here.
                            int? nroFila = unitOfWork.ShrT_ItemValor.GetAll()
                                .Where(p => p.Ipn_Id == item.Id && p.Eco_Id == idEstContrib).Max(p => p.Itv_Fila);
                            var unItemValor = new Modelo.ShrT_ItemValor();
                            unItemValor.Ipn_Id = item.Id;
                            unItemValor.Eco_Id = idEstContrib;
                            unItemValor.Itv_Valor = item.Valor;
                            unItemValor.Itv_Fila = nroFila==null ? 1 : nroFila.Value + 1;

                            unitOfWork.ShrT_ItemValor.Add(unItemValor);
                            // Saving before reading Itv_Id lets the key assigned on save be copied
                            // into the DTO and used right below to find the value's imputations.
                            unitOfWork.Save();
                            item.IdItemValor = unItemValor.Itv_Id;
                        }
                        // The stored imputations of this value are reconciled with the DTO's list:
                        // an empty list removes them all, otherwise every stored imputation whose
                        // id is missing from the list is deleted.
                        IEnumerable<Modelo.ShrT_ImputacionSocio> listaImpuSoc = unitOfWork.ShrT_ImputacionSocio.GetAll()
                            .Where(p => p.Itv_id == item.IdItemValor);
                        if (listaImpuSoc.Any())
                        {
                            if (!item.ListaImputacionSocios.Any())
                            {
                                unitOfWork.ShrT_ImputacionSocio.DeleteRange(unitOfWork.ShrT_ImputacionSocio.GetAll()
                                    .Where(p => p.Itv_id == item.IdItemValor));
                                unitOfWork.Save();
                            }
                            if (item.ListaImputacionSocios.Any())
                            {
                                foreach (var itemImpSoc in listaImpuSoc)
                                {
                                    var sociEnSector = item.ListaImputacionSocios.Where(p => p.IdImputacionSocio == itemImpSoc.Ims_Id);
                                    if (!sociEnSector.Any())
                                    {
                                        unitOfWork.ShrT_ImputacionSocio.Delete(itemImpSoc);
                                        unitOfWork.Save();
                                    }
                                }
                            }
                        }
                        // A non-zero IdImputacionSocio updates the stored imputation with that id.
                        // An id of 0 marks a new one, which is inserted and whose new id is
                        // written back into the DTO.
                        if (item.ListaImputacionSocios != null)
                        {
                            foreach (var impSocDto in item.ListaImputacionSocios)
                            {
                                //Actualiza
                                if (impSocDto.IdImputacionSocio != 0)
                                {
                                    var impSocDatos = listaImpuSoc.Where(p => p.Ims_Id == impSocDto.IdImputacionSocio)
                                        .SingleOrDefault();
                                    impSocDatos.Ims_Monto = impSocDto.MontoImputado.Value;
                                    // A missing historical amount is stored as 0.
                                    impSocDatos.Ims_MontoHist = impSocDto.MontoHistorico ?? 0;
                                    impSocDatos.Ims_Fecha = impSocDto.FechaImputacion;
                                    impSocDatos.Ims_PorcentSuscrito = impSocDto.PorcentajeMontSus;
                                    impSocDatos.Ims_PorcentPagado = impSocDto.PorcentajeMontPag;
                                    impSocDatos.Ims_PorcentAsignado = impSocDto.PorcentajeImputado;
                                    unitOfWork.Save();
                                }
                                else
                                {   //Inserta
                                    var itemImpSoc = new Modelo.ShrT_ImputacionSocio();
                                    itemImpSoc.Sac_Id = impSocDto.IdSocAcc;
                                    itemImpSoc.Itv_id = item.IdItemValor;
                                    // Imputations created here hang only off the item value, so
                                    // both other links are left null.
                                    itemImpSoc.Dnd_Id = null;
                                    itemImpSoc.Gpr_Id = null;
                                    itemImpSoc.Ims_Monto = impSocDto.MontoImputado.Value;
                                    itemImpSoc.Ims_MontoHist = impSocDto.MontoHistorico ?? 0;
                                    itemImpSoc.Ims_Fecha = impSocDto.FechaImputacion;
                                    itemImpSoc.Ims_PorcentSuscrito = impSocDto.PorcentajeMontSus;
                                    itemImpSoc.Ims_PorcentPagado = impSocDto.PorcentajeMontPag;
                                    itemImpSoc.Ims_PorcentAsignado = impSocDto.PorcentajeImputado;

                                    unitOfWork.ShrT_ImputacionSocio.Add(itemImpSoc);
                                    unitOfWork.Save();
                                    // Save has already run for the new imputation, so its Ims_Id
                                    // can be copied back into the DTO.
                                    impSocDto.IdImputacionSocio = itemImpSoc.Ims_Id;
                                }
                            }
                        }
                        if (item.ItemPrincipalFrm)
                            montoTotalAcum = montoTotalAcum + Convert.ToInt64(item.Valor);
                    }//FIN Foreach
                    // Each entry is a row number. Every value of this structure in that row is
                    // removed, across all template items, and its imputations are deleted before
                    // the value itself in the same save.
                    if(filasEliminadas!= null)
                    {
                        foreach (var idRow in filasEliminadas) {
                            IEnumerable<Modelo.ShrT_ItemValor> lstaAEliminar = unitOfWork.ShrT_ItemValor.GetAll()
                                .Where(p => p.Eco_Id == idEstContrib && p.Itv_Fila.Value == idRow);
                            if (lstaAEliminar.Any())
                            {
                                foreach (var item in lstaAEliminar)
                                {
                                    unitOfWork.ShrT_ImputacionSocio.DeleteRange(unitOfWork.ShrT_ImputacionSocio.GetAll()
                                    .Where(p => p.Itv_id == item.Itv_Id));
                                    unitOfWork.ShrT_ItemValor.Delete(item);
                                    unitOfWork.Save();
                                }                                
                            }
                        }
                    }

                    // The structure record for idEstContrib receives the total gathered in the
                    // loop, with a zero total stored as null.
                    IEnumerable<Modelo.ShrT_EstructuraContrib> ListaEstrContrib = unitOfWork.ShrT_EstructuraContrib.GetAll()
                                .Where(p => p.Eco_Id == idEstContrib);
                    Modelo.ShrT_EstructuraContrib unaEstructuraContrib = ListaEstrContrib.SingleOrDefault();
                    if (montoTotalAcum == 0)
                        unaEstructuraContrib.Eco_MonTotAcum = null;
                    else
                        unaEstructuraContrib.Eco_MonTotAcum = montoTotalAcum;
                    unitOfWork.Save();                    

                    transaction.Commit();
                }
                return listDto;
            }
            catch (Exception ex)
            {
                // The exception goes through the "DAL" policy and is then always rethrown wrapped
                // in SelnoRixException, keeping the original message.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Builds one DTO per stored value of the structure and reads the template, item and name
        /// through the value's ShrT_ItemPlantilla link. The list is sorted by IdItemValor and is
        /// empty when the structure has no values.
        /// </summary>
        public static List<ItemPlantillaDto> ObtenerItemsValor(int idEstContrib)
        {
            try
            {
                var listDtoFinal = new List<ItemPlantillaDto>();
                using (var unitOfWork = new UnitOfWork())
                {
                    IEnumerable<Modelo.ShrT_ItemValor> listaValores = unitOfWork.ShrT_ItemValor.GetAll()
                        .Where(p => p.Eco_Id == idEstContrib);
                    if (listaValores.Any())
                    {
                        foreach (Modelo.ShrT_ItemValor unItemValor in listaValores)
                        {
                            var unDto = new ItemPlantillaDto();
                            unDto.Id = unItemValor.Ipn_Id;
                            unDto.IdPlantilla = unItemValor.ShrT_ItemPlantilla.Pla_Id;
                            unDto.IdItem = unItemValor.ShrT_ItemPlantilla.Ite_Id;
                            unDto.Nombre = unItemValor.ShrT_ItemPlantilla.Ipn_Nombre;
                            unDto.IdItemValor = unItemValor.Itv_Id;
                            unDto.Valor = unItemValor.Itv_Valor;
                            unDto.Fila = unItemValor.Itv_Fila;
                            listDtoFinal.Add(unDto);
                        }
                    }
                    unitOfWork.Save();
                }
                // Sorting happens in memory after the unit of work is disposed, so it works only
                // on the already-built DTOs.
                var lstRetorno = listDtoFinal.OrderBy(p => p.IdItemValor).ToList();

                return lstRetorno;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Deletes every value of the structure in the given row, across all template items, inside
        /// a serializable transaction. It touches only ShrT_ItemValor, and each deletion is saved
        /// on its own.
        /// </summary>
        public static void EliminarItemsValorByFila(int idEstContrib, int numFila) {
            // Declared outside the try block so the catch block can still reach the transaction
            // and call RollbackSiPendiente on it before the exception is wrapped.
            DbContextTransaction transaction = null;
            try
            {
                using (var unitOfWork = new UnitOfWork())
                using (transaction = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                {
                    IEnumerable<Modelo.ShrT_ItemValor> lstaAEliminar = unitOfWork.ShrT_ItemValor.GetAll()
                    .Where(p => p.Eco_Id == idEstContrib && p.Itv_Fila.Value == numFila);
                    if (lstaAEliminar.Any())
                    {
                        foreach (var item in lstaAEliminar)
                        {
                            unitOfWork.ShrT_ItemValor.Delete(item);
                            unitOfWork.Save();
                        }
                    }
                    // The deletions count only once this commit succeeds; an empty row simply
                    // commits a transaction that made no changes.
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.RollbackSiPendiente();
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
