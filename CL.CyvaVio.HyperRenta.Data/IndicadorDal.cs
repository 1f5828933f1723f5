/*
 * Reads and writes monthly indicator values, keyed by type, year and month, and converts between
 * stored rows and IndicadorDto. ActualizaIndicador inserts or updates a list inside one
 * serializable transaction and writes the resulting ids back into the same DTOs. ObtenerIndicador
 * reads rows through the unit of work, or through a raw SQL query when asked for the previous
 * year. It maps those rows to DTOs ordered by month. Both methods pass any exception to the "DAL"
 * policy and rethrow it wrapped in SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    public class IndicadorDal
    {
        /// <summary>
        /// Método que actualiza los  valores de los distintos indicadores
        /// </summary>
        /// <param name="list">Lista de los distintos elementos con sus respectivos valores</param>
        /// <returns>Lista de los distintos elementos con sus respectivos valores actualizados</returns>
        public static List<IndicadorDto> ActualizaIndicador(List<IndicadorDto> list)
        {
            System.Data.Entity.DbContextTransaction contextTransaction = null;
            ShrT_Indicador tInd, indicador;
            try
            {
                using (var UoW = new UoWBdRabCc())
                {
                    // The transaction spans the whole loop. If an exception leaves this block
                    // before Commit, disposing the uncommitted transaction rolls back every save
                    // already made for the list.
                    using (contextTransaction = UoW.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        foreach (var item in list)
                        {
                            // Looks up the row with the same type, year and month. SingleOrDefault
                            // throws when more than one row matches, which aborts the whole list
                            // and rolls back the earlier items.
                            tInd = UoW.ShrT_Indicador.GetAll().Where(p => p.Ind_Anio == item.Anio && p.Ind_Mes == item.Mes && p.Ind_Tipo == item.Tipo).SingleOrDefault();
                            if (tInd == null)
                            {
                                indicador = new ShrT_Indicador();
                                indicador.Ind_Anio = item.Anio;
                                indicador.Ind_Mes = item.Mes;
                                indicador.Ind_Valor = item.Valor;
                                indicador.Ind_Tipo = item.Tipo;
                                //Guardar el indicador
                                UoW.ShrT_Indicador.Add(indicador);
                                // Save runs before Ind_Id is copied back, so the DTO receives the
                                // id that the save produced rather than the unsaved entity's
                                // default.
                                UoW.Save();
                                //Guardar ID
                                item.Id = indicador.Ind_Id;
                            }
                            else
                            {
                                // An existing row only has its value changed; its type, year and
                                // month stay as they are.
                                tInd.Ind_Valor = item.Valor;
                                UoW.Save();
                                item.Id = tInd.Ind_Id;
                            }
                        }
                        // Commit is reached only after every item has been saved, so the list
                        // succeeds or fails as a whole.
                        contextTransaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception goes through the "DAL" policy and is then always rethrown as a
                // SelnoRixException, so callers see only that type.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            // The returned list is the caller's own list, now holding the id of each saved row.
            return list;
        }


        /// <summary>
        /// Método encargado de obtener la información de los distintos indicadores(UTM,UF,UTA)
        /// </summary>
        /// <param name="tipoInd">Tipo de indicador a obtener</param>
        /// <param name="annio">Año</param>
        /// <param name="mes">Mes</param>
        /// <param name="anioAnterior">Indica si se consulta la base de datos del año anterior</param>
        /// <returns>Indicador con el valor obtenido</returns>
        public static List<IndicadorDto> ObtenerIndicador(int tipoInd, int? annio, int? mes = null, bool anioAnterior = false)
        {
            List<IndicadorDto> result;
            try
            {
                result = new List<IndicadorDto>();
                if (!anioAnterior)
                {
                    IndicadorDto indicador;
                    using (var UoW = new UoWBdRabCc())
                    {
                        // A null annio or mes drops that filter. For example, annio 2020 with mes
                        // null returns every month stored for that type in 2020, and both null
                        // returns all years.
                        var tInd = UoW.ShrT_Indicador.GetAll().Where(p => p.Ind_Tipo == tipoInd && (p.Ind_Anio == annio || annio == null)
                            && (p.Ind_Mes == mes || mes == null));
                        if (tInd.Any())
                        {

                            foreach (var item in tInd)
                            {
                                indicador = new IndicadorDto()
                                {
                                    Id = item.Ind_Id,
                                    Tipo = item.Ind_Tipo,
                                    Anio = Convert.ToInt32(item.Ind_Anio),
                                    Mes = Convert.ToInt32(item.Ind_Mes),
                                    Valor = item.Ind_Valor
                                };
                                // For the IPC type, two specific year-month pairs always get a
                                // fixed value in place of the stored one. The same override is
                                // repeated on the previous-year path below.
                                if (tipoInd == (int)Util.DrareNor.Constantes.TipoIndicador.IPC && Convert.ToInt32(item.Ind_Anio) == 2018 && Convert.ToInt32(item.Ind_Mes) == 11)
                                    indicador.Valor = 100.74m;
                                if (tipoInd == (int)Util.DrareNor.Constantes.TipoIndicador.IPC && Convert.ToInt32(item.Ind_Anio) == 2018 && Convert.ToInt32(item.Ind_Mes) == 12)
                                    indicador.Valor = 100.64m;
                                result.Add(indicador);
                            }
                        }
                        UoW.Save();
                    }
                }
                else//usar año anterior
                {
                    // Filters are appended only for non-null arguments, matching the
                    // null-means-any rule of the other branch.
                    string strQry = "SELECT * FROM ShrT_Indicador WHERE Ind_Tipo = " + tipoInd;
                    if (annio != null)
                        strQry += " AND Ind_Anio = " + annio;
                    if (mes != null)
                        strQry += " AND Ind_Mes = " + mes;
                    SqlRows sqlRows = SqlZ.ExcQryAnioAntBdCc(strQry, true);
                    foreach (SqlRow item in sqlRows)
                    {
                        var hrindDto = new IndicadorDto()
                        {
                            Id = item.GetInt("Ind_Id"),
                            Tipo = item.GetInt("Ind_Tipo"),
                            Anio = item.GetInt("Ind_Anio"),
                            Mes = item.GetInt("Ind_Mes"),
                            Valor = item.GetDec("Ind_Valor")
                        };
                        if (tipoInd == (int)Util.DrareNor.Constantes.TipoIndicador.IPC && Convert.ToInt32(hrindDto.Anio) == 2018 && Convert.ToInt32(hrindDto.Mes) == 11)
                            hrindDto.Valor = 100.74m;
                        if (tipoInd == (int)Util.DrareNor.Constantes.TipoIndicador.IPC && Convert.ToInt32(hrindDto.Anio) == 2018 && Convert.ToInt32(hrindDto.Mes) == 12)
                            hrindDto.Valor = 100.64m;
                        result.Add(hrindDto);
                    }
                }
                // Sorting is by month only, so when annio is null, rows of different years with
                // the same month end up next to each other.
                result = result.OrderBy(p => p.Mes).ToList();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                // This is the same wrapping as in ActualizaIndicador, so callers of either method
                // catch one exception type.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            return result;
        }
    }
}
