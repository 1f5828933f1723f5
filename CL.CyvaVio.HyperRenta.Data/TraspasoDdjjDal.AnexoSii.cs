/*
 * Builds two kinds of tax-return data from the database: the shareholders of a taxpayer who do not
 * appear in a supplied dividend list, and the stored mapping rows for the SII annex. The
 * shareholder query takes the latest corporate composition, drops anyone already in the dividend
 * list, and joins the rest with person and parameter lists to add RUT, check digit and name. The
 * annex methods read, replace or empty the ShrT_AnexoSiiDdjj table, and the read joins it with the
 * annex catalog to add descriptions. Each method opens its own UnitOfWork, and the two writers
 * work inside a serializable transaction.
 */
using System;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using System.Data;
using System.Data.Entity;
using CL.CyvaVio.HyperRenta.Entity;
using System.Linq;
using CL.CyvaVio.HyperRenta.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {
        /// <summary>
        /// Obtiene listado de socios en Sn por dividendo manual
        /// </summary>
        /// <param name="idContrib">Codigo de contribuyente</param>
        /// <param name="lstDividendo">Listado de dividendo</param>
        public static List<Ddjj1948Dto> ObtenerSocioAccionista1948SnDiv(int idContrib, List<Ddjj1948Dto> lstDividendo)
        {
            // Any failure is logged through the "DAL" exception policy and rethrown wrapped in
            // SelnoRixException with the same message.
            try
            {
                List<Ddjj1948Dto> lstSocioRetiro = new List<Ddjj1948Dto>();
                List<Ddjj1948Dto> lstSocioAccionista = new List<Ddjj1948Dto>();
                // The parameter list acts only as a join filter: a person whose TipoPersona
                // matches no ParRegistro drops out of the result.
                List<ParametroDto> lstTipoPersona = ParametroDal.ObtenerParametro(1, null, false);
                // These persons supply Rut, RutDv and NombreBusqueda, matched later on IdPersona
                // equals Id.
                List<PersonaDto> lstPersona = PersonaDal.ObtenerPersona(new FiltroDto() { }, false);
                int valida = 0;
                using (var dbContext = new UnitOfWork())
                {
                    var lstCompSociet = dbContext.ShrT_CompSociet
                        .GetAll().Where(p => p.Cnt_Id == idContrib);

                    if (lstCompSociet.Any())
                    {
                        // Only the composition with the latest Cso_Fecha is used; shareholders of
                        // older compositions are ignored.
                        var objCompSociet = lstCompSociet.OrderByDescending(p => p.Cso_Fecha).FirstOrDefault();
                        foreach (var item in objCompSociet.ShrT_SocioAccionista)
                        {
                            // The shareholder is added when its person appears in no dividend
                            // row, so anyone already receiving a dividend is never reported as
                            // withdrawn, and an empty dividend list adds every shareholder.
                            valida = 0;
                            foreach (var item2 in lstDividendo)
                            {
                                // The scan does not stop at the first match, so a person listed
                                // twice in the dividends is still excluded only once.
                                if (item.Per_Id == item2.IdPersona)
                                    valida = 1;
                            }
                            if (valida == 0)
                            {
                                Ddjj1948Dto accionista = new Ddjj1948Dto();
                                accionista.IdPersona = item.Per_Id;
                                accionista.FechaRetiro = item.ShrT_CompSociet.Cso_Fecha;
                                accionista.CantAcciones = item.Sac_CantAcciones;
                                // A null owner type is stored as an empty string.
                                accionista.TipoPropietario = item.Sac_TipoPropietario ?? "";
                                lstSocioAccionista.Add(accionista);
                            }
                        }

                        // Inner joins drop any shareholder with no matching person or parameter
                        // row, and a person matching two parameter rows appears twice. For
                        // example, with three candidates of which one has no person record, two
                        // rows come back. IdPersona is not copied into the output.
                        lstSocioRetiro = (from com in lstSocioAccionista
                                          join per in lstPersona on com.IdPersona equals per.Id
                                          join par in lstTipoPersona on per.TipoPersona equals par.ParRegistro
                                          select new Ddjj1948Dto
                                          {
                                              FechaRetiro = com.FechaRetiro,
                                              Rut = per.Rut,
                                              Dv = per.RutDv,
                                              Nombre = per.NombreBusqueda,
                                              CantAcciones = com.CantAcciones,
                                              TipoPropietario = com.TipoPropietario
                                          }).ToList();
                    }   
                    // With no composition for the taxpayer, the result is an empty list.
                    return lstSocioRetiro;
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        #region Anexo SII

        /// <summary>
        /// Obtener traspaso Ddjj Anexo SII
        /// </summary>
        /// <returns>Listado con datos traspaso DDJJ Anexo SII Sec B</returns>
        public static List<Ddjj1926Dto> ObtenerAnexoSiiSecB()
        {
            try
            {
                // The annex catalog supplies the description for each stored annex code.
                List<AnexoSiiDto> lstSii = TransversalDal.ObtenerAnexoSii();
                List<Ddjj1926Dto> lstAdd = new List<Ddjj1926Dto>();
                List<Ddjj1926Dto> lstTras = new List<Ddjj1926Dto>();
                using (var dbContext = new UnitOfWork())
                {
                    var lstBD = dbContext.ShrT_AnexoSiiDdjj.GetAll();
                    if (lstBD.Any())
                    {
                        foreach (var item in lstBD)
                        {
                            // Asd_CodigoAnexo is carried in IdCuenta so that the join below can
                            // match it with CodigoAnexoSii.
                            lstTras.Add(new Ddjj1926Dto
                            {
                                IdOrigen = item.Asd_IdOrigen,
                                TipoOrigen = item.Asd_TipoOrigen,
                                Concepto = item.Asd_Concepto,
                                IdCuenta = item.Asd_CodigoAnexo
                            });
                        }

                        // Stored rows whose code is missing from the catalog are omitted, and a
                        // code listed twice in the catalog doubles the row.
                        lstAdd = (from lra in lstTras
                                  join anx in lstSii on lra.IdCuenta equals anx.CodigoAnexoSii
                                  select new Ddjj1926Dto
                                  {
                                      IdOrigen = lra.IdOrigen,
                                      TipoOrigen = lra.TipoOrigen,
                                      Concepto = lra.Concepto,
                                      IdCuenta = lra.IdCuenta,
                                      DescripcionAjuste = anx.Descripcion
                                  }).ToList();
                    }
                }
                // An empty mapping table gives an empty list.
                return lstAdd;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Guarda traspaso Ddjj Anexo SII
        /// </summary>
        /// <param name="list">Listado a guardar</param>
        public static void GuardarAnexoSiiSecB(List<Ddjj1926Dto> list)
        {
            try
            {
                using (var dbContext = new UnitOfWork())
                {
                    // Delete and inserts share one serializable transaction. If anything throws
                    // before Commit, disposing the transaction rolls it back, and the earlier rows
                    // stay in place.
                    using (DbContextTransaction transaction = dbContext.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        var lstBanco = dbContext.ShrT_AnexoSiiDdjj.GetAll();
                        if (lstBanco != null)
                        {
                            // Every existing row is removed first, so after commit the table holds
                            // exactly the rows of the given list.
                            dbContext.ShrT_AnexoSiiDdjj.DeleteRange(lstBanco);
                            dbContext.Save();
                        }

                        // An empty list leaves the table empty. A null list throws, which triggers
                        // the rollback and the DAL wrapping.
                        foreach (var item in list)
                        {
                            var objData = new ShrT_AnexoSiiDdjj();
                            objData.Asd_IdOrigen = item.IdOrigen;
                            objData.Asd_TipoOrigen = item.TipoOrigen;
                            // A null Concepto is saved as 0.
                            objData.Asd_Concepto = item.Concepto ?? 0;
                            objData.Asd_CodigoAnexo = item.IdCuenta;
                            dbContext.ShrT_AnexoSiiDdjj.Add(objData);
                            // Each Save only sends the row within the open transaction; nothing
                            // becomes visible to others until Commit.
                            dbContext.Save();
                        }
                        // Commit is reached only after every row has been added, so a partial list
                        // is never kept.
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Borra traspaso Ddjj Anexo SII
        /// </summary>
        public static void BorrarAnexoSiiSecB()
        {
            try
            {
                using (var dbContext = new UnitOfWork())
                {
                    // This is the same delete step as in GuardarAnexoSiiSecB without the inserts,
                    // and it leaves the annex mapping table empty.
                    using (DbContextTransaction transaction = dbContext.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        var lstBD = dbContext.ShrT_AnexoSiiDdjj.GetAll();
                        if (lstBD != null)
                        {
                            dbContext.ShrT_AnexoSiiDdjj.DeleteRange(lstBD);
                            dbContext.Save();
                        }
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error handling matches the other methods: the error is logged under the
                // "DAL" policy and rethrown as SelnoRixException.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        #endregion

    }
}
