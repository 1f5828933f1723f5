/*
 * Deletes, stores, looks up and checks rows of table ShrT_CalTotRetF50, which hold a user
 * retention amount for a formatted RUT, a month and a column label. Each method opens its own
 * UnitOfWork, so calls share no state. EliminarRetF50 empties the table and GuardarRetF50 fills
 * it, each inside a serializable transaction. ObtenerValorRetUsuario and ExisteRetUsuario read the
 * table back. Every failure goes through the "DAL" exception policy and reaches the caller as a
 * SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using System.Data.Entity;
using System.Data;
using CL.CyvaVio.HyperRenta.Util;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static class RetencionIARegBDal
    {

        /// <summary>
        /// Deletes every row of the table with one raw SQL statement; nothing is removed unless
        /// Commit runs, because disposing an uncommitted transaction rolls it back.
        /// </summary>
        public static void EliminarRetF50()
        {
            try
            {
                using (var unit = new UnitOfWork())
                {
                    using (DbContextTransaction scope = unit.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        unit.Database().ExecuteSqlCommand("DELETE FROM ShrT_CalTotRetF50");
                        unit.Save();
                        scope.Commit();
                    }
                   
                }
            }
            catch (Exception ex)
            {
                // Every failure is passed to the "DAL" exception policy and then rethrown wrapped,
                // so callers always see a SelnoRixException and never a null or partial result.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Guardar retencion Registro B
        /// </summary>
        /// <param name="listDto"></param>
        public static void GuardarRetF50(List<RetencionF50Dto> listDto)
        {
            DbContextTransaction scope = null;

            try
            {
                using (var unit = new UnitOfWork())
                {
                    using (scope = unit.Database().BeginTransaction(IsolationLevel.Serializable))
                    {

                        // Each DTO is added and saved on its own, so the entity's ctr_id can be
                        // copied back into that DTO right after its Save; an empty list commits
                        // nothing, and a null list throws and is wrapped.
                        foreach (var item in listDto)
                        {

                            var entity = new ShrT_CalTotRetF50()
                            {
                                ctr_id = item.Id,
                                ctr_Rut_ = item.RutFormat,
                                ctr_Mes = item.Mes,
                                ctr_Concepto = item.GlosaColumna,
                                ctr_RetUsuario = item.RetencionIAPagarUsuario
                            };

                            unit.ShrT_CalTotRetF50.Add(entity);
                            unit.Save();

                            item.Id = entity.ctr_id;

                        }

                        // Commit comes only after the last item, so a failure on any item leaves
                        // none of the list stored.
                        scope.Commit();

                    }
                    
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        public static long ObtenerValorRetUsuario(string rutFormat, string mes, string glosaColumna)
        {
            long valor = 0;

            try
            {
                using (var unit = new UnitOfWork())
                {
                    // SingleOrDefault gives null when no row matches and throws when more than one
                    // does, so a duplicated RUT, month and label combination surfaces as a
                    // SelnoRixException.
                    var entity = unit.ShrT_CalTotRetF50.GetAll().Where(p => p.ctr_Rut_ == rutFormat && p.ctr_Mes == mes && p.ctr_Concepto == glosaColumna).SingleOrDefault();

                    // With no match the result stays 0, so a caller cannot tell a missing row from
                    // a stored zero.
                    if (entity != null)
                    {
                        valor = entity.ctr_RetUsuario.Value;
                    }

                    unit.Save();
                }
                
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        public static bool ExisteRetUsuario()
        {
            bool tieneRetUsuario = false;

            try
            {
                using (var unit = new UnitOfWork())
                {
                    var result = unit.ShrT_CalTotRetF50.GetAll();

                    // True as soon as the table holds any row at all, whatever its RUT or month.
                    if (result.Any())
                    {
                        tieneRetUsuario = true;
                    }
                }


                return tieneRetUsuario;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

    }
}
