/*
 * Reads and writes a taxpayer's dated ownership compositions (ShrT_CompSociet) and the partner
 * rows under each (ShrT_SocioAccionista). Each call opens its own UnitOfWork and maps entities
 * into CompSocietDto or SocioAccionistaAnexoDto. Several readers treat the composition in force at
 * a date as the latest one dated on or before that day. Partner rows are enriched in memory by
 * joining them with the person list from PersonaDal and the parameter lists from ParametroDal. The
 * save and delete paths run under one serializable transaction and clear dependent per-partner
 * rows and imputations before touching partners, committing only at the end. Reads with
 * anioAnterior set go through raw SQL on SqlZ instead, and ExistePersonaCompSociet temporarily
 * repoints the shared connection string in VarGlobal so it can scan several databases.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using static CL.CyvaVio.HyperRenta.Util.DrareNor.Constantes;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Data access for dated ownership compositions (ShrT_CompSociet) and their partner rows
    /// (ShrT_SocioAccionista). Every public method logs through the "DAL" exception policy and
    /// rethrows the error wrapped in a SelnoRixException.
    /// </summary>
    public class CompSocietDal
    {
        /// <summary>
        /// Returns true as soon as any contributor database holds a partner row for idPersona, so
        /// it searches every database rather than only the current one. Before opening each
        /// UnitOfWork it rewrites the shared VarGlobal.Hr14BdEntitiesConection, so each query runs
        /// against the database just selected. The original value is put back in the finally block
        /// whether the search returns true, returns false or throws.
        /// </summary>
        public static bool ExistePersonaCompSociet(int idPersona)
        {

            // This is the connection string in use on entry. Restoring it in finally leaves the
            // rest of the program pointed at its own database after the scan.
            var ConexionBdSqlMaster = VarGlobal.Hr14BdEntitiesConection;

            try
            {
                // There are two ways to list the databases. When VersionEnterprise is false,
                // database files are found on disk. Otherwise, database names come from
                // CheckActualizacionesBdDal and are swapped into the master connection string.
                if (!VarGlobal.VersionEnterprise)
                {
                    // Each direct subfolder of the contributor root is one candidate.
                    // Directory.GetDirectories throws if the root folder does not exist, and the
                    // catch below wraps that error.
                    List<string> PathListDir = Directory.GetDirectories(VarGlobal.PathDirTrabajoContribRaiz).ToList();
                    foreach (var PathDirTmp in PathListDir)
                    {
                        // Builds the path of the database file inside the current-year folder of
                        // this subfolder. A subfolder without that file is skipped without any
                        // error.
                        var PathBdTmp = PathDirTmp + @"\" + VarGlobal.CarpetaHrAnioAct + @"\Hr14Bd.sdf";
                        if (File.Exists(PathBdTmp))
                        {
                            // The file path is formatted into Constantes.DS_BdHrRabCompactAnioAct
                            // to build the connection string for that single file.
                            VarGlobal.Hr14BdEntitiesConection = string.Format(Constantes.DS_BdHrRabCompactAnioAct, PathBdTmp);
                            using (UnitOfWork context = new UnitOfWork())
                            {
                                // Any() performs the existence check. The first hit returns true
                                // at once and leaves the remaining folders unvisited; the finally
                                // block still restores the connection string.
                                var listSoc = context.ShrT_SocioAccionista.GetAll().Where(p => p.Per_Id == idPersona); //SQL EXPLICIT
                                if (listSoc.Any())
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Holds one entry per contributor database. An empty list falls straight
                    // through to return false.
                    List<string> _dictBD = CheckActualizacionesBdDal.ObtenerListaBdContribSql();
                    foreach (var bdTmp in _dictBD)
                    {
                        // Every occurrence of the text "Master" in the master connection string is
                        // replaced by the database name. The master string must therefore contain
                        // that text for the swap to select a different database.
                        VarGlobal.Hr14BdEntitiesConection = VarGlobal.Hr14BdEntitiesMaster.Replace("Master", bdTmp);
                        using (UnitOfWork context = new UnitOfWork())
                        {
                            var listSoc = context.ShrT_SocioAccionista.GetAll().Where(p => p.Per_Id == idPersona); //SQL EXPLICIT
                            if (listSoc.Any())
                            {
                                return true;
                            }
                        }
                    }
                }

                // Reached when no database had a matching partner row. This includes the case
                // where there were no folders, files or names to check.
                return false;
            }
            catch (Exception ex)
            {
                // The finally block runs after this rethrow as well, so a failure in the middle of
                // the scan still restores the original connection string.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            finally
            {
                VarGlobal.Hr14BdEntitiesConection = ConexionBdSqlMaster;
            }
        }

        /// <summary>
        /// Obtiene composicion societaria por fecha
        /// </summary>
        /// <param name="idContrib"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public static CompSocietDto ObtenerCompSocietByFecha(int idContrib, DateTime fecha)
        {
            try
            {
                // When no composition matches the day, this DTO is returned with default field
                // values and Id 0. Callers therefore get an empty DTO rather than null.
                CompSocietDto resultado = new CompSocietDto();

                using (UnitOfWork context = new UnitOfWork())
                {
                    // Dates are matched by day, not by time. SingleOrDefault throws if the same
                    // taxpayer has two compositions on the same day, and that exception is wrapped
                    // as a SelnoRixException.
                    var CompSod = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib && p.Cso_Fecha.Date.Equals(fecha.Date)).SingleOrDefault(); //SQL EXPLICIT

                    if (CompSod != null)
                    {
                        resultado.Id = CompSod.Cso_Id;
                        resultado.IdContrib = CompSod.Cnt_Id;
                        resultado.Fecha = CompSod.Cso_Fecha;
                        resultado.ReglaAsignacion = CompSod.Cso_ReglaAsignacion;

                    }
                }

                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Loads one composition by its key into a DTO. As in ObtenerCompSocietByFecha, a missing
        /// row yields a DTO with default values and Id 0, not null. CountSocAcc and the partner
        /// fields are left unset.
        /// </summary>
        public static CompSocietDto ObtenerCompSocietById(int idCompSociet)
        {
            try
            {
                CompSocietDto resultado = new CompSocietDto();

                using (UnitOfWork context = new UnitOfWork())
                {
                    var CompSod = context.ShrT_CompSociet.GetAll().Where(p => p.Cso_Id == idCompSociet).SingleOrDefault(); //SQL EXPLICIT

                    if (CompSod != null)
                    {
                        resultado.Id = CompSod.Cso_Id;
                        resultado.IdContrib = CompSod.Cnt_Id;
                        resultado.Fecha = CompSod.Cso_Fecha;
                        resultado.ReglaAsignacion = CompSod.Cso_ReglaAsignacion;
                    }
                }

                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns the composition in force at fecha: the latest one for idContrib whose date,
        /// compared by day, is on or before fecha. For example, with compositions on days 10 and 20
        /// of a month and fecha on day 15, the day-10 composition is returned. If fecha is earlier
        /// than every composition, the DTO keeps Id 0. Only Id, IdContrib and Fecha are filled;
        /// ReglaAsignacion keeps its default in both branches.
        /// </summary>
        public static CompSocietDto ObtenerCompSocietVigenteByFecha(int idContrib, DateTime fecha, bool anioAnterior = false)
        {
            try
            {
                CompSocietDto resultado = new CompSocietDto();
                if (!anioAnterior)
                {
                    using (UnitOfWork context = new UnitOfWork())
                    {
                        // The time of day is dropped on both sides, so a composition stamped later
                        // on the same day as fecha still counts as in force.
                        var compSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib && p.Cso_Fecha.Date <= fecha.Date); //SQL EXPLICIT

                        if (compSoc.Any())
                        {

                            // Sorting by full date descending and taking the first row gives the
                            // newest qualifying composition. The Any() check above guarantees a
                            // row exists here, so compSocOrder is not null.
                            var compSocOrder = compSoc.OrderByDescending(p => p.Cso_Fecha).FirstOrDefault(); //SQL EXPLICIT

                            resultado.Id = compSocOrder.Cso_Id;
                            resultado.IdContrib = compSocOrder.Cnt_Id;
                            resultado.Fecha = compSocOrder.Cso_Fecha;

                        }
                    }
                }
                else
                {
                    // Parameters are registered on SqlZ before the query that uses them, and their
                    // names must match the @ placeholders in the SQL text. Only the parameter is
                    // cut to the day; the column is compared as stored.
                    SqlZ.AddPar("Cnt_Id", idContrib);
                    SqlZ.AddPar("Cso_Fecha", fecha.Date);
                    // The rows come back newest first, so row 0 is the composition in force. Its
                    // values are used only when GetRow returns a non-null row.
                    var CompSod = SqlZ.ExcQryAnioAnt("SELECT * FROM ShrT_CompSociet WHERE Cnt_Id = @Cnt_Id AND Cso_Fecha <= @Cso_Fecha ORDER BY Cso_Fecha DESC", true).GetRow(0);

                    if (CompSod != null)
                    {
                        resultado.Id = CompSod.GetInt("Cso_Id");
                        resultado.IdContrib = CompSod.GetInt("Cnt_Id");
                        resultado.Fecha = CompSod.GetDate("Cso_Fecha");
                    }
                }

                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Lists every composition of idContrib, with its rule and the number of partner rows under
        /// it in CountSocAcc. No sort is applied, so the order is whatever the query returns.
        /// </summary>
        public static List<CompSocietDto> ObtenerCompSocietAll(int idContrib)
        {
            try
            {
                List<CompSocietDto> resultado = new List<CompSocietDto>();

                using (UnitOfWork context = new UnitOfWork())
                {
                    var CompSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib); //SQL EXPLICIT
                    foreach (var compSociet_bd in CompSoc)
                    {
                        var compSociet = new CompSocietDto();

                        compSociet.Id = compSociet_bd.Cso_Id;
                        compSociet.IdContrib = compSociet_bd.Cnt_Id;
                        compSociet.Fecha = compSociet_bd.Cso_Fecha;
                        compSociet.ReglaAsignacion = compSociet_bd.Cso_ReglaAsignacion;
                        // Counted from the composition's partner collection, once per composition
                        // inside the loop.
                        compSociet.CountSocAcc = compSociet_bd.ShrT_SocioAccionista.Count();

                        resultado.Add(compSociet);
                    }

                    context.Save();
                }

                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Deletes one composition together with everything that hangs off its partners, all inside
        /// one serializable transaction. The order matters. First go each partner's
        /// ShrT_DividendoAccionista, ShrT_DividendoGeneral, ShrT_EjecucionBienes and
        /// ShrT_DistribucionRetiro rows. Next come the imputations, after the flags on the rows
        /// they point to are cleared. Then each partner's ShrT_SaldoExcesoRetiro row and the
        /// partner rows are removed, and the composition itself goes last.
        /// </summary>
        public static void EliminarCompSociet(int idCompSociet)
        {
            DbContextTransaction transaction = null;
            try
            {
                using (UnitOfWork context = new UnitOfWork())
                {
                    // The many intermediate Save calls write inside this transaction, so nothing
                    // is permanent until Commit. If any step throws before that, the transaction
                    // is disposed without a commit, which rolls back every Save made inside it;
                    // the catch then logs and wraps the error.
                    using (transaction = context.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        ShrT_CompSociet objCompSociet = context.ShrT_CompSociet.GetAll().Where(p => p.Cso_Id == idCompSociet).SingleOrDefault(); //SQL EXPLICIT

                        // ToList takes a snapshot of the partners so their dependent rows can be
                        // deleted while looping. Enumerating the live navigation collection would
                        // fail once the context changes it.
                        var listSociosAccionistas = objCompSociet.ShrT_SocioAccionista.ToList();

                        foreach (var socioAccionista in listSociosAccionistas)
                        {
                            var listDividendosAccionista = socioAccionista.ShrT_DividendoAccionista.ToList();
                            foreach (var divAcc in listDividendosAccionista)
                            {
                                // Deletes every ShrT_DividendoAccionista row that shares this
                                // Dvg_Id, not just the one for this partner, and then the
                                // ShrT_DividendoGeneral row with that id. The child rows are
                                // removed before the general row they reference.
                                context.ShrT_DividendoAccionista.DeleteRange(context.ShrT_DividendoAccionista.GetAll().Where(p => p.Dvg_Id == divAcc.Dvg_Id)); //SQL EXPLICIT
                                context.Save();
                                context.ShrT_DividendoGeneral.DeleteRange(context.ShrT_DividendoGeneral.GetAll().Where(p => p.Dvg_Id == divAcc.Dvg_Id)); //SQL EXPLICIT
                                context.Save();
                            }

                            // ShrT_EjecucionBienes and then ShrT_DistribucionRetiro rows of the
                            // partner are removed one id at a time, each followed by its own Save.
                            var listEjecucionBienes = socioAccionista.ShrT_EjecucionBienes.ToList();
                            foreach (var bienes in listEjecucionBienes)
                            {
                                context.ShrT_EjecucionBienes.DeleteRange(context.ShrT_EjecucionBienes.GetAll().Where(p => p.Ejb_Id == bienes.Ejb_Id)); //SQL EXPLICIT
                                context.Save();
                            }

                            var listDistribucionRetiro = socioAccionista.ShrT_DistribucionRetiro.ToList();
                            foreach (var ret in listDistribucionRetiro)
                            {
                                context.ShrT_DistribucionRetiro.DeleteRange(context.ShrT_DistribucionRetiro.GetAll().Where(p => p.Dtr_Id == ret.Dtr_Id)); //SQL EXPLICIT
                                context.Save();
                            }

                        }

                        // Flattens the imputation rows of all partners into one list before the
                        // loop, for the same reason the partner snapshot is taken above.
                        var ListImputacionSociosAll = objCompSociet.ShrT_SocioAccionista.SelectMany(p => p.ShrT_ImputacionSocio).ToList();
                        foreach (var acc in ListImputacionSociosAll)
                        {
                            // Each imputation points at an ShrT_ItemValor, an
                            // ShrT_GastoProvisionado or an ShrT_DonacionDetalle. The linked row's
                            // flag is turned off before the imputation is deleted. An imputation
                            // with none of the three links is left in place by this loop.
                            if (acc.ShrT_ItemValor != null)
                            {
                                // Itv_Valor is a string column, so false.ToString() stores the
                                // text "False".
                                acc.ShrT_ItemValor.Itv_Valor = false.ToString(); //Falso
                                context.Save();
                                context.ShrT_ImputacionSocio.Delete(acc);
                                context.Save();
                            }


                            // Gpr_Asignable here, and Dnd_Asignable below, are booleans and are
                            // simply set to false.
                            if (acc.ShrT_GastoProvisionado != null)
                            {
                                acc.ShrT_GastoProvisionado.Gpr_Asignable = false;
                                context.Save();
                                context.ShrT_ImputacionSocio.Delete(acc);
                                context.Save();
                            }


                            if (acc.ShrT_DonacionDetalle != null)
                            {
                                acc.ShrT_DonacionDetalle.Dnd_Asignable = false;
                                context.Save();
                                context.ShrT_ImputacionSocio.Delete(acc);
                                context.Save();
                            }


                        }


                        // Re-queries the partners of the composition by Cso_Id now that their
                        // dependent rows are gone.
                        var ListSociosAccionistas = context.ShrT_SocioAccionista.GetAll().Where(p => p.Cso_Id == objCompSociet.Cso_Id); //SQL EXPLICIT
                        if (ListSociosAccionistas.Any())
                        {
                            foreach (var dnd in ListSociosAccionistas)
                            {
                                // The partner row stores only Per_Id, so the person is fetched
                                // through PersonaDal to get the Rut that identifies the
                                // ShrT_SaldoExcesoRetiro row. SingleOrDefault throws if that
                                // lookup returns more than one person.
                                FiltroDto don = new FiltroDto() { IdPer = dnd.Per_Id };
                                var perDto = PersonaDal.ObtenerPersona(don).SingleOrDefault();

                                // The balance is matched by Rut, not by composition. The person's
                                // balance row is therefore removed even though it is not tied to
                                // this Cso_Id.
                                var dsp = context.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Exc_Rut == perDto.Rut); //SQL EXPLICIT

                                if (dsp.Any())
                                {
                                    // SingleOrDefault throws when a Rut has more than one balance
                                    // row, and that rolls the whole deletion back.
                                    var dsr = dsp.SingleOrDefault();
                                    context.ShrT_SaldoExcesoRetiro.Delete(dsr);
                                    context.Save();
                                }

                                // Partners are only marked for deletion here. The single Save
                                // after the loop writes all of them.
                                context.ShrT_SocioAccionista.Delete(dnd);
                            }
                            context.Save();
                        }


                        // The composition is deleted last, once nothing under it remains.
                        context.ShrT_CompSociet.Delete(objCompSociet);
                        context.Save();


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
        /// Inserts or updates a composition and its partner rows in one serializable transaction,
        /// and returns compSocietDto with Id set. An Id of 0 means a new composition. Otherwise the
        /// existing composition first loses all dependent per-partner rows and imputations, and its
        /// rule is updated while its date is kept. Each entry of listSocAcc is then updated
        /// (IdSocAcc set) or inserted (IdSocAcc 0). Finally, every person id in listElimSocio loses
        /// its partner rows in this composition and its ShrT_SaldoExcesoRetiro row.
        /// </summary>
        public static CompSocietDto GuardarCompSociet(CompSocietDto compSocietDto, List<CompSocietDto> listSocAcc, List<int> listElimSocio)
        {
            DbContextTransaction transaction = null;
            try
            {
                using (UnitOfWork context = new UnitOfWork())
                {
                    using (transaction = context.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        // For an existing composition, the same dependent rows as in
                        // EliminarCompSociet are cleared for every current partner before anything
                        // else is written. This includes partners whose data stays unchanged.
                        if (compSocietDto.Id != 0)
                        {
                            ShrT_CompSociet objCompSociet = context.ShrT_CompSociet.GetAll().Where(p => p.Cso_Id == compSocietDto.Id).SingleOrDefault(); //SQL EXPLICIT

                            var listSociosAccionistas = objCompSociet.ShrT_SocioAccionista.ToList();
                            foreach (var socioAccionista in listSociosAccionistas)
                            {
                                var listDividendosAccionista = socioAccionista.ShrT_DividendoAccionista.ToList();
                                foreach (var divAcc in listDividendosAccionista)
                                {
                                    context.ShrT_DividendoAccionista.DeleteRange(context.ShrT_DividendoAccionista.GetAll().Where(p => p.Dvg_Id == divAcc.Dvg_Id)); //SQL EXPLICIT
                                    context.Save();
                                    context.ShrT_DividendoGeneral.DeleteRange(context.ShrT_DividendoGeneral.GetAll().Where(p => p.Dvg_Id == divAcc.Dvg_Id)); //SQL EXPLICIT
                                    context.Save();
                                }

                                var listEjecucionBienes = socioAccionista.ShrT_EjecucionBienes.ToList();
                                foreach (var bienes in listEjecucionBienes)
                                {
                                    context.ShrT_EjecucionBienes.DeleteRange(context.ShrT_EjecucionBienes.GetAll().Where(p => p.Ejb_Id == bienes.Ejb_Id)); //SQL EXPLICIT
                                    context.Save();
                                }

                                var listDistribucionRetiro = socioAccionista.ShrT_DistribucionRetiro.ToList();
                                foreach (var ret in listDistribucionRetiro)
                                {
                                    context.ShrT_DistribucionRetiro.DeleteRange(context.ShrT_DistribucionRetiro.GetAll().Where(p => p.Dtr_Id == ret.Dtr_Id)); //SQL EXPLICIT
                                    context.Save();
                                }

                            }
                        }

                        if (compSocietDto.Id == 0)
                        {
                            var New_comp = new ShrT_CompSociet();

                            New_comp.Cnt_Id = compSocietDto.IdContrib;
                            // Only the day is stored, so two saves on the same day produce the
                            // same Cso_Fecha, and the by-day lookups elsewhere compare against a
                            // value with no time part.
                            New_comp.Cso_Fecha = compSocietDto.Fecha.Date;
                            New_comp.Cso_ReglaAsignacion = compSocietDto.ReglaAsignacion;

                            context.ShrT_CompSociet.Add(New_comp);
                            // Save runs before Cso_Id is read so that the database-generated key
                            // is filled in. compSocietDto.Id then carries that key to the partner
                            // inserts below.
                            context.Save();
                            compSocietDto.Id = New_comp.Cso_Id;
                        }
                        else
                        {
                            // Only Cso_ReglaAsignacion changes on update. Cnt_Id and Cso_Fecha of
                            // an existing composition are not altered by this method.
                            var update_comp = context.ShrT_CompSociet.GetAll().Where(p => p.Cso_Id == compSocietDto.Id).SingleOrDefault();
                            update_comp.Cso_ReglaAsignacion = compSocietDto.ReglaAsignacion;
                            context.Save();
                        }

                        // This block also runs for a new composition, because Id was just set
                        // above. A new composition has no partners yet, so its imputation list is
                        // empty.
                        if (compSocietDto.Id != 0)
                        {

                            ShrT_CompSociet objCompSociet = context.ShrT_CompSociet.GetAll().Where(p => p.Cso_Id == compSocietDto.Id).SingleOrDefault(); //SQL EXPLICIT

                            var ListImputacionSociosAll = objCompSociet.ShrT_SocioAccionista.SelectMany(p => p.ShrT_ImputacionSocio).ToList();
                            // Clears imputations the same way as EliminarCompSociet: the linked
                            // row's flag is turned off and the imputation deleted, for every
                            // imputation of every partner of this composition.
                            foreach (var div in ListImputacionSociosAll)
                            {
                                if (div.ShrT_ItemValor != null)
                                {
                                    div.ShrT_ItemValor.Itv_Valor = false.ToString(); //Falso

                                    context.Save();

                                    context.ShrT_ImputacionSocio.Delete(div);

                                    context.Save();
                                }


                                if (div.ShrT_GastoProvisionado != null)
                                {
                                    div.ShrT_GastoProvisionado.Gpr_Asignable = false;

                                    context.Save();

                                    context.ShrT_ImputacionSocio.Delete(div);

                                    context.Save();
                                }


                                if (div.ShrT_DonacionDetalle != null)
                                {
                                    div.ShrT_DonacionDetalle.Dnd_Asignable = false;

                                    context.Save();

                                    context.ShrT_ImputacionSocio.Delete(div);

                                    context.Save();
                                }

                            }
                        }

                        // Each entry describes one partner row. Entries with IdSocAcc set update
                        // that row in place; the others create a new row in this composition.
                        foreach (var dto in listSocAcc)
                        {
                            if (dto.IdSocAcc != 0)
                            {
                                // The row is found by Sac_Id alone. Its Per_Id and Cso_Id are not
                                // touched by the update.
                                var ListSociosAccionistas = context.ShrT_SocioAccionista.GetAll().Where(p => p.Sac_Id == dto.IdSocAcc); //SQL EXPLICIT

                                var socAcc = ListSociosAccionistas.SingleOrDefault();

                                socAcc.Sac_Porcentaje = dto.Porcentaje;
                                socAcc.Sac_MontoSuscrito = dto.MontoSuscrito;
                                socAcc.Sac_PorcentajeMontSus = dto.PorcentajeMontSus;
                                socAcc.Sac_MontoPagado = dto.MontoPagado;
                                socAcc.Sac_PorcentajeMontPag = dto.PorcentajeMontPag;
                                socAcc.Sac_CantAcciones = dto.NumAcciones;
                                // A null TipoPropietario is stored as an empty string, both here
                                // and on insert.
                                socAcc.Sac_TipoPropietario = dto.TipoPropietario ?? "";

                                context.Save();
                            }

                            // An entry with IdSocAcc 0 becomes a new row. The update branch runs
                            // first and does not change IdSocAcc, so each entry takes exactly one
                            // of the two branches.
                            if (dto.IdSocAcc == 0)
                            {
                                var newSocAcc = new ShrT_SocioAccionista();

                                newSocAcc.Per_Id = dto.IdPersona;
                                newSocAcc.Cso_Id = compSocietDto.Id;
                                newSocAcc.Sac_Porcentaje = dto.Porcentaje;
                                newSocAcc.Sac_MontoSuscrito = dto.MontoSuscrito;
                                newSocAcc.Sac_PorcentajeMontSus = dto.PorcentajeMontSus;
                                newSocAcc.Sac_MontoPagado = dto.MontoPagado;
                                newSocAcc.Sac_PorcentajeMontPag = dto.PorcentajeMontPag;
                                newSocAcc.Sac_CantAcciones = dto.NumAcciones;
                                newSocAcc.Sac_TipoPropietario = dto.TipoPropietario ?? "";

                                context.ShrT_SocioAccionista.Add(newSocAcc);
                                context.Save();
                                // The generated Sac_Id is written back into the caller's DTO, so
                                // after the call every entry in listSocAcc carries its row id.
                                dto.IdSocAcc = newSocAcc.Sac_Id;

                            }
                        }

                        // listElimSocio holds person ids, not partner-row ids.
                        if (listElimSocio.Any())
                        {
                            foreach (var idPersona in listElimSocio)
                            {
                                // The composition is re-read for each person and its partner
                                // collection is filtered by Per_Id in memory. Every row of that
                                // person in this composition is deleted.
                                var objCompSocietPer = context.ShrT_CompSociet.GetAll().Where(p => p.Cso_Id == compSocietDto.Id).SingleOrDefault(); //SQL EXPLICIT
                                var listSociosAccionistasPer = objCompSocietPer.ShrT_SocioAccionista.Where(p => p.Per_Id == idPersona);

                                if (listSociosAccionistasPer.Any())
                                {
                                    context.ShrT_SocioAccionista.DeleteRange(listSociosAccionistasPer);
                                    context.Save();
                                }

                                // The person's ShrT_SaldoExcesoRetiro row is removed by Rut
                                // whether or not a partner row was found above. SingleOrDefault
                                // throws if PersonaDal returns more than one person, or if the
                                // balance table holds more than one row for that Rut.
                                FiltroDto don = new FiltroDto() { IdPer = idPersona };
                                var perDto = PersonaDal.ObtenerPersona(don).SingleOrDefault();

                                var dsp = context.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Exc_Rut == perDto.Rut); //SQL EXPLICIT

                                if (dsp.Any())
                                {
                                    var dsr = dsp.SingleOrDefault();
                                    context.ShrT_SaldoExcesoRetiro.Delete(dsr);
                                    context.Save();
                                }
                            }
                        }

                        // Only at this point do the Saves above become permanent. An exception
                        // before this line leaves the database unchanged.
                        transaction.Commit();
                    }
                }

                // This is the same instance that was passed in, now with Id set when the
                // composition was new.
                return compSocietDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        /// <summary>
        /// Lists the partner rows of one composition. Each comes back as a CompSocietDto carrying
        /// composition fields, partner amounts and person data. Persons and person-type parameters
        /// are loaded once up front with the same anioAnterior flag and then matched in memory. The
        /// two branches treat unmatched partners differently: the UnitOfWork branch drops a partner
        /// whose person or person type is missing, while the SQL branch keeps it with the default
        /// values of a new PersonaDto and ParametroDto.
        /// </summary>
        public static List<CompSocietDto> ObtenerSocioAccionista(int idCompSociet, bool anioAnterior = false)
        {
            try
            {
                List<CompSocietDto> socAccResult = new List<CompSocietDto>();
                List<CompSocietDto> resultado = new List<CompSocietDto>();
                var listPer = PersonaDal.ObtenerPersona(new FiltroDto(), anioAnterior);
                var listPar = ParametroDal.ObtenerParametro((int)Enumerador.enuTablaGeneral.Personas, null, anioAnterior);

                if (!anioAnterior)
                {

                    using (UnitOfWork context = new UnitOfWork())
                    {

                        var compSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cso_Id == idCompSociet); //SQL EXPLICIT
                        if (compSoc.Any())
                        {
                            // Cso_Id is the key, so at most one composition matches. An unknown id
                            // leaves resultado empty.
                            ShrT_CompSociet objCompSociet = compSoc.SingleOrDefault();

                            foreach (var socAcc in objCompSociet.ShrT_SocioAccionista)
                            {
                                // This first pass copies composition and partner columns. The
                                // person name, Rut and type glosa are added by the join below.
                                socAccResult.Add(new CompSocietDto()
                                {
                                    Id = objCompSociet.Cso_Id,
                                    IdContrib = objCompSociet.Cnt_Id,
                                    Fecha = objCompSociet.Cso_Fecha,
                                    ReglaAsignacion = objCompSociet.Cso_ReglaAsignacion,
                                    IdPersona = socAcc.Per_Id,
                                    IdSocAcc = socAcc.Sac_Id,
                                    Porcentaje = socAcc.Sac_Porcentaje,
                                    MontoSuscrito = socAcc.Sac_MontoSuscrito,
                                    PorcentajeMontSus = socAcc.Sac_PorcentajeMontSus,
                                    MontoPagado = socAcc.Sac_MontoPagado,
                                    PorcentajeMontPag = socAcc.Sac_PorcentajeMontPag,
                                    NumAcciones = socAcc.Sac_CantAcciones,
                                    TipoPropietario = socAcc.Sac_TipoPropietario ?? "",
                                    CapPropTribSocio = socAcc.Sac_MontoCapProTrib,
                                    PorcentajeCapProp = socAcc.Sac_PorcCapProTrib,
                                    MontoCapitalSocial = socAcc.Sac_MontoCapSocial
                                });
                            }

                            // These are inner joins: partner to person on IdPersona = Id, then
                            // person to parameter on TipoPersona = ParRegistro. A partner appears
                            // once for each matching parameter row, and is left out if either
                            // match fails.
                            resultado = (from com in socAccResult
                                         join per in listPer on com.IdPersona equals per.Id
                                         select new { com, per }).Join(listPar,
                                          a => a.per.TipoPersona,
                                          par => par.ParRegistro,
                                          (a, par) => new CompSocietDto()
                                          {
                                              Id = a.com.Id,
                                              IdContrib = a.com.IdContrib,
                                              Fecha = a.com.Fecha,
                                              ReglaAsignacion = a.com.ReglaAsignacion,

                                              IdPersona = a.com.IdPersona,
                                              NombrePersona = a.per.NombreBusqueda,
                                              Rut = a.per.Rut,
                                              RutDv = a.per.RutDv,
                                              TipoPersona = a.per.TipoPersona,
                                              TipoPersonaGlosa = par.ParGlosaLarga,

                                              IdSocAcc = a.com.IdSocAcc,
                                              Porcentaje = a.com.Porcentaje,
                                              MontoSuscrito = a.com.MontoSuscrito,
                                              PorcentajeMontSus = a.com.PorcentajeMontSus,
                                              MontoPagado = a.com.MontoPagado,
                                              PorcentajeMontPag = a.com.PorcentajeMontPag,
                                              NumAcciones = a.com.NumAcciones,
                                              CapPropTribSocio = a.com.CapPropTribSocio,
                                              PorcentajeCapProp = a.com.PorcentajeCapProp,
                                              MontoCapitalSocial = a.com.MontoCapitalSocial,
                                              TipoPropietario = a.com.TipoPropietario
                                          }).ToList();
                        }
                    }
                }
                else
                {
                    // The SQL uses an inner JOIN, so a composition with no partner rows returns
                    // nothing. The column names in the query must match the Get* calls below.
                    SqlZ.AddPar("Cso_Id", idCompSociet);
                    var dtoRows = SqlZ.ExcQryAnioAnt(@"
          SELECT
	          CS.Cso_Id,
	          CS.Cnt_Id,
	          CS.Cso_Fecha,
	          CS.Cso_ReglaAsignacion,
	          SA.Per_Id,
	          SA.Sac_Id,
	          SA.Sac_Porcentaje,
	          SA.Sac_MontoSuscrito,
	          SA.Sac_PorcentajeMontSus,
	          SA.Sac_MontoPagado,
	          SA.Sac_PorcentajeMontPag,
	          SA.Sac_CantAcciones,
	          SA.Sac_TipoPropietario,
	          SA.Sac_MontoCapProTrib,
	          SA.Sac_PorcCapProTrib,
	          SA.Sac_MontoCapSocial
          FROM ShrT_CompSociet CS
	          JOIN ShrT_SocioAccionista SA
		          ON CS.Cso_Id = SA.Cso_Id
          WHERE CS.Cso_Id = @Cso_Id", true);
                    foreach (var dtoRow in dtoRows)
                    {
                        var perDto = new PersonaDto();
                        var parDto = new ParametroDto();
                        // These linear scans keep the last match. When nothing matches, perDto and
                        // parDto stay as freshly created objects, and their default values flow
                        // into the result.
                        foreach (var perItemDto in listPer)
                            if (perItemDto.Id == dtoRow.GetInt("Per_Id")) perDto = perItemDto;
                        foreach (var parItemDto in listPar)
                            if (parItemDto.ParRegistro == perDto.TipoPersona) parDto = parItemDto;

                        resultado.Add(new CompSocietDto()
                        {
                            Id = dtoRow.GetInt("Cso_Id"),
                            IdContrib = dtoRow.GetInt("Cnt_Id"),
                            Fecha = dtoRow.GetDate("Cso_Fecha"),
                            ReglaAsignacion = dtoRow.GetInt("Cso_ReglaAsignacion"),
                            IdPersona = dtoRow.GetInt("Per_Id"),
                            IdSocAcc = dtoRow.GetInt("Sac_Id"),
                            Porcentaje = dtoRow.GetDec("Sac_Porcentaje"),
                            MontoSuscrito = dtoRow.GetLng("Sac_MontoSuscrito"),
                            PorcentajeMontSus = dtoRow.GetDec("Sac_PorcentajeMontSus"),
                            MontoPagado = dtoRow.GetLng("Sac_MontoPagado"),
                            PorcentajeMontPag = dtoRow.GetDec("Sac_PorcentajeMontPag"),
                            NumAcciones = dtoRow.GetLng("Sac_CantAcciones"),
                            TipoPropietario = dtoRow.GetStr("Sac_TipoPropietario") ?? "",
                            CapPropTribSocio = dtoRow.GetLng("Sac_MontoCapProTrib"),
                            PorcentajeCapProp = dtoRow.GetDec("Sac_PorcCapProTrib"),
                            MontoCapitalSocial = dtoRow.GetLng("Sac_MontoCapSocial"),
                            NombrePersona = perDto.NombreBusqueda,
                            Rut = perDto.Rut,
                            RutDv = perDto.RutDv,
                            TipoPersona = perDto.TipoPersona,
                            TipoPersonaGlosa = parDto.ParGlosaLarga
                        });
                    }
                }

                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        /// <summary>
        /// Lists each person who is a partner in any composition of idContrib exactly once. Vigente
        /// flags whether that person sits in the latest composition. MontoExcesoRetiro is attached
        /// from SaldoInicialDal when an entry exists for the person's Rut. Persons missing from
        /// PersonaDal are dropped by the join.
        /// </summary>
        public static List<CompSocietDto> ObtenerSocioDistinct(int idContrib)
        {
            try
            {
                List<CompSocietDto> resultado = new List<CompSocietDto>();
                List<CompSocietDto> resDistinct = new List<CompSocietDto>();
                var listPar = ParametroDal.ObtenerParametro((int)Enumerador.enuTablaGeneral.Personas);
                var listPer = PersonaDal.ObtenerPersona(new FiltroDto());
                var listExcesoRetiro = SaldoInicialDal.ObtenerExcesoRetiroHr14();

                using (UnitOfWork context = new UnitOfWork())
                {
                    // The latest composition, with no date limit, is the reference for Vigente.
                    // With no compositions, idCompVigente stays 0, and then there are no partner
                    // rows either.
                    var objectComp = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib).OrderByDescending(p => p.Cso_Fecha).FirstOrDefault(); //SQL EXPLICIT
                    int idCompVigente = 0;
                    if (objectComp != null)
                        idCompVigente = objectComp.Cso_Id;

                    var socAcc = context.ShrT_SocioAccionista.GetAll().Where(p => p.ShrT_CompSociet.Cnt_Id == idContrib); //SQL EXPLICIT
                    if (socAcc.Any())
                    {
                        // Groups partner rows by person; a person in three compositions forms one
                        // group of three rows. IdSocAcc is taken from the first row of the group.
                        // Vigente is true when any row in the group has the latest Cso_Id.
                        var distinct = socAcc.GroupBy(p => p.Per_Id).Select(group => new { IdPer = group.Key, Count = group.Count(), Items = group.ToList() }); //SQL IMPLICIT

                        foreach (var items in distinct)
                        {
                            resultado.Add(new CompSocietDto()
                            {
                                IdPersona = items.IdPer,
                                IdSocAcc = items.Items.First().Sac_Id,
                                Vigente = items.Items.Where(p => p.Cso_Id == idCompVigente).Any()
                            });
                        }

                        resDistinct = (from soc in resultado
                                       join p in listPer on soc.IdPersona equals p.Id
                                       select new CompSocietDto()
                                       {
                                           IdPersona = soc.IdPersona,
                                           IdSocAcc = soc.IdSocAcc,
                                           Vigente = soc.Vigente,
                                           NombrePersona = p.NombreBusqueda,
                                           Rut = p.Rut,
                                           RutDv = p.RutDv,
                                           TipoPersona = p.TipoPersona
                                       }).ToList();


                        // Matched by Rut. A person with no entry keeps the DTO's default
                        // MontoExcesoRetiro, and SingleOrDefault throws if the list holds two
                        // entries for one Rut.
                        foreach (var soc in resDistinct)
                        {
                            var resSoc = listExcesoRetiro.Where(p => p.Rut == soc.Rut).SingleOrDefault();

                            if (resSoc != null)
                                soc.MontoExcesoRetiro = resSoc.MontoExceso;
                        }
                    }
                }

                return resDistinct;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns a DTO with only IdSocAcc set when idPersona is a partner in the composition in
        /// force at fecha, meaning the latest one on or before that day. Otherwise it returns null,
        /// including when no composition is in force. Partners of earlier compositions are not
        /// considered.
        /// </summary>
        public static CompSocietDto ExisteSocAccByIdFecha(int idContrib, int idPersona, DateTime fecha)
        {
            try
            {
                CompSocietDto resultado = null;

                using (UnitOfWork context = new UnitOfWork())
                {
                    var compSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib && p.Cso_Fecha.Date <= fecha.Date); //SQL EXPLICIT

                    if (compSoc.Any())
                    {

                        var compSocOrder = compSoc.OrderByDescending(p => p.Cso_Fecha).FirstOrDefault(); //SQL EXPLICIT


                        // Filters the in-force composition's partner collection. SingleOrDefault
                        // below throws if the person appears twice in it.
                        var soc = compSocOrder.ShrT_SocioAccionista.Where(p => p.Per_Id == idPersona); //SQL EXPLICIT

                        if (soc.Any())
                        {
                            var SocAccDto = soc.SingleOrDefault();
                            resultado = new CompSocietDto();
                            resultado.IdSocAcc = SocAccDto.Sac_Id;

                        }
                    }
                }

                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Lists each partner person across all compositions of idContrib once, joined with person
        /// data and type glosa, and keeps only person types 1 to 4. Id and IdSocAcc are not filled,
        /// so both keep their defaults.
        /// </summary>
        public static List<CompSocietDto> ObtenerSocioAccionistaFur(int idContrib)
        {
            try
            {
                List<CompSocietDto> resultado = new List<CompSocietDto>();
                List<CompSocietDto> resDistinct = new List<CompSocietDto>();
                var listPar = ParametroDal.ObtenerParametro((int)Enumerador.enuTablaGeneral.Personas);
                var listPer = PersonaDal.ObtenerPersona(new FiltroDto());

                using (UnitOfWork context = new UnitOfWork())
                {
                    var compSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib);

                    if (compSoc.Any())
                    {
                        foreach (var c in compSoc)
                        {
                            foreach (var item in c.ShrT_SocioAccionista)
                            {
                                var soc = new CompSocietDto();
                                soc.IdContrib = c.Cnt_Id;
                                soc.IdPersona = item.Per_Id;
                                // Only the first row seen for each person is added, so a person in
                                // several compositions still yields one entry.
                                if (!resDistinct.Where(x => x.IdPersona == item.Per_Id).Any())
                                    resDistinct.Add(soc);
                            }
                        }
                        resDistinct = resDistinct.Distinct().ToList();
                        resultado = (from com in resDistinct
                                     join per in listPer on com.IdPersona equals per.Id
                                     select new { com, per }).Join(listPar,
                                          a => a.per.TipoPersona,
                                          par => par.ParRegistro,
                                          (a, par) => new CompSocietDto()
                                          {
                                              Id = a.com.Id,
                                              IdContrib = a.com.IdContrib,
                                              IdPersona = a.com.IdPersona,
                                              NombrePersona = a.per.NombreBusqueda,
                                              Rut = a.per.Rut,
                                              RutDv = a.per.RutDv,
                                              TipoPersona = a.per.TipoPersona,
                                              TipoPersonaGlosa = par.ParGlosaLarga,
                                              IdSocAcc = a.com.IdSocAcc
                                          }).ToList();
                    }

                    // This filter is applied after the joins. It also runs when there are no
                    // compositions, in which case the list is already empty.
                    resultado = resultado.Where(p => p.TipoPersona == 2 || p.TipoPersona == 1 || p.TipoPersona == 4 || p.TipoPersona == 3).ToList();
                }

                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns the Cso_Id of the newest composition of idContrib by date, or 0 when the
        /// taxpayer has none. Unlike the date-bound lookups, no upper date limit applies, so a
        /// composition dated in the future still wins.
        /// </summary>
        public static int ExisteCompSocietVigente(int idContrib)
        {
            try
            {
                using (UnitOfWork context = new UnitOfWork())
                {
                    var compSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib); //SQL EXPLICIT

                    if (compSoc.Any())
                    {
                        var compSocOrder = compSoc.OrderByDescending(p => p.Cso_Fecha).FirstOrDefault(); //SQL EXPLICIT

                        return compSocOrder.Cso_Id;
                    }

                    context.Save();
                }

                return 0;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        /// <summary>
        /// Returns false when any partner of the composition has a null Sac_Porcentaje, and true
        /// otherwise, including when there are no partners. A partner with a percentage of 0
        /// passes, since only null is rejected.
        /// </summary>
        public static bool ValidaCompSociet(int idCompSociet)
        {
            try
            {
                bool valid = true;

                using (UnitOfWork context = new UnitOfWork())
                {
                    var objectSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cso_Id == idCompSociet).SingleOrDefault(); //SQL EXPLICIT
                    var c = objectSoc.ShrT_SocioAccionista;
                    if (c.Any())
                    {
                        var validEmptyPorc = c.Where(p => p.Sac_Porcentaje == null);
                        if (validEmptyPorc.Any()) return false;
                    }

                    context.Save();
                }

                return valid;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        /// <summary>
        /// Takes the earliest composition in the table, across all taxpayers since no Cnt_Id filter
        /// is applied. If it is dated on the fixed day in the check, the method looks for any
        /// partner whose person type is in the listed set. It returns true when there are no
        /// compositions, when that earliest date differs, or when no listed type is found.
        /// </summary>
        public static bool ValidaCompSocietEmpNoAfec14D8()
        {
            // Loaded before the try block, so a failure here reaches the caller without the DAL
            // policy handling below.
            var listPersonaDto = PersonaDal.ObtenerPersona(new FiltroDto());
            try
            {
                bool valid = true;

                using (UnitOfWork context = new UnitOfWork())
                {
                    // With no compositions at all, objCompSoc is null and there are no partners to
                    // check, so the result is valid.
                    var objCompSoc = context.ShrT_CompSociet.GetAll().OrderBy(p => p.Cso_Fecha).FirstOrDefault(); //SQL EXPLICIT

                    //si el objCompSoc.Cso_Fecha es distinto a 1-1-2022, significa que los socios no van a ser considerados para este anexo por tanto no se necesita validar contra los tipos de persona
                    if (objCompSoc == null || !DateTime.Equals(objCompSoc.Cso_Fecha.Date, new DateTime(2022, 1, 1).Date))
                        return true;

                    var c = objCompSoc.ShrT_SocioAccionista;
                    if (c.Any())
                    {
                        // Inner join with the person list. Partners whose Per_Id has no matching
                        // person are skipped and cannot make the check fail.
                        var comb = (from com in c
                                    join pers in listPersonaDto on com.Per_Id equals pers.Id
                                    select new CompSocietDto
                                    {
                                        IdPersona = com.Per_Id,
                                        NombrePersona = pers.NombreBusqueda,
                                        TipoPersona = pers.TipoPersona
                                    }).ToList();

                        // Returns false at the first partner whose type is one of the eight listed
                        // codes. Any other type, including 1 to 4 and 8, passes.
                        foreach (var persona in comb)
                        {
                            if (persona.TipoPersona == 5 || //Personas Jurídicas chilenas.
                                persona.TipoPersona == 6 || //Estados, Gobiernos, Municipalidades, etc., extranjeros.
                                persona.TipoPersona == 7 || //Bancos e Instituciones Financieras centrales extranjeros.
                                persona.TipoPersona == 9 || //Fondos de inversión extranjeros.
                                persona.TipoPersona == 10 || //Fondos mutuos extranjeros.
                                persona.TipoPersona == 11 || //Fondos de pensiones o cesantía extranjeros.
                                persona.TipoPersona == 12 || //Compañías aseguradoras o montepíos extranjeros.
                                persona.TipoPersona == 13) //Otras empresas extranjeras.
                                return false;
                        }

                    }
                }

                return valid;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        /// <summary>
        /// Performs the same check as ValidaCompSocietEmpNoAfec14D8: the earliest composition in
        /// the table decides, and false is returned only when it falls on the fixed day and has a
        /// partner of one of the listed person types. At least one composition must exist, since
        /// its date is read without a null test.
        /// </summary>
        public static bool ValidaCompSocietEmpNoAfec()
        {
            var listPersonaDto = PersonaDal.ObtenerPersona(new FiltroDto());
            try
            {
                bool valid = true;

                using (UnitOfWork context = new UnitOfWork())
                {
                    var objCompSoc = context.ShrT_CompSociet.GetAll().OrderBy(p => p.Cso_Fecha).FirstOrDefault(); //SQL EXPLICIT

                    //si el objCompSoc.Cso_Fecha es distinto a 1-1-2022, significa que los socios no van a ser considerados para este anexo por tanto no se necesita validar contra los tipos de persona
                    if (!DateTime.Equals(objCompSoc.Cso_Fecha.Date, new DateTime(2022, 1, 1).Date))
                        return true;

                    var c = objCompSoc.ShrT_SocioAccionista;
                    if (c.Any())
                    {
                        var comb = (from com in c
                                    join pers in listPersonaDto on com.Per_Id equals pers.Id
                                    select new CompSocietDto
                                    {
                                        IdPersona = com.Per_Id,
                                        NombrePersona = pers.NombreBusqueda,
                                        TipoPersona = pers.TipoPersona
                                    }).ToList();

                        foreach (var persona in comb)
                        {
                            if (persona.TipoPersona == 5 || //Personas Jurídicas chilenas.
                                persona.TipoPersona == 6 || //Estados, Gobiernos, Municipalidades, etc., extranjeros.
                                persona.TipoPersona == 7 || //Bancos e Instituciones Financieras centrales extranjeros.
                                persona.TipoPersona == 9 || //Fondos de inversión extranjeros.
                                persona.TipoPersona == 10 || //Fondos mutuos extranjeros.
                                persona.TipoPersona == 11 || //Fondos de pensiones o cesantía extranjeros.
                                persona.TipoPersona == 12 || //Compañías aseguradoras o montepíos extranjeros.
                                persona.TipoPersona == 13) //Otras empresas extranjeras.
                                return false;
                        }

                    }
                }

                return valid;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        /// <summary>
        /// Sums Sac_CantAcciones over the partners of the composition in force at fecha, meaning
        /// the latest one on or before that day. Returns 0 when no composition is in force. Null
        /// share counts are skipped by Sum, so partners holding 100 and null shares give 100.
        /// </summary>
        public static long ObtenerAccionesByFecha(int idContrib, DateTime fecha)
        {
            try
            {
                long acciones = 0;
                using (UnitOfWork context = new UnitOfWork())
                {
                    var compSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib && p.Cso_Fecha.Date <= fecha.Date); //SQL EXPLICIT

                    if (compSoc.Any())
                    {

                        var compSocOrder = compSoc.OrderByDescending(p => p.Cso_Fecha).FirstOrDefault(); //SQL EXPLICIT

                        acciones = compSocOrder.ShrT_SocioAccionista.Sum(p => p.Sac_CantAcciones) ?? 0;
                    }
                }

                return acciones;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        /// <summary>
        /// Collects the partner imputations for idEstContrib and origen, and enriches each with
        /// composition, partner and person data. origen picks the source. itemValor and gastoOtras
        /// take the imputations of rows whose Eco_Id equals idEstContrib. donacionDetalle walks
        /// from the structure to its donation details. donacion takes the imputations of every
        /// ShrT_Donacion row. Imputations whose person is not found in PersonaDal are dropped by
        /// the final join.
        /// </summary>
        public static List<CompSocietDto> ObtenerImputacionSocioByNodo(int? idEstContrib, int origen)
        {
            try
            {
                List<CompSocietDto> resultado = new List<CompSocietDto>();
                List<CompSocietDto> resultadoDto = new List<CompSocietDto>();

                using (UnitOfWork context = new UnitOfWork())
                {
                    IEnumerable<ShrT_ImputacionSocio> ImputacionSociodto = null;
                    if (origen == (int)Enumerador.enuDDJJEstructura.itemValor)
                        ImputacionSociodto = context.ShrT_ItemValor.GetAll().Where(p => p.Eco_Id == idEstContrib).SelectMany(p => p.ShrT_ImputacionSocio);//SQL IMPLICIT

                    if (origen == (int)Enumerador.enuDDJJEstructura.gastoOtras)
                        ImputacionSociodto = context.ShrT_GastoProvisionado.GetAll().Where(p => p.Eco_Id == idEstContrib).SelectMany(p => p.ShrT_ImputacionSocio);//SQL IMPLICIT

                    if (origen == (int)Enumerador.enuDDJJEstructura.donacionDetalle)
                    {
                        // Without idEstContrib, the imputations of every donation detail in the
                        // database are taken, not only those of one structure.
                        if (!idEstContrib.HasValue)
                        {
                            ImputacionSociodto = context.ShrT_DonacionDetalle.GetAll().SelectMany(p => p.ShrT_ImputacionSocio); //SQL EXPLICIT
                        }
                        else
                        {
                            // With an id, the path runs from the ShrT_EstructuraContrib row to its
                            // ShrT_Estructura, then through its single ShrT_DonacionEstructura to
                            // the ShrT_Donacion, and finally to every detail's imputations.
                            // SingleOrDefault throws if the structure has more than one donation
                            // link.
                            var objEst = context.ShrT_EstructuraContrib.GetAll().Where(p => p.Eco_Id == idEstContrib).SingleOrDefault().ShrT_Estructura; //SQL EXPLICIT
                            var dnnDonacion = objEst.ShrT_DonacionEstructura.SingleOrDefault().ShrT_Donacion;

                            ImputacionSociodto = dnnDonacion.ShrT_DonacionDetalle.SelectMany(p => p.ShrT_ImputacionSocio);
                        }

                    }

                    // Takes the imputations of all ShrT_Donacion rows. idEstContrib plays no part
                    // for this origen.
                    if (origen == (int)Enumerador.enuDDJJEstructura.donacion)
                        ImputacionSociodto = context.ShrT_Donacion.GetAll().SelectMany(p => p.ShrT_ImputacionSocio); //SQL EXPLICIT

                    // Returns the empty list before loading persons when there is nothing to map.
                    if (!ImputacionSociodto.Any())
                        return resultadoDto;

                    var listPer = PersonaDal.ObtenerPersona(new FiltroDto());

                    foreach (var item in ImputacionSociodto)
                    {
                        var comp = new CompSocietDto();
                        // Each imputation reaches its composition through its partner row, so Id,
                        // Fecha and ReglaAsignacion describe the composition that partner belongs
                        // to.
                        comp.Id = item.ShrT_SocioAccionista.ShrT_CompSociet.Cso_Id;
                        comp.Fecha = item.ShrT_SocioAccionista.ShrT_CompSociet.Cso_Fecha;
                        comp.ReglaAsignacion = item.ShrT_SocioAccionista.ShrT_CompSociet.Cso_ReglaAsignacion;

                        comp.IdSocAcc = item.ShrT_SocioAccionista.Sac_Id;
                        comp.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                        comp.Porcentaje = item.ShrT_SocioAccionista.Sac_Porcentaje;
                        comp.IdImputacionSocio = item.Ims_Id;

                        if (item.ShrT_ItemValor != null)
                        {
                            // For item-value imputations, Itv_id and the item's Itv_Fila must be
                            // set, since .Value is read on both. NumFila keeps its default for the
                            // other sources.
                            comp.IdItemValor = item.Itv_id.Value;
                            comp.NumFila = item.ShrT_ItemValor.Itv_Fila.Value;
                        }

                        if (item.ShrT_GastoProvisionado != null) comp.IdGastoProvisionado = item.ShrT_GastoProvisionado.Gpr_Id;
                        if (item.ShrT_DonacionDetalle != null) comp.IdDonacionDetalle = item.ShrT_DonacionDetalle.Dnd_Id;
                        if (item.ShrT_Donacion != null) comp.IdDonacion = item.ShrT_Donacion.Dnn_Id;

                        comp.MontoImputado = item.Ims_Monto;
                        comp.MontoHistorico = item.Ims_MontoHist;
                        comp.FechaImputacion = item.Ims_Fecha;
                        comp.PorcentajeMontSus = item.Ims_PorcentSuscrito;
                        comp.PorcentajeMontPag = item.Ims_PorcentPagado;
                        // Ims_PorcentAsignado is read with .Value, so every imputation mapped here
                        // must have it set.
                        comp.PorcentajeImputado = item.Ims_PorcentAsignado.Value;

                        resultado.Add(comp);
                    }

                    // The inner join with persons adds NombrePersona and TipoPersona. All other
                    // fields are copied unchanged from the first pass.
                    resultadoDto = (from com in resultado
                                    join per in listPer on com.IdPersona equals per.Id
                                    select new CompSocietDto
                                    {
                                        Id = com.Id,
                                        Fecha = com.Fecha,
                                        ReglaAsignacion = com.ReglaAsignacion,
                                        IdSocAcc = com.IdSocAcc,
                                        IdPersona = com.IdPersona,
                                        NombrePersona = per.NombreBusqueda,
                                        Porcentaje = com.Porcentaje,
                                        IdImputacionSocio = com.IdImputacionSocio,
                                        IdDonacionDetalle = com.IdDonacionDetalle,
                                        IdDonacion = com.IdDonacion,
                                        IdItemValor = com.IdItemValor,
                                        IdGastoProvisionado = com.IdGastoProvisionado,
                                        NumFila = com.NumFila,
                                        MontoImputado = com.MontoImputado,
                                        MontoHistorico = com.MontoHistorico,
                                        FechaImputacion = com.FechaImputacion,
                                        PorcentajeMontSus = com.PorcentajeMontSus,
                                        PorcentajeMontPag = com.PorcentajeMontPag,
                                        PorcentajeImputado = com.PorcentajeImputado,
                                        TipoPersona = per.TipoPersona
                                    }).ToList();

                }

                return resultadoDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns the latest Ims_Fecha among all imputations whose partner row belongs to a
        /// composition of idContrib, or null when there are none.
        /// </summary>
        public static DateTime? ObtenerFechaMaxImputacionSocio(int idContrib)
        {
            try
            {
                DateTime? result = null;
                using (UnitOfWork context = new UnitOfWork())
                {
                    IEnumerable<ShrT_ImputacionSocio> ImputacionSociodto = null;
                    ImputacionSociodto = context.ShrT_ImputacionSocio.GetAll().Where(p => p.ShrT_SocioAccionista.ShrT_CompSociet.Cnt_Id == idContrib);//SQL IMPLICIT

                    if (ImputacionSociodto.Any())
                        result = ImputacionSociodto.Max(p => p.Ims_Fecha);
                }

                return result;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Obtiene los socios accionistas para el anexo art. 14D8 letra C acreditado.
        /// </summary>
        /// <param name="idContrib"></param>
        /// <returns></returns>
        public static List<SocioAccionistaAnexoDto> ObtenerSociosAccionistasAnexo(int idContrib, long SumMtoAtrib, long SumMtoConDer, long SumMtoSinDer, long SumMtoCreIpe)
        {
            // Each percentage is treated as a value from 0 to 100 and divided by this before
            // multiplying, so 25 becomes 0.25.
            int DivisorPorcentaje = 100;
            try
            {
                List<CompSocietDto> objSoc = new List<CompSocietDto>();
                List<CompSocietDto> resultadoObjsoc = new List<CompSocietDto>();
                var listPar = ParametroDal.ObtenerParametro((int)Enumerador.enuTablaGeneral.Personas);
                // A second parameter table, joined on the composition's ReglaAsignacion to supply
                // GlsReglaAsignacion.
                var listParIC = ParametroDal.ObtenerParametro((int)Enumerador.enuTablaGeneral.ReglaAsignacion);
                var listPer = PersonaDal.ObtenerPersona(new FiltroDto());
                List<SocioAccionistaAnexoDto> resultado = new List<SocioAccionistaAnexoDto>();

                using (UnitOfWork context = new UnitOfWork())
                {
                    var compSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib);

                    if (compSoc.Any())
                    {
                        // Only the newest composition of idContrib, with no date limit, feeds the
                        // annex.
                        var compSocOrder = compSoc.OrderByDescending(p => p.Cso_Fecha).FirstOrDefault();//SQL EXPLICIT

                        foreach (var c in compSocOrder.ShrT_SocioAccionista)
                        {
                            var soc = new CompSocietDto();
                            soc.IdContrib = compSocOrder.Cnt_Id;
                            soc.IdPersona = c.Per_Id;
                            soc.CsoId = compSocOrder.Cso_Id;
                            // This staging DTO fills PorcentajeMontSus from Sac_Porcentaje. The
                            // amounts below, however, read the percentages again from the partner
                            // rows fetched in the loop.
                            soc.PorcentajeMontSus = c.Sac_Porcentaje;
                            soc.ReglaAsignacion = compSocOrder.Cso_ReglaAsignacion;
                            objSoc.Add(soc);
                        }
                        objSoc = objSoc.Distinct().ToList();
                        // Three inner joins: person, person type and assignment rule. A partner
                        // whose person, type or rule has no match is left out and gets no annex
                        // row. Its share of SumMtoAtrib then goes to whichever row comes last.
                        resultadoObjsoc = (from com in objSoc
                                           join per in listPer on com.IdPersona equals per.Id
                                           select new { com, per }).Join(listPar,
                                              a => a.per.TipoPersona,
                                              par => par.ParRegistro,
                                              (a, par) => new { a, par })
                                              .Join(listParIC,
                                              o => o.a.com.ReglaAsignacion,
                                              rgl => rgl.ParRegistro,
                                              (o, rgl) => new CompSocietDto()
                                              {
                                                  Id = o.a.com.Id,
                                                  IdContrib = o.a.com.IdContrib,
                                                  IdPersona = o.a.com.IdPersona,
                                                  NombrePersona = o.a.per.NombreBusqueda,
                                                  Rut = o.a.per.Rut,
                                                  RutDv = o.a.per.RutDv,
                                                  TipoPersona = o.a.per.TipoPersona,
                                                  TipoPersonaGlosa = o.par.ParGlosaLarga,
                                                  IdSocAcc = o.a.com.IdSocAcc,
                                                  CsoId = o.a.com.CsoId,
                                                  GlsReglaAsignacion = rgl.ParGlosaLarga,
                                                  ReglaAsignacion = o.a.com.ReglaAsignacion
                                              }).ToList();
                    }

                    // count is the number of joined partners. The partner row reached when
                    // contItem equals count takes the remainder of SumMtoAtrib.
                    var count = resultadoObjsoc.Count();

                    int contItem = 1;

                    // Running total of the MontoRenta already given to earlier rows.
                    long CumMtoAtrib = 0;

                    foreach (var item in resultadoObjsoc)
                    {
                        // Re-reads the partner rows of this person in the composition, normally
                        // one row. contItem advances once for each row appended.
                        var fachada = context.ShrT_SocioAccionista.GetAll().Where(p => p.Per_Id == item.IdPersona && p.Cso_Id == item.CsoId);
                        if (fachada.Any())
                        {
                            foreach (var socAcc in fachada)
                            {
                                var anx = new SocioAccionistaAnexoDto();
                                anx.Nombre = item.NombrePersona;
                                anx.Rut = item.Rut;
                                anx.DvRut = item.RutDv;
                                anx.Tipo = item.TipoPersonaGlosa;
                                anx.TipoPersona = item.TipoPersona;
                                anx.GlsRegla = item.GlsReglaAsignacion;

                                // There are two sources of percentages.
                                // ReglaDefinidaPorContribuyente uses Sac_Porcentaje. Any other
                                // rule uses Sac_PorcentajeMontPag when it is set and
                                // Sac_PorcentajeMontSus otherwise. The same choice drives
                                // PorcentajeAtribucion, MontoRenta and the three credits.
                                if (item.ReglaAsignacion == (int)Enumerador.enuReglaAsignacion.ReglaDefinidaPorContribuyente)
                                {
                                    anx.PorcentajeAtribucion = socAcc.Sac_Porcentaje;
                                    // The last row gets SumMtoAtrib minus what earlier rows
                                    // received, so the MontoRenta values add up exactly to
                                    // SumMtoAtrib. For example, SumMtoAtrib 1000 with percentages
                                    // 33.33, 33.33 and 33.34 gives 333 (from 333.3), then 333, and
                                    // then 1000 - 666 = 334.
                                    if (contItem == count)
                                    {
                                        anx.MontoRenta = Convert.ToInt64(SumMtoAtrib - CumMtoAtrib);
                                    }
                                    else
                                    {
                                        // Convert.ToInt64 rounds the decimal to the nearest whole
                                        // number, sending exact halves to the even neighbour. A
                                        // null percentage makes the product null, which converts
                                        // to 0.
                                        anx.MontoRenta = Convert.ToInt64(SumMtoAtrib * (((decimal?)(((decimal?)socAcc.Sac_Porcentaje)) / DivisorPorcentaje)));
                                        CumMtoAtrib = Convert.ToInt64(CumMtoAtrib + (anx.MontoRenta));
                                    }
                                    // Each credit is rounded on its own with no remainder step, so
                                    // the credit totals can differ from the sums passed in. For
                                    // example, 100 split at 33.33, 33.33 and 33.34 gives 33 + 33 +
                                    // 33 = 99.
                                    anx.CreditoIDPCConDerecho = Convert.ToInt64(SumMtoConDer * (((decimal?)(((decimal?)socAcc.Sac_Porcentaje)) / DivisorPorcentaje)));
                                    anx.CreditoIDPCSinDerecho = Convert.ToInt64(SumMtoSinDer * (((decimal?)(((decimal?)socAcc.Sac_Porcentaje)) / DivisorPorcentaje)));
                                    anx.CreditoIP = Convert.ToInt64(SumMtoCreIpe * (((decimal?)(((decimal?)socAcc.Sac_Porcentaje)) / DivisorPorcentaje)));
                                }
                                else
                                {
                                    // PorcentajeAtribucion reports the percentage actually used
                                    // below: the paid percentage when present, otherwise the
                                    // subscribed one.
                                    anx.PorcentajeAtribucion = (socAcc.Sac_PorcentajeMontPag != null) ? socAcc.Sac_PorcentajeMontPag : socAcc.Sac_PorcentajeMontSus; ;
                                    if (contItem == count)
                                    {
                                        anx.MontoRenta = Convert.ToInt64(SumMtoAtrib - CumMtoAtrib);
                                    }
                                    else
                                    {
                                        if (socAcc.Sac_PorcentajeMontPag != null)
                                        {
                                            anx.MontoRenta = Convert.ToInt64(SumMtoAtrib * (((decimal?)(((decimal?)socAcc.Sac_PorcentajeMontPag)) / DivisorPorcentaje)));
                                        }
                                        else
                                        {
                                            anx.MontoRenta = Convert.ToInt64(SumMtoAtrib * (((decimal?)(((decimal?)socAcc.Sac_PorcentajeMontSus)) / DivisorPorcentaje)));
                                        }
                                        // Only rows before the last add to the running total. The
                                        // last row's remainder is not accumulated.
                                        CumMtoAtrib = Convert.ToInt64(CumMtoAtrib + (anx.MontoRenta));
                                    }
                                    if (socAcc.Sac_PorcentajeMontPag != null)
                                    {
                                        anx.CreditoIDPCConDerecho = Convert.ToInt64(SumMtoConDer * (((decimal?)(((decimal?)socAcc.Sac_PorcentajeMontPag)) / DivisorPorcentaje)));
                                    }
                                    else
                                    {
                                        anx.CreditoIDPCConDerecho = Convert.ToInt64(SumMtoConDer * (((decimal?)(((decimal?)socAcc.Sac_PorcentajeMontSus)) / DivisorPorcentaje)));
                                    }

                                    if (socAcc.Sac_PorcentajeMontPag != null)
                                    {
                                        anx.CreditoIDPCSinDerecho = Convert.ToInt64(SumMtoSinDer * (((decimal?)(((decimal?)socAcc.Sac_PorcentajeMontPag)) / DivisorPorcentaje)));
                                    }
                                    else
                                    {
                                        anx.CreditoIDPCSinDerecho = Convert.ToInt64(SumMtoSinDer * (((decimal?)(((decimal?)socAcc.Sac_PorcentajeMontSus)) / DivisorPorcentaje)));
                                    }

                                    if (socAcc.Sac_PorcentajeMontPag != null)
                                    {
                                        anx.CreditoIP = Convert.ToInt64(SumMtoCreIpe * (((decimal?)(((decimal?)socAcc.Sac_PorcentajeMontPag)) / DivisorPorcentaje)));
                                    }
                                    else
                                    {
                                        anx.CreditoIP = Convert.ToInt64(SumMtoCreIpe * (((decimal?)(((decimal?)socAcc.Sac_PorcentajeMontSus)) / DivisorPorcentaje)));
                                    }
                                }
                                resultado.Add(anx);
                                // Counted once per appended row, which matches the rows that count
                                // is compared against.
                                contItem++;
                            }
                        }

                    }
                }

                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Lists the partner rows of every composition of idContrib, joined with person data and
        /// type glosa. Unlike ObtenerSocioAccionistas, no per-person check is made, so the list
        /// gets one entry per partner row, each with its own IdSocAcc.
        /// </summary>
        public static List<CompSocietDto> ObtenerSocioAccionistaGastosRechazados(int idContrib)
        {
            try
            {
                List<CompSocietDto> resultado = new List<CompSocietDto>();
                List<CompSocietDto> resultadoDto = new List<CompSocietDto>();
                var listPar = ParametroDal.ObtenerParametro((int)Enumerador.enuTablaGeneral.Personas);
                var listPer = PersonaDal.ObtenerPersona(new FiltroDto());

                using (UnitOfWork context = new UnitOfWork())
                {
                    var compSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib);

                    if (compSoc.Any())
                    {
                        foreach (var c in compSoc)
                        {
                            foreach (var item in c.ShrT_SocioAccionista)
                            {
                                var soc = new CompSocietDto();
                                soc.IdContrib = c.Cnt_Id;
                                soc.IdPersona = item.Per_Id;
                                soc.IdSocAcc = item.Sac_Id;
                                resultado.Add(soc);
                            }
                        }
                        resultado = resultado.Distinct().ToList();
                        resultadoDto = (from com in resultado
                                        join per in listPer on com.IdPersona equals per.Id
                                        select new { com, per }).Join(listPar,
                                          a => a.per.TipoPersona,
                                          par => par.ParRegistro,
                                          (a, par) => new CompSocietDto()
                                          {
                                              Id = a.com.Id,
                                              IdContrib = a.com.IdContrib,
                                              IdPersona = a.com.IdPersona,
                                              NombrePersona = a.per.NombreBusqueda,
                                              Rut = a.per.Rut,
                                              RutDv = a.per.RutDv,
                                              TipoPersona = a.per.TipoPersona,
                                              TipoPersonaGlosa = par.ParGlosaLarga,
                                              IdSocAcc = a.com.IdSocAcc
                                          }).ToList();
                    }
                }

                return resultadoDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Lists each partner person of idContrib once across all compositions, joined with person
        /// data and type glosa, and adds ResideCDTI from the person's AcogidoDL. IdSocAcc and CsoId
        /// are not filled here, so both keep their defaults.
        /// </summary>
        public static List<CompSocietDto> ObtenerSocioAccionistas(int idContrib)
        {
            try
            {
                List<CompSocietDto> resultado = new List<CompSocietDto>();
                List<CompSocietDto> resultadoDto = new List<CompSocietDto>();
                var listPar = ParametroDal.ObtenerParametro((int)Enumerador.enuTablaGeneral.Personas);
                var listPer = PersonaDal.ObtenerPersona(new FiltroDto());

                using (UnitOfWork context = new UnitOfWork())
                {
                    var compSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib);

                    if (compSoc.Any())
                    {
                        foreach (var c in compSoc)
                        {
                            foreach (var item in c.ShrT_SocioAccionista)
                            {
                                var soc = new CompSocietDto();
                                soc.IdContrib = c.Cnt_Id;
                                soc.IdPersona = item.Per_Id;
                                // The first row seen for each person wins. Later rows of the same
                                // person in other compositions are skipped.
                                if (!resultado.Where(x => x.IdPersona == item.Per_Id).Any()) resultado.Add(soc);
                            }
                        }
                        resultado = resultado.Distinct().ToList();
                        resultadoDto = (from com in resultado
                                        join per in listPer on com.IdPersona equals per.Id
                                        select new { com, per }).Join(listPar,
                                          a => a.per.TipoPersona,
                                          par => par.ParRegistro,
                                          (a, par) => new CompSocietDto()
                                          {
                                              Id = a.com.Id,
                                              IdContrib = a.com.IdContrib,
                                              IdPersona = a.com.IdPersona,
                                              NombrePersona = a.per.NombreBusqueda,
                                              Rut = a.per.Rut,
                                              RutDv = a.per.RutDv,
                                              TipoPersona = a.per.TipoPersona,
                                              TipoPersonaGlosa = par.ParGlosaLarga,
                                              IdSocAcc = a.com.IdSocAcc,
                                              ResideCDTI = a.per.AcogidoDL,
                                              CsoId = a.com.CsoId
                                          }).ToList();
                    }
                }

                return resultadoDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Works like ObtenerSocioAccionistas, but the person list is narrowed to types 2, 3 and 8
        /// before the join, so partners of any other type drop out.
        /// </summary>
        public static List<CompSocietDto> ObtenerSocioAccionistasExtranjeros(int idContrib)
        {
            try
            {
                List<CompSocietDto> resultado = new List<CompSocietDto>();
                List<CompSocietDto> resultadoDto = new List<CompSocietDto>();
                var listPar = ParametroDal.ObtenerParametro((int)Enumerador.enuTablaGeneral.Personas);
                var listPer = PersonaDal.ObtenerPersona(new FiltroDto()).Where(x => x.TipoPersona == 2 || x.TipoPersona == 3 || x.TipoPersona == 8);

                using (UnitOfWork context = new UnitOfWork())
                {
                    var compSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib);

                    if (compSoc.Any())
                    {
                        foreach (var c in compSoc)
                        {
                            foreach (var item in c.ShrT_SocioAccionista)
                            {
                                var soc = new CompSocietDto();
                                soc.IdContrib = c.Cnt_Id;
                                soc.IdPersona = item.Per_Id;
                                if (!resultado.Where(x => x.IdPersona == item.Per_Id).Any()) resultado.Add(soc);
                            }
                        }
                        resultado = resultado.Distinct().ToList();
                        resultadoDto = (from com in resultado
                                        join per in listPer on com.IdPersona equals per.Id
                                        select new { com, per }).Join(listPar,
                                          a => a.per.TipoPersona,
                                          par => par.ParRegistro,
                                          (a, par) => new CompSocietDto()
                                          {
                                              Id = a.com.Id,
                                              IdContrib = a.com.IdContrib,
                                              IdPersona = a.com.IdPersona,
                                              NombrePersona = a.per.NombreBusqueda,
                                              Rut = a.per.Rut,
                                              RutDv = a.per.RutDv,
                                              TipoPersona = a.per.TipoPersona,
                                              TipoPersonaGlosa = par.ParGlosaLarga,
                                              IdSocAcc = a.com.IdSocAcc,
                                              ResideCDTI = a.per.AcogidoDL,
                                              CsoId = a.com.CsoId
                                          }).ToList();
                    }
                }

                return resultadoDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Distinct persons, optionally split by type. The natural filter keeps types 1 to 3 and
        /// the juridical filter keeps all others. Any other option value returns everyone.
        /// </summary>
        public static List<CompSocietDto> ObtenerSocioAccionistasByFiltro(int idContrib, int OpcFiltroTipoPersona)
        {
            try
            {
                List<CompSocietDto> resultado = new List<CompSocietDto>();
                List<CompSocietDto> resultadoDto = new List<CompSocietDto>();
                var listPar = ParametroDal.ObtenerParametro((int)Enumerador.enuTablaGeneral.Personas);
                var listPer = PersonaDal.ObtenerPersona(new FiltroDto());

                using (UnitOfWork context = new UnitOfWork())
                {
                    var compSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib);

                    if (compSoc.Any())
                    {
                        foreach (var c in compSoc)
                        {
                            foreach (var item in c.ShrT_SocioAccionista)
                            {
                                var soc = new CompSocietDto();
                                soc.IdContrib = c.Cnt_Id;
                                soc.IdPersona = item.Per_Id;
                                soc.IdSocAcc = item.Sac_Id;
                                // One entry per person, carrying the Sac_Id of the first partner
                                // row found for that person.
                                if (!resultado.Where(x => x.IdPersona == item.Per_Id).Any()) resultado.Add(soc);
                            }
                        }
                        resultado = resultado.Distinct().ToList();
                        resultadoDto = (from com in resultado
                                        join per in listPer on com.IdPersona equals per.Id
                                        select new { com, per }).Join(listPar,
                                          a => a.per.TipoPersona,
                                          par => par.ParRegistro,
                                          (a, par) => new CompSocietDto()
                                          {
                                              Id = a.com.Id,
                                              IdContrib = a.com.IdContrib,
                                              IdPersona = a.com.IdPersona,
                                              NombrePersona = a.per.NombreBusqueda,
                                              Rut = a.per.Rut,
                                              RutDv = a.per.RutDv,
                                              TipoPersona = a.per.TipoPersona,
                                              TipoPersonaGlosa = par.ParGlosaLarga,
                                              IdSocAcc = a.com.IdSocAcc
                                          }).ToList();

                        // The filters apply after the joins. With no compositions, resultadoDto is
                        // already empty and neither filter runs.
                        if (OpcFiltroTipoPersona == (int)Enumerador.enuTipoPersona.PersNatural)
                            resultadoDto = resultadoDto.Where(p => p.TipoPersona == 2 || p.TipoPersona == 1 || p.TipoPersona == 3).ToList();

                        if (OpcFiltroTipoPersona == (int)Enumerador.enuTipoPersona.PersJuridica)
                            resultadoDto = resultadoDto.Where(p => p.TipoPersona != 2 && p.TipoPersona != 1 && p.TipoPersona != 3).ToList();
                    }
                }

                return resultadoDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns the same shape as ObtenerSocioAccionistaGastosRechazados: one entry per partner
        /// row of every composition of idContrib, with person data and type glosa, and IdSocAcc
        /// taken from each row.
        /// </summary>
        public static List<CompSocietDto> ObtenerSocioAccionistaGastosNoAsignadosDdjj(int idContrib)
        {
            try
            {
                List<CompSocietDto> resultado = new List<CompSocietDto>();
                List<CompSocietDto> resultadoDto = new List<CompSocietDto>();
                var listPar = ParametroDal.ObtenerParametro((int)Enumerador.enuTablaGeneral.Personas);
                var listPer = PersonaDal.ObtenerPersona(new FiltroDto());

                using (UnitOfWork context = new UnitOfWork())
                {
                    var compSoc = context.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib);

                    if (compSoc.Any())
                    {
                        foreach (var c in compSoc)
                        {
                            foreach (var item in c.ShrT_SocioAccionista)
                            {
                                var soc = new CompSocietDto();
                                soc.IdContrib = c.Cnt_Id;
                                soc.IdPersona = item.Per_Id;
                                soc.IdSocAcc = item.Sac_Id;
                                resultado.Add(soc);
                            }
                        }
                        resultado = resultado.Distinct().ToList();
                        resultadoDto = (from com in resultado
                                        join per in listPer on com.IdPersona equals per.Id
                                        select new { com, per }).Join(listPar,
                                          a => a.per.TipoPersona,
                                          par => par.ParRegistro,
                                          (a, par) => new CompSocietDto()
                                          {
                                              Id = a.com.Id,
                                              IdContrib = a.com.IdContrib,
                                              IdPersona = a.com.IdPersona,
                                              NombrePersona = a.per.NombreBusqueda,
                                              Rut = a.per.Rut,
                                              RutDv = a.per.RutDv,
                                              TipoPersona = a.per.TipoPersona,
                                              TipoPersonaGlosa = par.ParGlosaLarga,
                                              IdSocAcc = a.com.IdSocAcc
                                          }).ToList();
                    }
                }

                return resultadoDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        /// <summary>
        /// Rewrites the capital figures of partner rows in one serializable transaction. First,
        /// every row in the table with a non-null Sac_PorcCapProTrib has its three capital fields
        /// set to null; this clearing is not limited to one taxpayer. Then each DTO with a non-zero
        /// IdSocAcc writes CapPropTribSocio, MontoCapitalSocial and PorcentajeCapProp back to its
        /// row. Rows not in listSocAcc end with nulls.
        /// </summary>
        public static void GuardarSocAccCapPropTrib(List<CompSocietDto> listSocAcc)
        {
            DbContextTransaction transaction = null;
            try
            {
                using (UnitOfWork context = new UnitOfWork())
                {
                    using (transaction = context.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        var listSocAccCapPropTrib = context.ShrT_SocioAccionista.GetAll().Where(p => p.Sac_PorcCapProTrib != null); //SQL EXPLICIT

                        foreach (var item in listSocAccCapPropTrib)
                        {
                            // Re-fetches the same row by Sac_Id so it can be modified.
                            var listSociosAccionistas = context.ShrT_SocioAccionista.GetAll().Where(p => p.Sac_Id == item.Sac_Id); //SQL EXPLICIT

                            var socAcc = listSociosAccionistas.SingleOrDefault();
                            socAcc.Sac_MontoCapProTrib = null;
                            socAcc.Sac_MontoCapSocial = null;
                            socAcc.Sac_PorcCapProTrib = null;

                            context.Save();
                        }

                        foreach (var dto in listSocAcc)
                        {
                            // DTOs with IdSocAcc 0 have no row and are skipped, since this method
                            // never inserts.
                            if (dto.IdSocAcc != 0)
                            {
                                var ListSociosAccionistas = context.ShrT_SocioAccionista.GetAll().Where(p => p.Sac_Id == dto.IdSocAcc); //SQL EXPLICIT

                                var socAcc = ListSociosAccionistas.SingleOrDefault();

                                socAcc.Sac_MontoCapProTrib = dto.CapPropTribSocio;
                                socAcc.Sac_MontoCapSocial = dto.MontoCapitalSocial;
                                socAcc.Sac_PorcCapProTrib = dto.PorcentajeCapProp;

                                context.Save();

                            }
                        }

                        // The clearing and the rewriting commit together. If any step throws, the
                        // uncommitted transaction is rolled back on dispose and the old figures
                        // stay.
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
    }
}
