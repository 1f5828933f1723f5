/*
 * Loads every provisioned non-taxable expense detail row through a UnitOfWork and copies each one
 * into a GastosNoAfectosProvisionadosDto, field by field. The list keeps the order in which the
 * repository returns the rows. Failures go through the "DAL" exception policy before reaching
 * callers.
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
    /// Gasto prov Generico
    /// </summary>
    public class GastosProvisionadosDal
    {
        /// <summary>
        /// Me retorna lista de todos los gasto
        /// </summary>
        /// <returns>lista de gastos provenientes de la base de datos</returns>
        public static List<GastosNoAfectosProvisionadosDto> CargaGastosProv()
        {
            try
            {
                // The list is created before the query, so an empty table gives an empty list,
                // never null.
                List<GastosNoAfectosProvisionadosDto> gastosProvisionados = new List<GastosNoAfectosProvisionadosDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                        IEnumerable<ShrT_GastoProvNoAfectoDetalle> repoTasa = unitOfWork.ShrT_GastoProvNoAfectoDetalle.GetAll();

                    if (repoTasa.Any())
                    {
                        foreach (ShrT_GastoProvNoAfectoDetalle repogastos in repoTasa)
                        {
                            GastosNoAfectosProvisionadosDto gastoProv = new GastosNoAfectosProvisionadosDto();
                                // Entity columns with the Gnd_ prefix lose that prefix in the DTO,
                                // while Agr_Id, Cnt_Id, Gna_Id and Gnd_Id keep their names. A new
                                // column therefore needs its own assignment here.
                                gastoProv.Agr_Id =  repogastos.Agr_Id;
                                gastoProv.AnnioProv = repogastos.Gnd_AnnioProv;
                                gastoProv.Cnt_Id = repogastos.Cnt_Id;
                                gastoProv.Descripcion = repogastos.Gnd_Descripcion;
                                gastoProv.FechaPago = repogastos.Gnd_FechaPago;
                                gastoProv.Gna_Id = repogastos.Gna_Id;
                                gastoProv.Gnd_Id = repogastos.Gnd_Id;
                                gastoProv.MontoPagado = repogastos.Gnd_MontoPagado;
                                gastoProv.MontoPagadoAct = repogastos.Gnd_MontoPagadoAct;
                                gastoProv.SaldoProv = repogastos.Gnd_SaldoProv;

                                // Exactly one DTO is added per entity row, so the list count
                                // equals the row count.
                                gastosProvisionados.Add(gastoProv);
                        }
                    }
                    // Save is called after reading, although this method adds, edits and deletes
                    // nothing.
                    unitOfWork.Save();
                }
                return gastosProvisionados;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                // Any failure reaches callers as a SelnoRixException after the "DAL" policy has
                // run.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

    }
}
