/*
 * Reads, saves and deletes ShrT_AgregadoAdeudado records through a UnitOfWork, copying their
 * fields to and from AgregadosAdeudadosDto. Every method is static and opens its own UnitOfWork,
 * so no state is shared between calls. Saving and deleting run inside a serializable transaction
 * that is committed only after the whole input list has been processed. Deletion first removes the
 * rows in other tables that point to each record, then recomputes the accumulated paid totals of
 * contributor structures. AgregadosAdeudadoEnUso checks the same two referencing tables that
 * deletion clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using ExceptionManagement = Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
   public class AgregadosAdeudadoDal
    {

          /// <summary>
          /// A null idOrigen disables the filter, so every row is returned. For example, origen 1
          /// with idOrigen 5 returns only rows whose Est_Id is 5, while origen 2 filters on Gna_Id
          /// instead.
          /// </summary>
          public static List<AgregadosAdeudadosDto> ObtieneAgregadosByOrigen(int? idOrigen, int origen)
            {
                try
                {

                    var agregados = new List<AgregadosAdeudadosDto>();

                    using (var unitOfWork = new UnitOfWork())
                    {
                        IEnumerable<ShrT_AgregadoAdeudado> result = null;

                        // Callers must pass an origen of 1 or 2. With any other value, result
                        // stays null, the foreach below fails, and the call ends in a
                        // SelnoRixException.
                        if (origen == 2)
                            result = unitOfWork.ShrT_AgregadoAdeudado.GetAll().Where(p => p.Gna_Id == idOrigen || idOrigen==null);
                        if (origen == 1)
                            result = unitOfWork.ShrT_AgregadoAdeudado.GetAll().Where(p => p.Est_Id == idOrigen || idOrigen==null);

                        // The query is enumerated here, inside the using block, because the
                        // UnitOfWork that backs it is disposed when the block ends.
                        foreach (var item in result)
                        {
                            var dto = new AgregadosAdeudadosDto();
                            dto.Id =item.Agr_Id;
                            dto.CntId=item.Cnt_Id;
                            dto.GnaId=item.Gna_Id;
                            dto.EstId=item.Est_Id;
                            dto.AgrFecha=item.Agr_Fecha;
                            dto.AgrDescripcion=item.Agr_Descripcion;
                            dto.AgrMontoHistorico=item.Agr_MontoHistorico;
                            dto.AgrSaldoMonto=item.Agr_SaldoMonto;
                            dto.AgrFechaIngreso=item.Agr_FechaIngreso;
                            dto.AnnioProvision=item.Agr_AnnioProv;
                            dto.SaldoInicial=item.Agr_SaldoInicial;
                            agregados.Add(dto);
                        }

                    }

                    return agregados;

                }
                catch (Exception ex)
                {
                    // Every failure is passed through the "DAL" exception policy and then rethrown
                    // wrapped as SelnoRixException, so callers see a single exception type.
                    ExceptionManagement.ExceptionPolicy.HandleException(ex, "DAL");
                    throw new SelnoRixException(ex.Message, ex, "DAL");
                }
            }


           /// <summary>
           /// Upserts each DTO in order. A nonzero Id updates only Agr_SaldoMonto on the existing
           /// row; every other field in that DTO is ignored. An Id of 0 inserts the full record.
           /// </summary>
           public static List<AgregadosAdeudadosDto> GuardarAgregadosAdeudados(List<AgregadosAdeudadosDto> listDto)
           {
               try
               {

                   var dbContextTransaction = default(System.Data.Entity.DbContextTransaction);

                   using (var unitOfWork = new UnitOfWork())
                   {
                       // Every Save below writes inside this Serializable transaction. If any item
                       // throws, the Commit is never reached, and nothing from the batch is kept.
                       using (dbContextTransaction = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                       {
                           foreach (var agregado in listDto)
                       {
                           if (agregado.Id != 0)
                           {
                               // An Id with no matching row yields null here, so the assignment
                               // that follows throws and the whole batch stays uncommitted.
                               var entity = unitOfWork.ShrT_AgregadoAdeudado.GetAll().Where(p => p.Agr_Id == agregado.Id).SingleOrDefault();
                               entity.Agr_SaldoMonto = agregado.AgrSaldoMonto; 
                               unitOfWork.Save();
                           }
                           else
                           {
                               var entity = new ShrT_AgregadoAdeudado();
                               entity.Agr_Id=agregado.Id;
                               entity.Cnt_Id=agregado.CntId;
                               entity.Gna_Id=agregado.GnaId;
                               entity.Est_Id=agregado.EstId;
                               entity.Agr_Fecha=agregado.AgrFecha;
                               entity.Agr_Descripcion=agregado.AgrDescripcion;
                               entity.Agr_MontoHistorico=agregado.AgrMontoHistorico;
                               entity.Agr_SaldoMonto=agregado.AgrSaldoMonto;
                               entity.Agr_FechaIngreso=agregado.AgrFechaIngreso;
                               entity.Agr_AnnioProv=agregado.AnnioProvision;
                               entity.Agr_SaldoInicial=agregado.SaldoInicial;
                               unitOfWork.ShrT_AgregadoAdeudado.Add(entity);
                               // Save runs for each insert so that Agr_Id holds the key stored in
                               // the database before it is copied back into the DTO on the next
                               // line.
                               unitOfWork.Save();
                               agregado.Id = entity.Agr_Id;

                           }
                       }
                          dbContextTransaction.Commit();
                       

                   }

                   // The caller gets back the same DTO instances it passed in, with the Ids of
                   // inserted rows now filled in.
                   return listDto;
                   }
               }
               catch (Exception ex)
               {
                   ExceptionManagement.ExceptionPolicy.HandleException(ex, "DAL");
                   throw new SelnoRixException(ex.Message, ex, "DAL");
               }
           }


           /// <summary>
           /// Read-only check that opens no transaction. It returns true as soon as either
           /// ShrT_GastoProvisionado or ShrT_GastoProvNoAfectoDetalle references idAgr, and false
           /// when neither does.
           /// </summary>
           public static bool AgregadosAdeudadoEnUso(int idAgr)
           {
               try
               {
                       using (var unitOfWork = new UnitOfWork())
                       {
                           var result = unitOfWork.ShrT_GastoProvisionado.GetAll().Where(p => p.Agr_Id == idAgr);

                           if (result.Any())
                               return true;

                           var result2 = unitOfWork.ShrT_GastoProvNoAfectoDetalle.GetAll().Where(p => p.Agr_Id == idAgr);

                           if (result2.Any())
                               return true;
                          
                           return false;

                       }
               }
               catch (Exception ex)
               {
                   ExceptionManagement.ExceptionPolicy.HandleException(ex, "DAL");
                   throw new SelnoRixException(ex.Message, ex, "DAL");
               }
           }

           public static void EliminarAgregadoAdeudado(List<int> listElim)
           {
               // Declared outside the try so that the catch block can still reach the transaction
               // when a failure occurs.
               var dbContextTransaction = default(System.Data.Entity.DbContextTransaction);

               try
               {
                   using (var unitOfWork = new UnitOfWork())
                   {

                       using (dbContextTransaction = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                       {
                           foreach (int idAgr in listElim)
                               {

                                   //---elimino distribucion de imputacion
                                   var resultimp = unitOfWork.ShrT_GastoProvisionado.GetAll().Where(p => p.Agr_Id == idAgr).SelectMany(p => p.ShrT_ImputacionSocio);

                                   // Imputation rows are reached through their provisioned
                                   // expenses, so they have to be deleted before those expenses,
                                   // or they could no longer be found. The remaining steps go from
                                   // referencing rows to the aggregate itself.
                                   if (resultimp.Any())
                                   {
                                       unitOfWork.ShrT_ImputacionSocio.DeleteRange(resultimp);
                                       unitOfWork.Save();
                                   }

                                   var result = unitOfWork.ShrT_GastoProvisionado.GetAll().Where(p => p.Agr_Id == idAgr);

                                   if (result.Any())
                                   {
                                        unitOfWork.ShrT_GastoProvisionado.DeleteRange(result);
                                       unitOfWork.Save();
                                   }

                                   // Each table step is guarded by Any, so an id with no rows, or
                                   // an id listed twice, just skips the deletes.
                                   var result2 = unitOfWork.ShrT_GastoProvNoAfectoDetalle.GetAll().Where(p => p.Agr_Id == idAgr);

                                   if (result2.Any())
                                   {
                                        unitOfWork.ShrT_GastoProvNoAfectoDetalle.DeleteRange(result2);
                                       unitOfWork.Save();
                                   }


                                   var result3 = unitOfWork.ShrT_AgregadoAdeudado.GetAll().Where(p => p.Agr_Id == idAgr);

                                   if (result3.Any())
                                   {
                                        unitOfWork.ShrT_AgregadoAdeudado.DeleteRange(result3);
                                       unitOfWork.Save();
                                   }

                               }

                           // The recompute runs once, after all deletions. It covers every
                           // contributor structure whose ShrT_Estructura has this Pla_Id,
                           // whichever aggregates were removed.
                           int idPlantilla = 13;

                           var estrIds = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.ShrT_Estructura.Pla_Id == idPlantilla).Select(p => p.Eco_Id).Distinct();

                           foreach (var idEstructContrib in estrIds)
                           {

                               var result2 = unitOfWork.ShrT_GastoProvisionado.GetAll().Where(p => p.Eco_Id == idEstructContrib);
                               var res2 = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.Eco_Id == idEstructContrib);
                               // Eco_Id values come from the table's own distinct ids, so this
                               // lookup is expected to find one row.
                               var resultupd = res2.SingleOrDefault();
                               // The remaining paid amounts are summed per structure. For example,
                               // values of 100 and 50 store 150 in Eco_MonTotAcum, while a total
                               // of 0 stores null instead of zero.
                               var acumpagadodist = result2.Sum(p => p.Gpr_MontoPagadoAct);
                               if (acumpagadodist == 0)
                                     resultupd.Eco_MonTotAcum= null;
                               else
                                     resultupd.Eco_MonTotAcum = acumpagadodist;
                               unitOfWork.Save();
                           }


                                   // Only after this Commit do the deletions and the recomputed
                                   // totals become visible together.
                                   dbContextTransaction.Commit();
                       }
                           
                   }
               }

               catch (Exception ex)
               {

                   // The variable is non-null only once BeginTransaction has returned, so failures
                   // that happen earlier skip the rollback and go straight to the exception
                   // policy.
                   if (dbContextTransaction != null)
                       dbContextTransaction.RollbackSiPendiente();

                   ExceptionManagement.ExceptionPolicy.HandleException(ex, "DAL");
                   throw new SelnoRixException(ex.Message, ex, "DAL");
               }
           }



    }
}
