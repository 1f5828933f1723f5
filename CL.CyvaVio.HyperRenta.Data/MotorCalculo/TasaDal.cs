/*
 * Reads every tax rate row through a UnitOfWork and returns them as TasaDto objects, mapping the
 * Tas_ columns to the matching DTO properties. Errors go through the "DAL" policy and are rethrown
 * as SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data.MotorCalculo
{
    /// <summary>
    /// Tasas de impuesto
    /// </summary>
    public class TasaDal
    {
        /// <summary>
        /// Me retorna lista de todas las tasas
        /// </summary>
        /// <returns>lista de tasas provenientes de la base de datos</returns>
        public static List<TasaDto> ObtieneTasa()
        {
            try
            {
                // The list is created before the query, so an empty table gives an empty list
                // rather than null.
                List<TasaDto> tasas = new List<TasaDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    IEnumerable<ShrT_Tasa> repoTasa = unitOfWork.ShrT_Tasa.GetAll();

                    if (repoTasa.Any())
                    {
                        foreach (ShrT_Tasa tasa in repoTasa)
                        {
                            // Tas_Id becomes Id, and the other properties drop the Tas_ prefix.
                            // Each DTO therefore carries its row's commercial year, type and
                            // regime alongside the rate.
                            tasas.Add(new TasaDto
                            {
                                AnnioComercial = tasa.Tas_AnnioComercial,
                                Tasa = tasa.Tas_Tasa,
                                Tipo = tasa.Tas_Tipo,
                                TipoRegimen = tasa.Tas_TipoRegimen,
                                Id = tasa.Tas_Id
                            });
                        }
                    }
                    unitOfWork.Save();
                }
                return tasas;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
