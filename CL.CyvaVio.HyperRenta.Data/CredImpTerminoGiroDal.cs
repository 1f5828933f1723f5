/*
 * Reads and saves the rows of ShrT_CreditoTerminoGiro that belong to one contributor, copying
 * fields between the entity and CredTermGiroDto. Reading filters by Cnt_Id and maps each row to a
 * new DTO. Saving runs inside one serializable transaction: it updates rows whose DTO Id is
 * nonzero, inserts rows whose Id is 0 and copies the new key back into the DTO, then deletes the
 * rows whose ids are listed separately. Both methods return their DTOs sorted by Id. On any
 * exception, both pass it to the "DAL" exception policy and rethrow it wrapped in
 * SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    
    public static class CredImpTerminoGiroDal
    {
        public static List<CredTermGiroDto> ObtenerCredImpTerminoGiro(int idContrib)
        {
            try
            {
                var listDto = new List<CredTermGiroDto>();
                using (var unitOfWork = new UnitOfWork())
                {
                    var consulta = unitOfWork.ShrT_CreditoTerminoGiro.GetAll()
                                                    .Where(p => p.Cnt_Id == idContrib);

                    // With no matching rows the loop is skipped and an empty list is returned.
                    if (consulta.Any())
                    {
                        foreach (var reg in consulta)
                        {

                            var registro = new CredTermGiroDto();
                            registro.Id = reg.Ctg_Id;
                            registro.Fecha = reg.Ctg_Fecha;
                            registro.Rut = reg.Ctg_Rut;
                            registro.DvRut = reg.Ctg_DvRut;
                            registro.Nombre = reg.Ctg_Nombre;
                            registro.MontSinDev = reg.Ctg_MontoSinDev;
                            registro.MontConDev = reg.Ctg_MontoConDev;
                            listDto.Add(registro);
                        }

                    }

                    unitOfWork.Save();
                }
                // Results are ordered by key, so rows with ids 7 and 3 come back as 3 then 7.
                return listDto.OrderBy(p => p.Id).ToList();

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        /// <summary>
        /// The DTOs in listDto are changed in place, because inserted items receive their new Id.
        /// idContrib is used only for inserted rows, and updated rows keep their stored Cnt_Id.
        /// </summary>
        public static List<CredTermGiroDto> GuardarCredImpTerminoGiro(int idContrib, List<CredTermGiroDto> listDto, List<int> listaEliminados)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // Each Save below writes within this transaction, but nothing is committed
                    // until Commit after the deletions. An exception before that leaves the
                    // transaction uncommitted when it is disposed, so all earlier inserts, updates
                    // and deletes in this call are rolled back together.
                    using (var transaction = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        foreach (var dto in listDto)
                        {

                            if (dto.Id != 0)
                            {
                                // If no row has this Id, SingleOrDefault yields null and the next
                                // line throws. The failure is then wrapped by the catch block and
                                // the whole save is undone. A null Fecha fails the same way
                                // through .Value.
                                var registroDb = unitOfWork.ShrT_CreditoTerminoGiro.GetAll()
                                                            .Where(p => p.Ctg_Id == dto.Id)
                                                            .SingleOrDefault();
                                registroDb.Ctg_Fecha = dto.Fecha.Value;
                                registroDb.Ctg_Rut = dto.Rut;
                                registroDb.Ctg_DvRut = dto.DvRut;
                                registroDb.Ctg_Nombre = dto.Nombre;
                                registroDb.Ctg_MontoSinDev = Funciones.GetLong(dto.MontSinDev);
                                registroDb.Ctg_MontoConDev = Funciones.GetLong(dto.MontConDev);

                                 unitOfWork.Save();
                            }
                            else
                            {
                                var auxRegistoDb = new ShrT_CreditoTerminoGiro
                                {
                                    Cnt_Id = idContrib,
                                    Ctg_Fecha = dto.Fecha.Value,
                                    Ctg_Rut = dto.Rut,
                                    Ctg_DvRut = dto.DvRut,
                                    Ctg_Nombre = dto.Nombre,
                                    Ctg_MontoSinDev = Funciones.GetLong(dto.MontSinDev),
                                    Ctg_MontoConDev = Funciones.GetLong(dto.MontConDev)
                                };
                                unitOfWork.ShrT_CreditoTerminoGiro.Add(auxRegistoDb);
                                unitOfWork.Save();
                                // Save has just inserted the row, so its assigned key is available
                                // here. A DTO sent with Id 0 comes back with that key, which lets
                                // the caller send it as an update next time.
                                dto.Id = auxRegistoDb.Ctg_Id;
                            }
                        }
                        // Deletions run after all inserts and updates. An id that matches no row
                        // is skipped without error.
                        foreach (var idCtg in listaEliminados)
                        {
                            var matAElimnar = unitOfWork.ShrT_CreditoTerminoGiro.GetAll().Where(p => p.Ctg_Id == idCtg);
                            if (matAElimnar.Any())
                            {
                                unitOfWork.ShrT_CreditoTerminoGiro.DeleteRange(matAElimnar);
                                unitOfWork.Save();
                            }
                        }
                        transaction.Commit();
                    }
                }
                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
