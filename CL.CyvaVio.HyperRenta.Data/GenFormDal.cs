/*
 * Maps form templates, template items with their compute items, and structures of a given type
 * from the data model into DTOs, and saves, checks and deletes single structures. Five of the six
 * methods first save VarGlobal.Hr14BdEntitiesConection. They then point it at the source database
 * path through Constantes.DS_BdHrRabCompactAnioAct before creating the UnitOfWork, and put the
 * saved value back in finally, so the change lasts only for that call. ObtenerItemsPlantilla
 * leaves the global as it is. Each method opens its own UnitOfWork, and every failure goes through
 * the "DAL" exception policy.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Data
{
    public class GenFormDal
    {
        /// <summary>
        /// Permite retornar la lista de Plantilla existentes
        /// </summary>
        /// <returns></returns>
        public static List<PlantillaDto> ObtenerPlantillaAll()
        {
            // Kept before the swap so the finally block can restore the caller's connection string
            // whether the query returns or throws.
            string connOriginal = VarGlobal.Hr14BdEntitiesConection;
            try
            {
                // The swap is made before the UnitOfWork is built, and because this is a shared
                // global, any other reader of it during the call sees the source path instead of
                // the caller's value.
                VarGlobal.Hr14BdEntitiesConection = string.Format(Constantes.DS_BdHrRabCompactAnioAct, VarGlobal.PathFileHr14BdOrigen);

                List<PlantillaDto> lstPlantillas = new List<PlantillaDto>();
                // The unit of work is disposed before the list is returned; the DTOs hold no
                // reference to the entity objects, only the values copied into them.
                using (UnitOfWork unidadTrabajo = new UnitOfWork())
                {
                    IEnumerable<ShrT_Plantilla> enuPlantillas = unidadTrabajo.ShrT_Plantilla.GetAll();

                    // With no templates the loop is skipped and an empty list, not null, is
                    // returned.
                    if (enuPlantillas.Any())
                    {
                        foreach (ShrT_Plantilla entidad in enuPlantillas)
                        {
                            PlantillaDto dtoPlantilla = new PlantillaDto();

                            #region Carga de datos
                            // Field-by-field copy: a DTO property that is not assigned here keeps
                            // its default value.
                            dtoPlantilla.Id = entidad.Pla_Id;
                            dtoPlantilla.NombreForm = entidad.Pla_NombreForm;
                            dtoPlantilla.Descripcion = entidad.Pla_Descripcion;
                            dtoPlantilla.GenFrm = entidad.Pla_GenFrm;
                            dtoPlantilla.ReajusteIpc = entidad.Pla_ReajusteIpc;
                            dtoPlantilla.AsignableSocios = entidad.Pla_AsignableSocio; 
                            #endregion

                            lstPlantillas.Add(dtoPlantilla);
                        }
                    }
                }
                return lstPlantillas;
            }
            catch (Exception ex)
            {
                // The exception policy runs first and the error is then rethrown wrapped in
                // SelnoRixException, so callers only ever see that type from this layer.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            finally
            {
                // Runs after the return value is computed and also after the rethrow, so the
                // global never keeps the source path once the method exits.
                VarGlobal.Hr14BdEntitiesConection = connOriginal;
            }
        }

        /// <summary>
        /// Permite retornar la lista de Items Plantillas por Plantilla
        /// </summary>
        /// <param name="idPlantilla"></param>
        /// <returns></returns>
        public static List<ItemPlantillaDto> ObtenerItemsPlantilla(int idPlantilla)
        {
            // There is no connection swap here: items are read through whatever
            // VarGlobal.Hr14BdEntitiesConection holds when the caller invokes this method.
            try
            {
                List<ItemPlantillaDto> lstItemsPlantillas = new List<ItemPlantillaDto>();
                using (UnitOfWork unidadTrabajo = new UnitOfWork())
                {
                    // Selects the items of one template by Pla_Id; a template id with no items
                    // yields an empty list.
                    IEnumerable<ShrT_ItemPlantilla> enuXml = unidadTrabajo.ShrT_ItemPlantilla.GetAll().Where(p => p.Pla_Id == idPlantilla);

                    if (enuXml.Any())
                    {
                        foreach (ShrT_ItemPlantilla entidad in enuXml)
                        {
                            ItemPlantillaDto dto = new ItemPlantillaDto();

                            #region Carga de datos
                            dto.Id = entidad.Ipn_Id;
                            dto.IdPlantilla = entidad.Pla_Id;
                            dto.IdItem = entidad.Ite_Id;
                            // The component and data types come through the ShrT_Item navigation
                            // of each row, not from the item-template row itself.
                            dto.ItemTipoComp = entidad.ShrT_Item.Ite_TipoComp;
                            dto.ItemTipoDato = entidad.ShrT_Item.Ite_TipoDato;
                            dto.Nombre = entidad.Ipn_Nombre;
                            dto.Lenght = entidad.Ipn_Lenght;
                            dto.Scale = entidad.Ipn_Scale;
                            dto.Orden = entidad.Ipn_Orden;
                            dto.Visible = entidad.Ipn_Visible;
                            dto.TipoEdicion = entidad.Ipn_TipoEdicion;
                            dto.ItemPrincipalFrm = entidad.Ipn_ItemPrincipal;
                            dto.TipoComputo = entidad.Ipn_TipoComputo;
                            // Always set to a list, so callers can iterate ListaItemComputo
                            // without a null check even when the item has no compute entries.
                            dto.ListaItemComputo = new List<ComputoItemDto>();
                            if (entidad.ShrT_ComputoItem.Any())
                            {
                                // Each compute entry keeps only its id, owning item id and
                                // parameter order; entries follow the navigation collection's
                                // enumeration and are not sorted by OrdenParametro here.
                                foreach (ShrT_ComputoItem itemcomp in entidad.ShrT_ComputoItem)
                                {
                                    ComputoItemDto dtoComputoItem = new ComputoItemDto();
                                    dtoComputoItem.Id = itemcomp.Cpi_Id;
                                    dtoComputoItem.IdItemPlantilla = itemcomp.Ipn_Id;
                                    dtoComputoItem.OrdenParametro = itemcomp.Cpi_OrdenParametro;

                                    dto.ListaItemComputo.Add(dtoComputoItem);
                                }
                            }
                           
                            #endregion

                            lstItemsPlantillas.Add(dto);
                        }
                    }
                    // Save runs after the mapping; nothing in this method changes a tracked entity
                    // before it.
                    unidadTrabajo.Save();
                }
                return lstItemsPlantillas;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Permite retornar la lista de estructura a traves de su tipo
        /// </summary>
        /// <param name="tipoEstructura"></param>
        /// <returns></returns>
        public static List<EstructuraDto> ObtenerEstructuraByTipoEstructura(int tipoEstructura)
        {
            string connOriginal = VarGlobal.Hr14BdEntitiesConection;
            try
            {
                // The same temporary switch to the source database as in ObtenerPlantillaAll,
                // undone in the finally block.
                VarGlobal.Hr14BdEntitiesConection = string.Format(Constantes.DS_BdHrRabCompactAnioAct, VarGlobal.PathFileHr14BdOrigen);

                List<EstructuraDto> lstEstructura = new List<EstructuraDto>();
                using (UnitOfWork unidadTrabajo = new UnitOfWork())
                {
                    // Filters on the type id reached through the ShrT_TipoEstructura navigation; a
                    // type id that matches no rows gives an empty list.
                    IEnumerable<ShrT_Estructura> enuEstructura = unidadTrabajo.ShrT_Estructura.GetAll().Where(p => p.ShrT_TipoEstructura.Tie_Id == tipoEstructura);

                    if (enuEstructura.Any())
                    {
                        foreach (ShrT_Estructura entidad in enuEstructura)
                        {

                            EstructuraDto dtoEstructura = new EstructuraDto();

                            #region Carga de datos

                            dtoEstructura.Id = entidad.Est_Id;
                            dtoEstructura.IdTipoEstructura = entidad.Tie_Id;
                            dtoEstructura.IdPlantilla = entidad.Pla_Id;
                            dtoEstructura.Parent = entidad.Est_Parent;
                            dtoEstructura.Orden = entidad.Est_Orden;
                            dtoEstructura.Descripcion = entidad.Est_Descripcion;
                            dtoEstructura.Imputable = entidad.Est_Imputable;
                            dtoEstructura.OpcIncisoPrimero = entidad.Est_OpcIncisoPrimero;
                            dtoEstructura.OpcSaldoInicial = entidad.Est_OpcSaldoInicial;
                            dtoEstructura.Nivel = entidad.Est_Nivel;
                            dtoEstructura.IdEstructuraMirror = entidad.Est_IdMirror;
                            // The type name is read without a null check, while the template and
                            // parent glosses below are filled only when those links exist and
                            // otherwise keep their defaults.
                            dtoEstructura.TipoEstructuraGlosa = entidad.ShrT_TipoEstructura.Tie_Nombre;
                            if (entidad.ShrT_Plantilla != null)
                                dtoEstructura.PlantillaGlosa = entidad.ShrT_Plantilla.Pla_Descripcion;
                            // The parent description is taken from ShrT_Estructura2 only when
                            // Est_Parent has a value; structures without a parent keep ParentGlosa
                            // unset.
                            if (entidad.Est_Parent != null)
                                dtoEstructura.ParentGlosa = entidad.ShrT_Estructura2.Est_Descripcion;

                            // si el campo es signo negativo, en este contexto resulta mas claro mostrar NEGATIVO en vez de FALSE
                            dtoEstructura.SignoPositivo = entidad.Est_SignoPositivo;
                            if (dtoEstructura.SignoPositivo)
                                dtoEstructura.SignoGlosa = "POSITIVO";
                            else
                                dtoEstructura.SignoGlosa = "NEGATIVO";

                            #endregion

                            lstEstructura.Add(dtoEstructura);
                        }
                    }

                }
                return lstEstructura;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            finally
            {
                VarGlobal.Hr14BdEntitiesConection = connOriginal;
            }
        }

        /// <summary>
        /// Permite guardar o actualizar un estructura en SHR_T_Estructura
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static EstructuraDto GuardarEstructura(EstructuraDto dto)
        {
            string connOriginal = VarGlobal.Hr14BdEntitiesConection;
            try
            {
                VarGlobal.Hr14BdEntitiesConection = string.Format(Constantes.DS_BdHrRabCompactAnioAct, VarGlobal.PathFileHr14BdOrigen);
                using (UnitOfWork unidadTrabajo = new UnitOfWork())
                {
                    // An Id of 0 marks a new structure; any other value is treated as the key of
                    // an existing row to update.
                    if (dto.Id != 0)
                    {//es EDIT
                        // If no row has that Id, SingleOrDefault gives null, the first assignment
                        // throws, and the catch rethrows it as SelnoRixException.
                        ShrT_Estructura estructura = unidadTrabajo.ShrT_Estructura.GetAll().Where(p => p.Est_Id == dto.Id).SingleOrDefault();
                        estructura.Tie_Id = dto.IdTipoEstructura;
                        estructura.Pla_Id = dto.IdPlantilla;
                        estructura.Est_Parent = dto.Parent;
                        // Orden is narrowed to short; in an unchecked context a value outside
                        // -32768..32767 wraps, for example 40000 becomes -25536.
                        estructura.Est_Orden = (short)dto.Orden;
                        estructura.Est_Descripcion = dto.Descripcion;
                        estructura.Est_Imputable = dto.Imputable;
                        // On edit the first-subsection option, the level, the opening balance
                        // option and the mirror link are taken from the DTO, so values loaded
                        // into it are kept.
                        estructura.Est_OpcIncisoPrimero = dto.OpcIncisoPrimero;
                        estructura.Est_Nivel = dto.Nivel;
                        estructura.Est_OpcSaldoInicial = dto.OpcSaldoInicial;
                        estructura.Est_SignoPositivo = dto.SignoPositivo;
                        estructura.Est_IdMirror = dto.IdEstructuraMirror;

                        unidadTrabajo.Save();
                    }
                    else
                    {//es NEW
                        // A new structure starts with the first-subsection and opening balance
                        // options off, level 0 and no mirror link, whatever the DTO holds for
                        // those fields.
                        ShrT_Estructura estructura = new ShrT_Estructura();

                        estructura.Tie_Id = dto.IdTipoEstructura;
                        estructura.Pla_Id = dto.IdPlantilla;
                        estructura.Est_Parent = dto.Parent;
                        estructura.Est_Orden = (short)dto.Orden;
                        estructura.Est_Descripcion = dto.Descripcion;
                        estructura.Est_Imputable = dto.Imputable;
                        estructura.Est_OpcIncisoPrimero = false;
                        estructura.Est_Nivel = 0;
                        estructura.Est_OpcSaldoInicial = false;
                        estructura.Est_SignoPositivo = dto.SignoPositivo;
                        estructura.Est_IdMirror = null;

                        unidadTrabajo.ShrT_Estructura.Add(estructura);

                        unidadTrabajo.Save();

                        // The key is read back only after Save, so the same DTO object that was
                        // passed in is returned carrying the id of the inserted row.
                        dto.Id = estructura.Est_Id;
                    }
                }
                return dto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            finally
            {
                VarGlobal.Hr14BdEntitiesConection = connOriginal;
            }
        }

        /// <summary>
        /// Permite consultar si una estructura se encuentra siendo referenciada por donaciones o por estructuras hijas
        /// </summary>
        /// <param name="idEst"></param>
        /// <returns></returns>
        public static bool EstructuraEnUso(int idEst)
        {
            string connOriginal = VarGlobal.Hr14BdEntitiesConection;
            try
            {
                VarGlobal.Hr14BdEntitiesConection = string.Format(Constantes.DS_BdHrRabCompactAnioAct, VarGlobal.PathFileHr14BdOrigen);

                List<EstructuraDto> lstEstructura = new List<EstructuraDto>();
                using (UnitOfWork unidadTrabajo = new UnitOfWork())
                {
                    // Usage is checked in two steps, returning true at the first hit: first,
                    // donation rows pointing at the structure; then, child structures whose
                    // Est_Parent is idEst.
                    IEnumerable<ShrT_DonacionEstructura> enuEstructura = unidadTrabajo.ShrT_DonacionEstructura.GetAll().Where(p => p.Est_Id == idEst);
                    if (enuEstructura.Any())
                        return true;

                    IEnumerable<ShrT_Estructura> enuHija = unidadTrabajo.ShrT_Estructura.GetAll().Where(p => p.Est_Parent == idEst);
                    if (enuHija.Any())
                        return true;
                }
                // Returns false only when neither donations nor children reference the structure;
                // an id that matches no structure also returns false.
                return false;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            finally
            {
                VarGlobal.Hr14BdEntitiesConection = connOriginal;
            }
        }

        /// <summary>
        /// Permite eliminar una estructura en SHR_T_Estructura
        /// </summary>
        /// <param name="idEst"></param>
        public static void EliminarEstructura(int idEst)
        {
            string connOriginal = VarGlobal.Hr14BdEntitiesConection;
            try
            {
                VarGlobal.Hr14BdEntitiesConection = string.Format(Constantes.DS_BdHrRabCompactAnioAct, VarGlobal.PathFileHr14BdOrigen);
                using (UnitOfWork unidadTrabajo = new UnitOfWork())
                {
                    // The lookup, delete and save run inside one serializable transaction; if
                    // anything throws before Commit, disposing the transaction rolls it back.
                    using (DbContextTransaction trans = unidadTrabajo.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        // No usage check is made here; EstructuraEnUso is the separate query that
                        // reports donations or children still pointing at this row.
                        ShrT_Estructura estructura = unidadTrabajo.ShrT_Estructura.GetAll().Where(p => p.Est_Id == idEst).SingleOrDefault();
                        unidadTrabajo.ShrT_Estructura.Delete(estructura);

                        unidadTrabajo.Save();
                        trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            finally
            {
                VarGlobal.Hr14BdEntitiesConection = connOriginal;
            }
        }
    }
}
