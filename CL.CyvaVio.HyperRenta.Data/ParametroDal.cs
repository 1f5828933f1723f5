/*
 * Reads and writes the parameter and configuration tables, mapping entity rows to DTOs and back.
 * Except for one ObtenerParametro path, each method opens and disposes its own UnitOfWork. When
 * anioAnterior is true, ObtenerParametro instead builds SQL text for SqlZ.ExcQryAnioAnt and reads
 * the resulting rows by column name. The configuration table is treated as holding at most one
 * row. Both readers of it use SingleOrDefault, and GuardarConfiguracion updates that row in place
 * or inserts it with id 1. Any failure goes to the "DAL" exception policy and is then rethrown
 * wrapped in a SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    public class ParametroDal
    {
        /// <summary>
        /// Returns parameters filtered by table and record, where a null argument drops that
        /// filter. So ObtenerParametro(1) returns every record of table 1 and
        /// ObtenerParametro(null) returns all parameters. anioAnterior picks the source: false
        /// queries the UnitOfWork repository, true runs SQL through SqlZ. No match gives an empty
        /// list, never null.
        /// </summary>
        public static List<ParametroDto> ObtenerParametro(int? parTabla, int? parRegistro = null, bool anioAnterior = false)
        {
            try
            {
                var lstParametros = new List<ParametroDto>();
                if (!anioAnterior)
                {
                    using (var unidadTrabajo = new UnitOfWork())
                    {
                        // Each clause is true when the column equals the argument or when the
                        // argument is null. That is how an omitted filter matches every row.
                        var lstParametro =
                            unidadTrabajo.ShrT_Parametro.GetAll().Where(p => (p.Par_Tabla == parTabla || !parTabla.HasValue) && (p.Par_Registro == parRegistro || !parRegistro.HasValue));
                        if (lstParametro.Any())
                        {
                            foreach (var varParametro in lstParametro)
                            {
                                var varDto = new ParametroDto
                                {
                                    ParTabla = varParametro.Par_Tabla,
                                    ParRegistro = varParametro.Par_Registro,
                                    ParGlosaCorta = varParametro.Par_GlosaCorta,
                                    ParGlosaLarga = varParametro.Par_GlosaLarga,
                                    ParValor = varParametro.Par_Valor
                                };
                                lstParametros.Add(varDto);
                            }
                        }
                    }
                }
                else
                {
                    string query = "SELECT * FROM ShrT_Parametro";
                    // The second condition joins with AND only when a WHERE already exists. For
                    // parTabla 1 and parRegistro 5 the full text becomes "SELECT * FROM
                    // ShrT_Parametro WHERE Par_Tabla = 1 AND  Par_Registro = 5". With only
                    // parRegistro 5 it ends in " WHERE  Par_Registro = 5", and with neither
                    // argument the whole table is read.
                    string filtro = !parTabla.HasValue ? "" : " WHERE Par_Tabla = " + parTabla;
                    filtro += !parRegistro.HasValue ? "" : (filtro == "" ? " WHERE " : " AND ") +
                             " Par_Registro = " + parRegistro;

                    // Rows come back untyped and are mapped by column name below, so the DTO
                    // depends on these exact column names in the result set.
                    SqlRows lstParametro = SqlZ.ExcQryAnioAnt(query + filtro, true);

                    foreach (SqlRow itemParametro in lstParametro)
                    {
                        lstParametros.Add(new ParametroDto()
                        {
                            ParTabla = itemParametro.GetIntN("Par_Tabla"),
                            ParRegistro = itemParametro.GetIntN("Par_Registro"),
                            ParGlosaCorta = itemParametro.GetStr("Par_GlosaCorta"),
                            ParGlosaLarga = itemParametro.GetStr("Par_GlosaLarga"),
                            ParValor = itemParametro.GetStr("Par_Valor")
                        });
                    }
                }

                return lstParametros;
            }
            catch (Exception Ex)
            {
                // After the "DAL" policy has handled the exception, it is rethrown as a
                // SelnoRixException that carries the original as its inner exception and its
                // message as text.
                ExceptionPolicy.HandleException(Ex, "DAL");
                throw new SelnoRixException(Ex.Message, Ex, "DAL");
            }
        }

        /// <summary>
        /// Reads the single configuration row. SingleOrDefault throws when there is more than one
        /// row. When the table is empty, an empty ConfigDto is returned.
        /// </summary>
        public static ConfigDto ObtenerConfiguracion()
        {
            try
            {
                ConfigDto varRet = new ConfigDto();
                using (var unidadTrabajo = new UnitOfWork())
                {
                    var config = unidadTrabajo.ShrT_Configuracion.GetAll().SingleOrDefault();
                    if (config == null)
                        return varRet;
                    // The entity values are copied one to one, so only the empty-table result
                    // leaves the DTO's nullable fields without values. GuardarConfiguracion reads
                    // these same fields back through HasValue and Value.
                    varRet.Id = config.Cfg_Id;
                    varRet.ReconPpua = config.Cfg_ReconPpua;
                    varRet.PaisCdti = config.Cfg_PaisCdti;
                    varRet.CredContar01EmpFueRegA = config.Cfg_CredContar01EmpFueRegA;
                    varRet.CredHasta31EmpFueRegA = config.Cfg_CredHasta31EmpFueRegA;
                    varRet.CredPagVolEmpFueRegA = config.Cfg_CredPagVolEmpFueRegA;
                    varRet.CredContar01EmpFueRegB = config.Cfg_CredContar01EmpFueRegB;
                    varRet.CredHasta31EmpFueRegB = config.Cfg_CredHasta31EmpFueRegB;
                    varRet.CredPagVolEmpFueRegB = config.Cfg_CredPagVolEmpFueRegB;
                }

                return varRet;
            }
            catch (Exception Ex)
            {
                ExceptionPolicy.HandleException(Ex, "DAL");
                throw new SelnoRixException(Ex.Message, Ex, "DAL");
            }
        }

        /// <summary>
        /// Returns every ConfigPercep row as a DTO, sorted by Id ascending. Each credit field for
        /// regime A and regime B is copied together with its paired ordering field, for example
        /// CredContar01RegA with Contar01AOrden.
        /// </summary>
        public static List<ConfigPercepDto> ObtenerConfigPercepciones()
        {
            List<ConfigPercepDto> lstRet = new List<ConfigPercepDto>();
            try
            {
                using (var unidadTrabajo = new UnitOfWork())
                {
                    var percepciones = unidadTrabajo.ShrT_ConfigPercep.GetAll();

                    foreach (var config in percepciones)
                    {
                        ConfigPercepDto tmpDto = new ConfigPercepDto();
                        tmpDto.Id = config.Cfp_Id;
                        tmpDto.Nombre = config.Cfp_Nombre;

                        tmpDto.CredContar01RegA = config.Cfp_CredContar01RegA;
                        tmpDto.Contar01AOrden = config.Cfp_Contar01AOrden;
                        tmpDto.CredHasta31RegA = config.Cfp_CredHasta31RegA;
                        tmpDto.Hasta31AOrden = config.Cfp_Hasta31AOrden;
                        tmpDto.CredPagVolRegA = config.Cfp_CredPagVolRegA;
                        tmpDto.PagVolAOrden = config.Cfp_PagVolAOrden;

                        tmpDto.CredContar01RegB = config.Cfp_CredContar01RegB;
                        tmpDto.Contar01BOrden = config.Cfp_Contar01BOrden;
                        tmpDto.CredHasta31RegB = config.Cfp_CredHasta31RegB;
                        tmpDto.Hasta31BOrden = config.Cfp_Hasta31BOrden;
                        tmpDto.CredPagVolRegB = config.Cfp_CredPagVolRegB;
                        tmpDto.PagVolBOrden = config.Cfp_PagVolBOrden;

                        lstRet.Add(tmpDto);
                    }
                }

                // Sorting is done in memory on the mapped DTOs after the unit of work is disposed,
                // so the result order does not depend on the order the store returns. Ids read as
                // 3, 1, 2 come back as 1, 2, 3.
                List<ConfigPercepDto> varRet = lstRet.OrderBy(p => p.Id).ToList();

                return varRet;
            }
            catch (Exception Ex)
            {
                ExceptionPolicy.HandleException(Ex, "DAL");
                throw new SelnoRixException(Ex.Message, Ex, "DAL");
            }
        }


        /// <summary>
        /// Upserts the single configuration row. On update, a DTO field left null keeps the stored
        /// value, so a caller can change one setting by filling only that field. On insert every
        /// field must have a value, because each is read with .Value. A null one throws
        /// InvalidOperationException, which is then wrapped like any other failure.
        /// </summary>
        public static void GuardarConfiguracion(ConfigDto dto)
        {
            try
            {
                using (var unidadTrabajo = new UnitOfWork())
                {
                    // As in ObtenerConfiguracion, more than one row makes SingleOrDefault throw,
                    // and zero rows sends control to the insert branch.
                    var config = unidadTrabajo.ShrT_Configuracion.GetAll().SingleOrDefault();
                    // si existe actualizar
                    if (config != null)
                    {
                        if (dto.ReconPpua.HasValue)
                            config.Cfg_ReconPpua = dto.ReconPpua.Value;
                        if (dto.PaisCdti.HasValue)
                            config.Cfg_PaisCdti = dto.PaisCdti.Value;

                        if (dto.CredContar01EmpFueRegA.HasValue)
                            config.Cfg_CredContar01EmpFueRegA = dto.CredContar01EmpFueRegA.Value;
                        if (dto.CredHasta31EmpFueRegA.HasValue)
                            config.Cfg_CredHasta31EmpFueRegA = dto.CredHasta31EmpFueRegA.Value;
                        if (dto.CredPagVolEmpFueRegA.HasValue)
                            config.Cfg_CredPagVolEmpFueRegA = dto.CredPagVolEmpFueRegA.Value;

                        if (dto.CredContar01EmpFueRegB.HasValue)
                            config.Cfg_CredContar01EmpFueRegB = dto.CredContar01EmpFueRegB.Value;
                        if (dto.CredHasta31EmpFueRegB.HasValue)
                            config.Cfg_CredHasta31EmpFueRegB = dto.CredHasta31EmpFueRegB.Value;
                        if (dto.CredPagVolEmpFueRegB.HasValue)
                            config.Cfg_CredPagVolEmpFueRegB = dto.CredPagVolEmpFueRegB.Value;

                        // Only fields assigned above are changed on the tracked entity, so a DTO
                        // with no values still calls Save but alters nothing.
                        unidadTrabajo.Save();
                    }
                    else // si no exite insertar
                    {
                        // The row is created with the fixed id 1 and dto.Id is not read, which
                        // keeps the key of the single configuration row constant.
                        var dtoConfig = new ShrT_Configuracion()
                        {
                            Cfg_Id = 1,
                            Cfg_ReconPpua = dto.ReconPpua.Value,
                            Cfg_PaisCdti = dto.PaisCdti.Value,

                            Cfg_CredContar01EmpFueRegA = dto.CredContar01EmpFueRegA.Value,
                            Cfg_CredHasta31EmpFueRegA = dto.CredHasta31EmpFueRegA.Value,
                            Cfg_CredPagVolEmpFueRegA = dto.CredPagVolEmpFueRegA.Value,

                            Cfg_CredContar01EmpFueRegB = dto.CredContar01EmpFueRegB.Value,
                            Cfg_CredHasta31EmpFueRegB = dto.CredHasta31EmpFueRegB.Value,
                            Cfg_CredPagVolEmpFueRegB = dto.CredPagVolEmpFueRegB.Value
                        };

                        unidadTrabajo.ShrT_Configuracion.Add(dtoConfig);
                        unidadTrabajo.Save();
                    }
                }
            }
            catch (Exception Ex)
            {
                ExceptionPolicy.HandleException(Ex, "DAL");
                throw new SelnoRixException(Ex.Message, Ex, "DAL");
            }
        }
    }
}
