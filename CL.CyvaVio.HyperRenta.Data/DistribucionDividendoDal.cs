/*
 * Reads and saves a taxpayer's dividend distributions and its records of asset executions, mapping
 * database rows to DTOs and back. Current-year reads go through UnitOfWork repositories.
 * Prior-year reads (anioAnterior true) go through SqlZ.ExcQryAnioAnt queries and map columns by
 * name. ObtenerDistribucionDividendo loads every shareholder row once through
 * ObtenerDistribucionAccionista and attaches them to each general dividend by IdDivGeneral.
 * Shareholder and execution rows get their Rut and name from PersonaDal.ObtenerPersona. The save
 * methods write inside one Serializable transaction and copy generated keys back into the caller's
 * DTOs.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Holds no state. Each method opens and disposes its own UnitOfWork, so calls from one method
    /// to another run on separate contexts.
    /// </summary>
    public static class DistribucionDividendoDal
    {
        #region Regimen 14 Ter A
        /// <summary>
        /// Returns the general dividends of idContrib sorted by Id, each carrying its shareholder
        /// rows. The shareholder rows are fetched in one call and split per dividend in memory. For
        /// example, dividends 5 and 7, with shareholder rows whose IdDivGeneral values are 5, 5 and
        /// 7, get lists of two rows and one row. A taxpayer with no dividends gets an empty list,
        /// and the shareholder lookup is skipped.
        /// </summary>
        public static List<DividendoGeneralDto> ObtenerDistribucionDividendo(int idContrib, bool anioAnterior = false)
        {
            var listDto = new List<DividendoGeneralDto>();
            try
            {
                if (!anioAnterior)
                {
                    using (var db = new UnitOfWork())
                    {
                        // Testing with Any first means the person and shareholder queries only run
                        // when at least one dividend exists.
                        var dividendos = db.ShrT_DividendoGeneral.GetAll().Where(p => p.Cnt_Id == idContrib);
                        if (dividendos.Any())
                        {
                            // Opens its own UnitOfWork and loads the full person list, so it is
                            // called once here rather than once per dividend.
                            var dividendosAcc = ObtenerDistribucionAccionista(idContrib);
                            foreach (var objEnt in dividendos)
                                listDto.Add(new DividendoGeneralDto
                                {
                                    Id = objEnt.Dvg_Id,
                                    Fecha = objEnt.Dvg_Fecha,
                                    Numero = objEnt.Dvg_Numero,
                                    Serie = objEnt.Dvg_Serie,
                                    TotAcciones = objEnt.Dvg_TotAcciones,
                                    MontoAcciones = objEnt.Dvg_MontoAcciones,
                                    MontoGlbHist = objEnt.Dvg_MontoGlbHist,
                                    MontoAct = objEnt.Dvg_MontoAct,
                                    ImputarIsfut = objEnt.Dvg_ImputarIsfut,
                                    DistManual = objEnt.Dvg_DistManual,
                                    ListaDividendoAccionista = dividendosAcc.Where(p => p.IdDivGeneral == objEnt.Dvg_Id).ToList()
                                });
                        }
                        db.Save();
                    }
                }
                else
                {
                    //Dividendo General
                    SqlRows rowsDG = SqlZ.ExcQryAnioAnt("SELECT * FROM ShrT_DividendoGeneral WHERE Cnt_Id = " + idContrib, true);
                    // The prior-year shareholder query only runs when at least one prior-year
                    // general dividend was found.
                    if (rowsDG.Count > 0)
                    {
                        //Dividendo Accionista
                        List<DividendoAccionistaDto> dividendosAcc = ObtenerDistribucionAccionista(idContrib, anioAnterior);

                        foreach (var row in rowsDG)
                        {
                            // Columns are read by name, so the result set must contain every Dvg_
                            // column used here. Monetary and count columns are read as long.
                            listDto.Add(new DividendoGeneralDto //Dividendo General
                            {
                                Id = row.GetInt("Dvg_Id"),
                                Fecha = row.GetDate("Dvg_Fecha"),
                                Numero = row.GetLng("Dvg_Numero"),
                                Serie = row.GetStr("Dvg_Serie"),
                                TotAcciones = row.GetLng("Dvg_TotAcciones"),
                                MontoAcciones = row.GetLng("Dvg_MontoAcciones"),
                                MontoGlbHist = row.GetLng("Dvg_MontoGlbHist"),
                                MontoAct = row.GetLng("Dvg_MontoAct"),
                                ImputarIsfut = row.GetBln("Dvg_ImputarIsfut"),
                                DistManual = row.GetBln("Dvg_DistManual"),
                                ListaDividendoAccionista = dividendosAcc.Where(p => p.IdDivGeneral == row.GetInt("Dvg_Id")).ToList()
                            });
                        }
                    }
                }
                // Sorting by Id gives the same order whichever source the rows came from.
                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                // The error is first logged through the "DAL" policy and then always rethrown
                // wrapped in SelnoRixException, so callers only ever see that exception type.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Lists the shareholder dividend rows of every general dividend of idContrib, sorted by
        /// their own Id. Rut, check digit and name come from the full person list of the chosen
        /// year, fetched with an empty filter. That fetch sits before the try block, so its
        /// failures reach the caller without this method's wrapping.
        /// </summary>
        public static List<DividendoAccionistaDto> ObtenerDistribucionAccionista(int idContrib, bool anioAnterior = false)
        {
            List<DividendoAccionistaDto> listDto = new List<DividendoAccionistaDto>();
            List<PersonaDto> listPer = PersonaDal.ObtenerPersona(new FiltroDto(), anioAnterior);
            try
            {
                if (!anioAnterior) //anioActual
                {
                    List<DividendoAccionistaDto> tempListDto = new List<DividendoAccionistaDto>();
                    using (var db = new UnitOfWork())
                    {
                        // SelectMany flattens the ShrT_DividendoAccionista collections of all of
                        // the taxpayer's general dividends into one sequence.
                        var dividendosAcc = db.ShrT_DividendoGeneral.GetAll().Where(p => p.Cnt_Id == idContrib).SelectMany(p => p.ShrT_DividendoAccionista);
                        //Si existe socios registrados
                        if (dividendosAcc.Any())
                        {
                            foreach (var objEnt in dividendosAcc)
                            {
                                tempListDto.Add(new DividendoAccionistaDto
                                {
                                    Id = objEnt.Dva_Id,
                                    IdDivGeneral = objEnt.Dvg_Id,
                                    IdSocAcc = objEnt.Sac_Id,
                                    IdPersona = objEnt.ShrT_SocioAccionista.Per_Id,
                                    CantAcciones = objEnt.ShrT_SocioAccionista.Sac_CantAcciones.Value,
                                    MontoAccion = objEnt.Dva_MontoAccion,
                                    MontoHist = objEnt.Dva_MontoHist,
                                    MontoAct = objEnt.Dva_MontoAct
                                });
                            }
                        }
                        // This is an inner join on person Id. A shareholder row whose IdPersona is
                        // missing from listPer is dropped, and a person Id listed twice in listPer
                        // would duplicate the row. For N_Apellido, Nombres "Abc Def" with
                        // ApePaterno "Xyz" gives "A. Xyz". A blank Nombres falls back to
                        // NombreBusqueda.
                        listDto = tempListDto.Join(listPer, com => com.IdPersona, per => per.Id,
                        (com, per) => new DividendoAccionistaDto
                        {
                            Id = com.Id,
                            IdDivGeneral = com.IdDivGeneral,
                            IdSocAcc = com.IdSocAcc,
                            IdPersona = com.IdPersona,
                            RutAcc = per.Rut,
                            DvAcc = per.RutDv,
                            NombreAcc = per.NombreBusqueda,
                            N_Apellido = !string.IsNullOrWhiteSpace(per.Nombres) ? per.Nombres.Substring(0, 1) + ". " + per.ApePaterno : per.NombreBusqueda,
                            CantAcciones = com.CantAcciones,
                            MontoAccion = com.MontoAccion,
                            MontoHist = com.MontoHist,
                            MontoAct = com.MontoAct
                        }).ToList();
                        db.Save();
                    }
                }
                //anioAnterior
                else
                {
                    //Dividendo Accionista
                    SqlZ.AddPar("Cnt_Id", idContrib);
                    // Joins the general, shareholder-dividend and partner tables to get the same
                    // fields the current-year branch reads through navigation properties. The
                    // contributor filter comes from the @Cnt_Id parameter added just before this
                    // call.
                    SqlRows rowsDA = SqlZ.ExcQryAnioAnt(
                      @"
          SELECT
	          DG.Dvg_Id,
	          DA.Dva_Id,
	          DA.Sac_Id,
	          DA.Dva_MontoAccion,
	          DA.Dva_MontoHist,
	          DA.Dva_MontoAct,
	          SA.Per_Id,
	          SA.Sac_CantAcciones
          FROM ShrT_DividendoGeneral DG
	          JOIN ShrT_DividendoAccionista DA
		          ON DG.Dvg_Id = DA.Dvg_Id
	          JOIN ShrT_SocioAccionista SA
		          ON DA.Sac_Id = SA.Sac_Id
          WHERE DG.Cnt_Id = @Cnt_Id", true);

                    // The person is found by a linear scan of listPer, and the last match wins.
                    // When nobody matches, perAnio stays a new PersonaDto, so Rut and name keep
                    // that object's defaults. Unlike the join in the current-year branch, the row
                    // is still returned.
                    foreach (var row in rowsDA)
                    {
                        PersonaDto perAnio = new PersonaDto();
                        foreach (PersonaDto per in listPer)
                        {
                            if (per.Id == row.GetInt("Per_Id"))
                                perAnio = per;
                        }

                        listDto.Add(new DividendoAccionistaDto
                        {
                            IdDivGeneral = row.GetInt("Dvg_Id"),
                            Id = row.GetInt("Dva_Id"),
                            IdSocAcc = row.GetInt("Sac_Id"),
                            IdPersona = row.GetInt("Per_Id"),
                            RutAcc = perAnio.Rut,
                            DvAcc = perAnio.RutDv,
                            NombreAcc = perAnio.NombreBusqueda,
                            CantAcciones = row.GetLng("Sac_CantAcciones"),
                            MontoAccion = row.GetLng("Dva_MontoAccion"),
                            MontoHist = row.GetLng("Dva_MontoHist"),
                            MontoAct = row.GetLng("Dva_MontoAct")
                        });
                    }
                }
                // Callers get the rows ordered by shareholder dividend Id, not grouped by general
                // dividend.
                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        /// <summary>
        /// Inserts or updates each general dividend and its shareholder rows. It then deletes the
        /// general dividends named in listaEliminados. All of this runs in one Serializable
        /// transaction, committed at the end. A DTO Id of 0 means a new row. The same DTO objects
        /// are returned, with their new Ids filled in and sorted by Id.
        /// </summary>
        public static List<DividendoGeneralDto> GuardarDistribucionDividendo(int idContrib, List<DividendoGeneralDto> listDto, List<int> listaEliminados)
        {
            // Declared outside the using blocks so the catch block can still reach the transaction
            // and roll it back.
            DbContextTransaction dbTran = null;
            try
            {
                using (var db = new UnitOfWork())
                {
                    using (dbTran = db.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        foreach (var dto in listDto)
                        {
                            if (dto.Id != 0)
                            {
                                // Matching on Cnt_Id too means an Id that belongs to another
                                // taxpayer finds nothing, and the assignments below then throw,
                                // which rolls back the whole save.
                                var _ShrT_DividendoGeneral = db.ShrT_DividendoGeneral.GetAll().Where(p => p.Dvg_Id == dto.Id && p.Cnt_Id == idContrib).SingleOrDefault();

                                // Fecha, Numero and TotAcciones must be set, because Value throws
                                // when they are null. The amounts below fall back to 0 when null.
                                // Date drops the time part.
                                _ShrT_DividendoGeneral.Dvg_Fecha = dto.Fecha.Value.Date;
                                _ShrT_DividendoGeneral.Dvg_Numero = dto.Numero.Value;
                                _ShrT_DividendoGeneral.Dvg_Serie = dto.Serie;
                                _ShrT_DividendoGeneral.Dvg_TotAcciones = dto.TotAcciones.Value;
                                _ShrT_DividendoGeneral.Dvg_MontoAcciones = dto.MontoAcciones.GetValueOrDefault();
                                _ShrT_DividendoGeneral.Dvg_MontoGlbHist = dto.MontoGlbHist.GetValueOrDefault();
                                _ShrT_DividendoGeneral.Dvg_MontoAct = dto.MontoAct.GetValueOrDefault();
                                _ShrT_DividendoGeneral.Dvg_ImputarIsfut = dto.ImputarIsfut;
                                _ShrT_DividendoGeneral.Dvg_DistManual = dto.DistManual;
                                db.Save();
                            }
                            else
                            {
                                ShrT_DividendoGeneral objEnt = new ShrT_DividendoGeneral();
                                objEnt.Cnt_Id = idContrib;
                                objEnt.Dvg_Fecha = dto.Fecha.Value.Date;
                                objEnt.Dvg_Numero = dto.Numero.Value;
                                objEnt.Dvg_Serie = dto.Serie;
                                objEnt.Dvg_TotAcciones = dto.TotAcciones.Value;
                                objEnt.Dvg_MontoAcciones = dto.MontoAcciones.GetValueOrDefault();
                                objEnt.Dvg_MontoGlbHist = dto.MontoGlbHist.GetValueOrDefault();
                                objEnt.Dvg_MontoAct = dto.MontoAct.GetValueOrDefault();
                                objEnt.Dvg_ImputarIsfut = dto.ImputarIsfut;
                                objEnt.Dvg_DistManual = dto.DistManual;
                                db.ShrT_DividendoGeneral.Add(objEnt);
                                // Saving right after Add gives objEnt the key assigned on save.
                                // That key is copied into dto.Id, so the shareholder rows below
                                // link to the new dividend and the caller receives it.
                                db.Save();
                                dto.Id = objEnt.Dvg_Id;
                            }

                            //DIVIDENDOS ACCIONISTAS
                            var dvgAccion = db.ShrT_DividendoAccionista.GetAll().Where(p => p.Dvg_Id == dto.Id);
                            if (dvgAccion.Any())
                            {
                                // Stored rows whose Id is absent from the incoming list are
                                // deleted, but only when the incoming list is not empty. An empty
                                // list leaves the stored rows untouched. For example, stored rows
                                // 10, 11 and 12 with incoming Ids 10 and 0 delete 11 and 12,
                                // update 10 and add one new row.
                                if (dto.ListaDividendoAccionista.Any())
                                {
                                    foreach (ShrT_DividendoAccionista item in dvgAccion)
                                    {
                                        var codigo = dto.ListaDividendoAccionista.Where(p => p.Id == item.Dva_Id);
                                        if (!codigo.Any())
                                        {
                                            db.ShrT_DividendoAccionista.Delete(item);
                                            db.Save();
                                        }
                                    }
                                }
                            }

                            if (dto.ListaDividendoAccionista.Any())
                            {
                                foreach (DividendoAccionistaDto acc in dto.ListaDividendoAccionista)
                                {
                                    if (acc.Id != 0)
                                    {
                                        // The lookup is limited to this dividend's rows, so a
                                        // nonzero acc.Id must belong to dto.Id. Otherwise
                                        // SingleOrDefault yields null and the assignment throws.
                                        // Sac_Id may be reassigned to another partner.
                                        var _ShrT_DividendoAccionista = dvgAccion.Where(p => p.Dva_Id == acc.Id).SingleOrDefault();
                                        _ShrT_DividendoAccionista.Sac_Id = acc.IdSocAcc;
                                        _ShrT_DividendoAccionista.Dva_MontoAccion = acc.MontoAccion.GetValueOrDefault();
                                        _ShrT_DividendoAccionista.Dva_MontoHist = acc.MontoHist.GetValueOrDefault();
                                        _ShrT_DividendoAccionista.Dva_MontoAct = acc.MontoAct.GetValueOrDefault();
                                        db.Save();
                                    }
                                    else
                                    {
                                        ShrT_DividendoAccionista objEnt = new ShrT_DividendoAccionista();
                                        objEnt.Dvg_Id = dto.Id;
                                        objEnt.Sac_Id = acc.IdSocAcc;
                                        objEnt.Dva_MontoAccion = acc.MontoAccion.GetValueOrDefault();
                                        objEnt.Dva_MontoHist = acc.MontoHist.GetValueOrDefault();
                                        objEnt.Dva_MontoAct = acc.MontoAct.GetValueOrDefault();
                                        db.ShrT_DividendoAccionista.Add(objEnt);
                                        db.Save();
                                        // The key assigned on save is written back so a later save
                                        // of the same DTOs updates this row instead of inserting
                                        // it again.
                                        acc.Id = objEnt.Dva_Id;
                                    }
                                }
                            }
                        }
                        //ELIMINAR CODIGOS ELIMINADOS
                        foreach (int idDvg in listaEliminados)
                        {
                            // Ids that do not belong to idContrib are skipped, so another
                            // taxpayer's dividends cannot be deleted through this list. Unknown
                            // Ids are ignored.
                            if (!db.ShrT_DividendoGeneral.GetAll().Where(p => p.Dvg_Id == idDvg && p.Cnt_Id == idContrib).Any())
                                continue;
                            var dvgAccDelete = db.ShrT_DividendoAccionista.GetAll().Where(p => p.Dvg_Id == idDvg);
                            if (dvgAccDelete.Any())
                            {
                                // Shareholder rows are removed and saved before their general
                                // dividend, child rows first.
                                db.ShrT_DividendoAccionista.DeleteRange(dvgAccDelete);
                                db.Save();
                            }
                            var dvgDelete = db.ShrT_DividendoGeneral.GetAll().Where(p => p.Dvg_Id == idDvg);
                            if (dvgDelete.Any())
                            {
                                db.ShrT_DividendoGeneral.DeleteRange(dvgDelete);
                                db.Save();
                            }
                        }
                        // Nothing is committed until every upsert and delete has succeeded. Any
                        // exception skips this line, and the catch block rolls back.
                        dbTran.Commit();
                    }
                }
                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                // dbTran is still null when the failure happened before BeginTransaction returned,
                // for example while the UnitOfWork was being created.
                if (dbTran != null)
                    dbTran.RollbackSiPendiente();
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        #endregion
        #region Regimen 14 A
        /// <summary>
        /// Returns every ShrT_EjecucionBienes row, with no taxpayer filter, sorted by Id and
        /// enriched with the partner's Rut and name. Person data always comes from the current
        /// year.
        /// </summary>
        public static List<EjecucionBienesDto> ObtenerEjecucionesBienes()
        {
            List<EjecucionBienesDto> listDto,
                                    tempListDto;
            List<PersonaDto> listPer;
            try
            {
                listDto = new List<EjecucionBienesDto>();
                tempListDto = new List<EjecucionBienesDto>();
                listPer = PersonaDal.ObtenerPersona(new FiltroDto(), false);
                using (var db = new UnitOfWork())
                {
                    var Ejb = db.ShrT_EjecucionBienes.GetAll();
                    if (Ejb.Any())
                    {
                        EjecucionBienesDto r;
                        foreach (var objEnt in Ejb)
                        {
                            r = new EjecucionBienesDto();
                            r.Id = objEnt.Ejb_Id;
                            r.Fecha = objEnt.Ejb_Fecha;
                            // Per_Id is reached through the partner navigation property, so each
                            // execution must have a loaded ShrT_SocioAccionista.
                            r.IdPersona = objEnt.ShrT_SocioAccionista.Per_Id;
                            r.IdSocAcc = objEnt.Sac_Id;
                            r.TipoConcepto = objEnt.Ejb_TipConcepto;
                            r.Monto = objEnt.Ejb_Monto;
                            tempListDto.Add(r);
                        }
                    }

                    // An inner join on person Id. Executions whose partner's person is missing
                    // from listPer are left out of the result.
                    listDto = tempListDto.Join(listPer, com => com.IdPersona, per => per.Id,
                    (com, per) => new EjecucionBienesDto
                    {
                        Id = com.Id,
                        Fecha = com.Fecha,
                        IdPersona = com.IdPersona,
                        IdSocAcc = com.IdSocAcc,
                        Rut = per.Rut,
                        DvRut = per.RutDv,
                        Nombre = per.NombreBusqueda,
                        TipoConcepto = com.TipoConcepto,
                        Monto = com.Monto
                    }).ToList();
                    db.Save();
                }
                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Deletes the Ids in listaEliminados first, then inserts or updates each DTO, all in one
        /// Serializable transaction. Because the deletes come first, an Id that appears in both
        /// lists has no row left to update, and the whole save is rolled back. Returns the same
        /// DTOs with their new Ids, sorted by Id.
        /// </summary>
        public static List<EjecucionBienesDto> GuardarEjecucionesBienes(List<EjecucionBienesDto> listDto, List<int> listaEliminados)
        {
            DbContextTransaction dbTran = null;
            try
            {
                using (var db = new UnitOfWork())
                {
                    using (dbTran = db.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        //ELIMINAR CODIGOS ELIMINADOS
                        foreach (int idEjb in listaEliminados)
                        {
                            var regPeliminar = db.ShrT_EjecucionBienes.GetAll().Where(p => p.Ejb_Id == idEjb);
                            // Ids that match no row are ignored rather than treated as errors.
                            if (regPeliminar.Any())
                            {
                                db.ShrT_EjecucionBienes.DeleteRange(regPeliminar);
                                db.Save();
                            }
                        }

                        foreach (var dto in listDto)
                        {
                            if (dto.Id != 0)
                            {
                                var _ShrT_EjecucionBienes = db.ShrT_EjecucionBienes.GetAll().Where(p => p.Ejb_Id == dto.Id).SingleOrDefault();

                                // Fecha and Monto are required, because Value throws on null and
                                // rolls back the transaction. The time part of the date is
                                // dropped.
                                _ShrT_EjecucionBienes.Ejb_Fecha = dto.Fecha.Value.Date;
                                _ShrT_EjecucionBienes.Sac_Id = dto.IdSocAcc;
                                _ShrT_EjecucionBienes.Ejb_TipConcepto = dto.TipoConcepto;
                                _ShrT_EjecucionBienes.Ejb_Monto = dto.Monto.Value;
                                db.Save();
                            }
                            else
                            {
                                var objEnt = new ShrT_EjecucionBienes();
                                objEnt.Ejb_Fecha = dto.Fecha.Value.Date;
                                objEnt.Sac_Id = dto.IdSocAcc;
                                objEnt.Ejb_TipConcepto = dto.TipoConcepto;
                                objEnt.Ejb_Monto = dto.Monto.Value;
                                db.ShrT_EjecucionBienes.Add(objEnt);
                                // Saving at once gives objEnt the key assigned on save, which is
                                // copied into dto.Id for the caller.
                                db.Save();
                                dto.Id = objEnt.Ejb_Id;
                            }
                        }
                        // Commits the deletes and upserts together, so either all of them persist
                        // or none do.
                        dbTran.Commit();
                    }
                }
                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                if (dbTran != null)
                    dbTran.RollbackSiPendiente();
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Método que guarda el contexto, si es regimen 14A o 14TerA en la tabla 
        /// VariableContexto que guarda campos del tipo r24_x_dividendos_distribuibles
        /// </summary>
        public static void DistribucionDividendosConfiguracion(int valor)
        {
            try
            {
                var dto = new VarContextoDto();
                // Every call targets the same variable-context Id. VariableContextoDal decides how
                // the value is stored.
                dto.Id = 13;
                dto.Contexto = valor;
                // Failures from the save are logged and wrapped in the same way as in the other
                // methods of this class.
                VariableContextoDal.GuardarVariableContexto(dto);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        #endregion
    }
}
