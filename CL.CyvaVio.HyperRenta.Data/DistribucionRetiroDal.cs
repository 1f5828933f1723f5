/*
 * Loads and saves distribution and withdrawal rows from ShrT_DistribucionRetiro, each linked to a
 * ShrT_SocioAccionista row and, through it, to a person. Reading has two sources chosen by
 * anioAnterior. For the current year, rows are read through UnitOfWork and inner-joined with the
 * person list from PersonaDal. For the previous year, a raw SQL query through SqlZ.ExcQryAnioAnt
 * is used, and each row is matched to a person by a linear scan. Saving deletes listed ids first,
 * then updates or inserts, all in one serializable transaction. If saving fails, it calls a
 * rollback helper before the exception is handled and wrapped.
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
    public static class DistribucionRetiroDal
    {
        public static List<DistribucionRetiroDto> ObtenerDistribucionRetiro(bool anioAnterior = false)
        {
           
            try
            {
                var listDto = new List<DistribucionRetiroDto>();

                var auxLstDto = new List<DistribucionRetiroDto>();
                // Persons are loaded once with the same flag, and whichever branch runs uses that
                // list.
                var listPersonaAnioAnt = PersonaDal.ObtenerPersona(new FiltroDto(), anioAnterior);
                if (!anioAnterior)
                {
                    using (var unitOfWork = new UnitOfWork())
                    {
                        var consulta = unitOfWork.ShrT_DistribucionRetiro.GetAll();

                        if (consulta.Any())
                        {

                            foreach (var reg in consulta)
                            {
                                auxLstDto.Add(new DistribucionRetiroDto()
                                {
                                    Id = reg.Dtr_Id,
                                    Fecha = reg.Dtr_Fecha,
                                    IdPersona = reg.ShrT_SocioAccionista.Per_Id,
                                    IdSocAcc = reg.Sac_Id,
                                    TipoConcepto = reg.Dtr_Concepto,
                                    MontoHist = reg.Dtr_MontoHistorico,
                                    MontoAct = reg.Dtr_MontoActualizado,
                                    ImputarIsfut = reg.Dtr_ImputarIsfut,
                                   
                                });
                            }
                        }
                        // Because this is an inner join, rows whose IdPersona has no match in the
                        // person list are dropped. A person id listed twice would duplicate the
                        // row. N_Apellido takes the first letter of Nombres plus ". " plus
                        // ApePaterno, so "Abc" and "Def" give "A. Def". When Nombres is blank,
                        // NombreBusqueda is used instead.
                        listDto =  auxLstDto.Join(listPersonaAnioAnt, com => com.IdPersona, per => per.Id, (com, per) => new DistribucionRetiroDto
                        {
                            Id = com.Id,
                            Fecha = com.Fecha,
                            IdPersona = com.IdPersona,
                            IdSocAcc = com.IdSocAcc,
                            Rut = per.Rut,
                            DvRut = per.RutDv,
                            N_Apellido = !string.IsNullOrWhiteSpace(per.Nombres) ? per.Nombres.Substring(0, 1) + ". " + per.ApePaterno : per.NombreBusqueda,
                            TipoConcepto = com.TipoConcepto,
                            MontoHist = com.MontoHist,
                            MontoAct = com.MontoAct,
                            ImputarIsfut = com.ImputarIsfut
                            
                        }).ToList();
                        unitOfWork.Save();
                    }
                }
                else
                {
                    // The query pulls Per_Id through the join to ShrT_SocioAccionista, because the
                    // withdrawal table only holds Sac_Id.
                    var registrosRetiro = SqlZ.ExcQryAnioAnt(@"
          SELECT
	          Dtr_Id,
	          Dtr_Fecha,
	          Dtr_Concepto,
	          Dtr_MontoHistorico,
	          Dtr_MontoActualizado,
	          Dtr_ImputarIsfut,
	          SA.Sac_Id,
	          SA.Per_Id
          FROM ShrT_DistribucionRetiro DR
	          JOIN ShrT_SocioAccionista SA
		          ON DR.Sac_Id = SA.Sac_Id", true);
                    foreach (SqlRow reg in registrosRetiro)
                    {
                        // Unlike the current-year path, unmatched rows are kept. They get Rut and
                        // DvRut from this fresh PersonaDto. If several persons share the id, the
                        // last one wins. N_Apellido is never set on this path.
                        var persona = new PersonaDto();
                        foreach (var per in listPersonaAnioAnt)
                            if (per.Id == reg.GetInt("Per_Id")) persona = per; 
                        listDto.Add(new DistribucionRetiroDto
                        {
                            Id = reg.GetInt("Dtr_Id"),
                            Fecha = reg.GetDate("Dtr_Fecha"),
                            IdSocAcc = reg.GetInt("Sac_Id"),
                            IdPersona = reg.GetInt("Per_Id"),
                            TipoConcepto = reg.GetInt("Dtr_Concepto"),
                            MontoHist = reg.GetLng("Dtr_MontoHistorico"),
                            MontoAct = reg.GetLng("Dtr_MontoActualizado"),
                            ImputarIsfut = reg.GetBln("Dtr_ImputarIsfut"),
                            Rut = persona.Rut,
                            DvRut = persona.RutDv
                        });
                    }
                }
                return listDto.OrderBy(p => p.Id).ToList();

            }
            catch (Exception ex)
            {
                // Logs through the "DAL" policy, then rethrows as SelnoRixException carrying the
                // original as inner exception.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        /// <summary>
        /// Dates are stored without their time part, so a value at 14:30 is saved as midnight of
        /// the same day. A null Fecha, MontoHist or MontoAct throws through .Value, and the whole
        /// save fails.
        /// </summary>
        public static List<DistribucionRetiroDto> GuardarDistribucionRetiro(List<DistribucionRetiroDto> listDto, List<int> listaEliminados)
        {
            // Declared outside the try block so the catch block can reach it for the rollback.
            DbContextTransaction transaction = null;
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    using (transaction = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        // Deletions run before the upserts. An id present both here and in listDto
                        // is therefore deleted first. Its update then finds no row, throws, and
                        // the save is rolled back.
                        foreach (var idDtr in listaEliminados)
                        {
                            var matAElimnar = unitOfWork.ShrT_DistribucionRetiro.GetAll().Where(p => p.Dtr_Id == idDtr);
                            if (matAElimnar.Any())
                            {
                                unitOfWork.ShrT_DistribucionRetiro.DeleteRange(matAElimnar);
                                unitOfWork.Save();
                            }
                        }

                        foreach (var dto in listDto)
                        {
                            if (dto.Id != 0)
                            {
                                // SingleOrDefault yields null for an unknown Id, and the next
                                // assignment then throws.
                                var registroDb = unitOfWork.ShrT_DistribucionRetiro.GetAll().Where(p => p.Dtr_Id == dto.Id).SingleOrDefault();
                                registroDb.Dtr_Fecha = dto.Fecha.Value.Date;
                                registroDb.Sac_Id = dto.IdSocAcc;
                                registroDb.Dtr_Concepto = dto.TipoConcepto;
                                registroDb.Dtr_MontoHistorico = dto.MontoHist.Value;
                                registroDb.Dtr_MontoActualizado = dto.MontoAct.Value;
                                registroDb.Dtr_ImputarIsfut = dto.ImputarIsfut;

                                unitOfWork.Save();
                            }
                            else
                            {
                                var auxRegistoDb = new ShrT_DistribucionRetiro
                                {
                                    Dtr_Fecha = dto.Fecha.Value.Date,
                                    Sac_Id = dto.IdSocAcc,
                                    Dtr_Concepto = dto.TipoConcepto,
                                    Dtr_MontoHistorico = dto.MontoHist.Value,
                                    Dtr_MontoActualizado = dto.MontoAct.Value,
                                    Dtr_ImputarIsfut = dto.ImputarIsfut
                                };
                                unitOfWork.ShrT_DistribucionRetiro.Add(auxRegistoDb);
                                unitOfWork.Save();
                                // After Save inserts the row, its assigned key is copied into the
                                // caller's DTO, so a DTO sent with Id 0 returns carrying the new
                                // key.
                                dto.Id = auxRegistoDb.Dtr_Id;
                            }
                        }

                        transaction.Commit();
                    }
                }
                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                // transaction stays null if opening the UnitOfWork or starting the transaction
                // failed, and in that case no rollback is attempted.
                if (transaction != null)
                    transaction.RollbackSiPendiente();
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            
        }

    }
}
