/*
 * Reads the lookup repositories ShrT_Pais, ShrT_Moneda, ShrT_RelacionDj, ShrT_OperacionExterior,
 * ShrT_EstructuraAnexoSii and ShrT_AnexoSii from the UoWBdRabCc unit of work and maps each entity
 * into a DTO. Every method opens its own unit in a using block, reads one repository with GetAll,
 * copies fields one by one and returns the new list. Errors pass through the "DAL" exception
 * policy and come back as SelnoRixException, with the original exception kept inside.
 */
namespace CL.CyvaVio.HyperRenta.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CL.CyvaVio.HyperRenta.CrossCutting;
    using CL.CyvaVio.HyperRenta.Entity;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

    public class TransversalDal
    {
        public static List<TransversalGenDto> ObtenerPais()
        {
            try
            {
                List<TransversalGenDto> lstFinal = new List<TransversalGenDto>();
                // The unit is disposed at the end of this block, so all reading and mapping happen
                // inside it.
                using (UoWBdRabCc unidad = new UoWBdRabCc())
                {
                    var lst = unidad.ShrT_Pais.GetAll();
                    // With no records the list stays empty and is returned as is, so callers get
                    // an empty list, never null.
                    if (lst.Any())
                    {
                        foreach (var item in lst)
                        {
                            var ent = new TransversalGenDto();
                            ent.Id = item.Pai_Id;
                            ent.Codigo = item.Pai_Codigo;
                            ent.Descripcion = item.Pai_Pais;
                            // Only this method fills Cdti; the other TransversalGenDto lists leave
                            // it at its default.
                            ent.Cdti = item.Pai_Cdti;
                            lstFinal.Add(ent);
                        }
                    }
                }
                return lstFinal;
            }
            catch (Exception ex)
            {
                // Runs the "DAL" exception policy and then always rethrows as SelnoRixException,
                // whatever the policy decides.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        public static List<TransversalGenDto> ObtenerMoneda()
        {
            try
            {
                List<TransversalGenDto> lstFinal = new List<TransversalGenDto>();
                using (UoWBdRabCc unidad = new UoWBdRabCc())
                {
                    var lst = unidad.ShrT_Moneda.GetAll();
                    if (lst.Any())
                    {
                        foreach (var item in lst)
                        {
                            var ent = new TransversalGenDto();
                            ent.Id = item.Mon_Id;
                            ent.Codigo = item.Mon_Codigo;
                            ent.Descripcion = item.Mon_Moneda;
                            // Only this method fills Orden; the country, relation and operation
                            // lists leave it at its default.
                            ent.Orden = item.Mon_Orden;
                            lstFinal.Add(ent);
                        }
                    }
                }
                return lstFinal;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        public static List<TransversalGenDto> ObtenerRelacionDj()
        {
            try
            {
                List<TransversalGenDto> lstFinal = new List<TransversalGenDto>();
                using (UoWBdRabCc unidad = new UoWBdRabCc())
                {
                    var lst = unidad.ShrT_RelacionDj.GetAll();
                    if (lst.Any())
                    {
                        foreach (var item in lst)
                        {
                            var ent = new TransversalGenDto();
                            ent.Id = item.Rdj_Id;
                            ent.Codigo = item.Rdj_Codigo;
                            ent.Descripcion = item.Rdj_Relacion;
                            lstFinal.Add(ent);
                        }
                    }

                    // Save runs inside the using block, after mapping and before the unit is
                    // disposed.
                    unidad.Save();
                }
                return lstFinal;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        public static List<TransversalGenDto> ObtenerOperacionExt()
        {
            try
            {
                List<TransversalGenDto> lstFinal = new List<TransversalGenDto>();
                using (UoWBdRabCc unidad = new UoWBdRabCc())
                {
                    var lst = unidad.ShrT_OperacionExterior.GetAll();
                    if (lst.Any())
                    {
                        foreach (var item in lst)
                        {
                            var ent = new TransversalGenDto();
                            ent.Id = item.Oex_Id;
                            ent.Codigo = item.Oex_Codigo;
                            ent.Descripcion = item.Oex_Operacion;
                            lstFinal.Add(ent);
                        }
                    }

                    unidad.Save();
                }
                return lstFinal;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        public static List<EstructuraAnexoSiiDto> ObtenerEstructuraAnexoSii()
        {
            try
            {
                // Each entry carries the structure's own fields plus the description of its linked
                // annex.
                List<EstructuraAnexoSiiDto> lstFinal = new List<EstructuraAnexoSiiDto>();
                using (UoWBdRabCc unidad = new UoWBdRabCc())
                {
                    var lst = unidad.ShrT_EstructuraAnexoSii.GetAll();
                    if (lst.Any())
                    {
                        foreach (var item in lst)
                        {
                            var ent = new EstructuraAnexoSiiDto();
                            ent.IdEstructura = item.Est_Id;
                            ent.Concepto = item.Eas_Concepto;
                            ent.TipoAjuste = item.Eas_TipoAjuste;
                            ent.CodigoAnexoSii = item.Ans_CodigoAnexo;
                            // Reads the related ShrT_AnexoSii entity through its navigation
                            // property, so this must happen while the unit is still open. A record
                            // with no related annex makes this line throw, and the method rethrows
                            // that error as SelnoRixException.
                            ent.CodigoAnexoSiiGlosa = item.ShrT_AnexoSii.Ans_Descripcion;
                            ent.Concepto1923 = item.Eas_Concepto1923;
                            ent.ConceptoGlosa1923 = item.Eas_ConceptoGlosa1923;
                            lstFinal.Add(ent);
                        }
                    }
                }
                return lstFinal;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        public static List<AnexoSiiDto> ObtenerAnexoSii()
        {
            try
            {
                List<AnexoSiiDto> lstFinal = new List<AnexoSiiDto>();
                using (UoWBdRabCc unidad = new UoWBdRabCc())
                {
                    // Sorts by Ans_CodigoAnexo before mapping, so this list comes back in annex
                    // code order; the other methods keep whatever order GetAll returns.
                    var lst = unidad.ShrT_AnexoSii.GetAll().OrderBy(item => item.Ans_CodigoAnexo);
                    if (lst.Any())
                    {
                        foreach (var item in lst)
                        {
                            var ent = new AnexoSiiDto();
                            ent.CodigoAnexoSii = item.Ans_CodigoAnexo;
                            ent.Descripcion = item.Ans_Descripcion;
                            lstFinal.Add(ent);
                        }
                    }
                }
                return lstFinal;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
