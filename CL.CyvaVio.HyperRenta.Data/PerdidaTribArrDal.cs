/*
 * Reads, inserts or updates, and deletes the carried-forward tax loss row of the taxpayer in
 * VarGlobal.IdContribuyente, and keeps one node's accumulated total in ShrT_EstructuraContrib in
 * step with it. Saving and deleting each run in one serializable transaction, so the loss row and
 * the node total are committed together or rolled back together. The node is chosen from the
 * regime: for 14 D3 and 14 D8 it is a prior-year node or a regime-change node, depending on
 * whether the regime matches last year's. Errors go through the "DAL" policy and are rethrown as
 * SelnoRixException.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static class PerdidaTribArrDal
    {
        /// <summary>
        /// Obtiene la P.Tributaria
        /// </summary>
        /// <returns></returns>
        public static PerdidaArrastreDto ObtenerPerdidaTribArr()
        {
            // Created before the query, so a taxpayer with no loss row still gets a DTO, with its
            // amounts left at their defaults.
            PerdidaArrastreDto dto = new PerdidaArrastreDto();

            try
            {
                using (UnitOfWork unidadTrabajo = new UnitOfWork())
                {
                    // SingleOrDefault allows at most one loss row per taxpayer; a second row for
                    // the same Cnt_Id makes it throw.
                    ShrT_PerdidaTribArr entidad = unidadTrabajo.ShrT_PerdidaTribArr.GetAll().
                                                                                     Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).
                                                                                     SingleOrDefault();
                    if (entidad != null)
                    {
                        dto.MontoNominal = entidad.Pta_Monto;
                        dto.MontoActualizado = entidad.Pta_MontoActualizado;
                    }
                    return dto;
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Guarda o actualiza la P.Tributaria
        /// </summary>
        /// <param name="dto"></param>
        public static void GuardarPerdidaTribArr(PerdidaArrastreDto dto)
        {
            // Read once into a local, so the lookup, the insert and the node update all use the
            // same taxpayer id even if the global changes during the call.
            int idContrib = VarGlobal.IdContribuyente;
            DbContextTransaction trans = null;
            try
            {
                using (UnitOfWork unidadTrabajo = new UnitOfWork())
                {
                    using (trans = unidadTrabajo.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        ShrT_PerdidaTribArr registro = unidadTrabajo.ShrT_PerdidaTribArr.GetAll().
                                                                                          Where(p => p.Cnt_Id == idContrib).
                                                                                          SingleOrDefault();
                        // Updates the row when one exists and otherwise inserts one for this
                        // taxpayer; both paths save before the node lookup, so the loss row is
                        // written first.
                        if (registro != null)
                        {
                            registro.Pta_MontoActualizado = dto.MontoActualizado;
                            registro.Pta_Monto = dto.MontoNominal;
                            unidadTrabajo.Save();
                        }
                        else
                        {
                            unidadTrabajo.ShrT_PerdidaTribArr.Add(new ShrT_PerdidaTribArr
                            {
                                Pta_MontoActualizado = dto.MontoActualizado,
                                Pta_Monto = dto.MontoNominal,
                                Cnt_Id = idContrib
                            });
                            unidadTrabajo.Save();
                        }

                        // This is the default node; the else below binds to the inner if, so
                        // regimes other than 14 D3 and 14 D8 keep it. For example, 14 D3 now and
                        // 14 D8 last year differ and give GastoPerdidaTributariaCambioRegimen,
                        // while 14 D3 in both years gives PerdidaDelAnioAnterior.
                        int idNodo = Constantes.GetNodo("PerdidaTribArrastre");



                        if (VarGlobal.TipoRegimenContribuyente.In(new[] { "14 D3", "14 D8" }))
                            if (VarGlobal.TipoRegimenContribuyente == VarGlobal.TipoRegimenContribuyenteAnioAnterior)
                                idNodo = Constantes.GetNodo("PerdidaDelAnioAnterior");
                            else
                                idNodo = Constantes.GetNodo("GastoPerdidaTributariaCambioRegimen");

                        // The node total takes the updated amount, not the nominal one; if the
                        // taxpayer has no row for this node, only the loss row changes.
                        ShrT_EstructuraContrib entidad2 = unidadTrabajo.ShrT_EstructuraContrib.GetAll().
                                                                                                Where(p => p.Cnt_Id == idContrib && p.Est_Id == idNodo).
                                                                                                SingleOrDefault();
                        if (entidad2 != null)
                            entidad2.Eco_MonTotAcum = dto.MontoActualizado;

                        unidadTrabajo.Save();
                        // Commit follows the last Save; an exception before it leaves the
                        // transaction uncommitted, and disposal rolls it back.
                        trans.Commit();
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
        /// Elimina la perdida tributaria
        /// </summary>
        public static void EliminarPerdidaTribArr()
        {
            int idContrib = VarGlobal.IdContribuyente;
            DbContextTransaction trans = null;
            try
            {
                using (UnitOfWork unidadTrabajo = new UnitOfWork())
                {
                    using (trans = unidadTrabajo.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        ShrT_PerdidaTribArr entidad = unidadTrabajo.ShrT_PerdidaTribArr.GetAll().
                                                                                         Where(p => p.Cnt_Id == idContrib).
                                                                                         SingleOrDefault();
                        // A missing loss row is not an error; the delete is simply skipped.
                        if (entidad != null)
                        {
                            unidadTrabajo.ShrT_PerdidaTribArr.Delete(entidad);
                            unidadTrabajo.Save();
                        }

                        // The default node comes from the regime stored on the taxpayer row;
                        // regimes 14 D3 and 14 D8 use the same regime-dependent node chosen
                        // when saving.
                        ShrT_Contribuyente contrib = unidadTrabajo.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == idContrib).SingleOrDefault();
                        string regimenTrib = contrib.Cnt_Regimen;

                        int nodoPerdidaTribArrastre = 0;
                        nodoPerdidaTribArrastre = Constantes.GetNodo(regimenTrib, "PerdidaTribArrastre");
                        // The override tests VarGlobal.TipoRegimenContribuyente rather than the
                        // stored regimenTrib, so for 14 D3 and 14 D8 the global regime decides the
                        // node.
                        if (VarGlobal.TipoRegimenContribuyente.In(new[] { "14 D3", "14 D8" }))
                            if (VarGlobal.TipoRegimenContribuyente == VarGlobal.TipoRegimenContribuyenteAnioAnterior)
                                nodoPerdidaTribArrastre = Constantes.GetNodo("PerdidaDelAnioAnterior");
                            else
                                nodoPerdidaTribArrastre = Constantes.GetNodo("GastoPerdidaTributariaCambioRegimen");

                        ShrT_EstructuraContrib entidad2 = unidadTrabajo.ShrT_EstructuraContrib.GetAll().
                                                                                                Where(p => p.Cnt_Id == idContrib && p.Est_Id == nodoPerdidaTribArrastre).
                                                                                                SingleOrDefault();
                        // This clears the total even when there was no loss row to delete. It
                        // does nothing if the taxpayer has no row for this node.
                        if (entidad2 != null)
                            entidad2.Eco_MonTotAcum = null;

                        // The delete and the cleared total are committed together; null, rather
                        // than zero, leaves the node with no accumulated amount at all.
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
        }
    }
}
