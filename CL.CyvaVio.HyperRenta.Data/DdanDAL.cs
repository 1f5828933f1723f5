/*
 * Reads, saves and deletes a contributor's depreciation record (a ShrT_Ddan row) and keeps four
 * accumulated totals in that contributor's ShrT_EstructuraContrib rows matched to it. Each method
 * opens its own UnitOfWork. The save and delete paths also open one serializable transaction
 * around all their writes, so the record change and the four total updates commit together only
 * when every step succeeds. The structure rows that hold the totals are found per contributor
 * regime through DrareNor.Constantes.GetNodo. Every failure goes to the "DAL" exception policy and
 * is rethrown as SelnoRixException.
 */
using System;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Util;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Has no fields; each call creates and disposes its own UnitOfWork, so calls share nothing but
    /// the database.
    /// </summary>
    public static class DdanDal
    {
        /// <summary>
        /// Metodo que retorna un objeto DdanDto filtrado por id
        /// </summary>
        /// <param name="idDdan">id del objeto DdanDto que se desea obtener</param>
        public static DdanDto ObtenerDdan(int? idDdan, int idContrib)
        {
            DdanDto ddan;
            ShrT_Ddan oDdan;

            try
            {
                // Stays null when no row matches, and that null is what the caller receives.
                ddan = null;

                // The query below matches by id and contributor, but a null idDdan drops the id
                // filter, so it returns the contributor's single record; if that contributor has
                // two records, SingleOrDefault throws and the caller gets SelnoRixException.
                using (UnitOfWork uow = new UnitOfWork())
                {
                    //Obtener Ddan
                    oDdan = uow.ShrT_Ddan.GetAll().Where(p => (p.Ddn_Id == idDdan || idDdan == null) && p.Cnt_Id == idContrib).SingleOrDefault();

                    if (oDdan != null)
                    {
                        // Each column is copied one to one into the DTO; only the nullable columns
                        // need the fallbacks below.
                        ddan = new DdanDto();
                        ddan.Id = oDdan.Ddn_Id;
                        ddan.IdContrib = oDdan.Cnt_Id;
                        ddan.DepFinanciera = oDdan.Ddn_DepFinanciera;
                        ddan.BienesDepNormal = oDdan.Ddn_BienesDepNormal;
                        ddan.BienesDepNorAce = oDdan.Ddn_BienesDepNorAce;
                        ddan.BienesDepAce1Ter = oDdan.Ddn_BienesDepAce1Ter;
                        ddan.BienesDepAce1Annio = oDdan.Ddn_BienesDepAce1Annio;
                        ddan.BienesDepAce1Dec = oDdan.Ddn_BienesDepAce1Dec;
                        // A null column reads as 0, so a record stored with no enajenación
                        // difference returns DifDeprecEnajenacion = 0 rather than failing.
                        ddan.DifDeprecEnajenacion = oDdan.Ddn_DifDeprecEnajenacion ?? 0;
                        ddan.DifDeprecCastigos = oDdan.Ddn_DifDeprecCastigos ?? 0;
                        ddan.OtrosAjustes = oDdan.Ddn_OtrosAjustes ?? 0;
                        // These three columns are read with .Value, so a null in any of them
                        // throws and is rethrown as SelnoRixException; the nullable columns above fall
                        // back to 0.
                        ddan.BienesDepInst50 = oDdan.Ddn_BienesDepInst50.Value;
                        ddan.BienesDepInst100 = oDdan.Ddn_BienesDepInst100.Value;
                        ddan.DepInst100Bis = oDdan.DepInst100Bis.Value;
                        // CantidadBienes uses the same null-to-0 fallback as the other nullable
                        // columns.
                        ddan.CantidadBienes = oDdan.Ddn_CantidadBienes ?? 0;

                    }

                    uow.Save();
                }

                return ddan;
            }
            catch (Exception ex)
            {
                //Registra o Publica la excepcion
                ExceptionPolicy.HandleException(ex, "DAL");

                // The exception is logged through the "DAL" policy first, then rethrown wrapped so
                // callers only handle SelnoRixException.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Inserts when dto.Id is 0 and updates otherwise, then writes the derived totals into four
        /// structure rows; the same dto is returned, with Id filled in after an insert.
        /// </summary>
        public static DdanDto GuardarDdan(DdanDto dto)
        {
            System.Data.Entity.DbContextTransaction tran = null;
            // These start at 0 but are always overwritten after the insert or update branch,
            // before they are written anywhere.
            long? depreciacionFinanciera = 0;
            long? depreciacionNormal = 0;
            long? depreciacionAcelerada = 0;
            try
            {
                using (UnitOfWork uow = new UnitOfWork())
                {
                    using (tran = uow.Database().BeginTransaction(IsolationLevel.Serializable))
                    {

                        // Any nonzero Id is treated as an existing record of this contributor, and
                        // no insert is attempted.
                        if (dto.Id != 0)
                        {
                            // If the id belongs to another contributor or to no record, est is
                            // null and the next line throws, so the transaction is never
                            // committed.
                            var est = uow.ShrT_Ddan.GetAll().Where(p => p.Ddn_Id == dto.Id && p.Cnt_Id == dto.IdContrib).SingleOrDefault();
                            est.Ddn_DepFinanciera = dto.DepFinanciera;
                            est.Ddn_BienesDepNormal = dto.BienesDepNormal;
                            est.Ddn_BienesDepNorAce = dto.BienesDepNorAce;
                            est.Ddn_BienesDepAce1Ter = dto.BienesDepAce1Ter;
                            est.Ddn_BienesDepAce1Annio = dto.BienesDepAce1Annio;
                            est.Ddn_BienesDepAce1Dec = dto.BienesDepAce1Dec;
                            est.Ddn_DifDeprecEnajenacion = dto.DifDeprecEnajenacion;
                            est.Ddn_DifDeprecCastigos = dto.DifDeprecCastigos;
                            est.Ddn_OtrosAjustes = dto.OtrosAjustes;
                            est.Ddn_BienesDepInst50 = dto.BienesDepInst50;
                            est.Ddn_BienesDepInst100 = dto.BienesDepInst100;
                            est.DepInst100Bis = dto.DepInst100Bis;
                            est.Ddn_CantidadBienes = dto.CantidadBienes;
                            // Each Save runs inside the open transaction, so the written rows are
                            // still discarded if a later step fails.
                            uow.Save();
                        }
                        else
                        {
                            var ddan = new ShrT_Ddan();
                            ddan.Cnt_Id = dto.IdContrib;
                            ddan.Ddn_DepFinanciera = dto.DepFinanciera;
                            ddan.Ddn_BienesDepNormal = dto.BienesDepNormal;
                            ddan.Ddn_BienesDepNorAce = dto.BienesDepNorAce;
                            ddan.Ddn_BienesDepAce1Ter = dto.BienesDepAce1Ter;
                            ddan.Ddn_BienesDepAce1Annio = dto.BienesDepAce1Annio;
                            ddan.Ddn_BienesDepAce1Dec = dto.BienesDepAce1Dec;
                            ddan.Ddn_DifDeprecEnajenacion = dto.DifDeprecEnajenacion;
                            ddan.Ddn_DifDeprecCastigos = dto.DifDeprecCastigos;
                            ddan.Ddn_OtrosAjustes = dto.OtrosAjustes;
                            ddan.Ddn_BienesDepInst50 = dto.BienesDepInst50;
                            ddan.Ddn_BienesDepInst100 = dto.BienesDepInst100;
                            ddan.DepInst100Bis = dto.DepInst100Bis;
                            ddan.Ddn_CantidadBienes = dto.CantidadBienes;
                            uow.ShrT_Ddan.Add(ddan);
                            uow.Save();
                            // The id is read from the entity after Save, so the caller gets the
                            // new record's id and its next call takes the update branch.
                            dto.Id = ddan.Ddn_Id;
                        }

                        //EstructuraResultado
                        depreciacionFinanciera = dto.DepFinanciera;
                        depreciacionNormal = dto.BienesDepNormal;
                        // The accelerated total is the sum of the three accelerated buckets; for
                        // example 100 + 200 + 50 gives 350.
                        depreciacionAcelerada = dto.BienesDepAce1Ter + dto.BienesDepAce1Annio + dto.BienesDepAce1Dec;
                        // The instantaneous total adds the 50 and 100 buckets and DepInst100Bis;
                        // for example 10 + 20 + 0 gives 30.
                        long instantanea = dto.BienesDepInst50 + dto.BienesDepInst100 + dto.DepInst100Bis;
                        
                        // The contributor must exist, because a null result makes the regime read
                        // throw and the save rolls back.
                        var contribuyente = uow.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == dto.IdContrib).SingleOrDefault();
                        var regimen = contribuyente.Cnt_Regimen;
                        int nodoDepreciacionFinanciera = 0;
                        int nodoDepreciacionNormal = 0;
                        int nodoDepreciacionAcelerada = 0;
                        int nodoDepreciacionInstantania = 0;

                        // Node ids depend on the regime, so the same record can write to different
                        // structure rows for different regimes. The key strings are passed exactly
                        // as GetNodo receives them.
                        nodoDepreciacionFinanciera = DrareNor.Constantes.GetNodo(regimen, "DepreciacionFinanciera");
                        nodoDepreciacionNormal = DrareNor.Constantes.GetNodo(regimen, "DepreciacionNormal");
                        nodoDepreciacionAcelerada = DrareNor.Constantes.GetNodo(regimen, "DepreciacionAcelerada");
                        nodoDepreciacionInstantania = DrareNor.Constantes.GetNodo(regimen, "DepreciacionIntantanea");

                        // Each of the four structure rows must already exist for this contributor;
                        // a missing one yields null, the assignment throws, and the record change
                        // is discarded with it.
                        var estructura = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == dto.IdContrib && p.Est_Id == nodoDepreciacionFinanciera).SingleOrDefault();
                        // The total is replaced, not added to, so saving twice with the same
                        // values leaves the same totals.
                        estructura.Eco_MonTotAcum = depreciacionFinanciera;
                        uow.Save();

                        var estructura2 = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == dto.IdContrib && p.Est_Id == nodoDepreciacionNormal).SingleOrDefault();
                        estructura2.Eco_MonTotAcum = depreciacionNormal;
                        uow.Save();

                        var estructura3 = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == dto.IdContrib && p.Est_Id == nodoDepreciacionAcelerada).SingleOrDefault();
                        estructura3.Eco_MonTotAcum = depreciacionAcelerada;
                        uow.Save();

                        var estructura4 = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == dto.IdContrib && p.Est_Id == nodoDepreciacionInstantania).SingleOrDefault();
                        estructura4.Eco_MonTotAcum = instantanea;
                        uow.Save();

                        // Commit is reached only after all four totals are written; an exception
                        // before it leaves the transaction uncommitted when the using block
                        // disposes it.
                        tran.Commit();
                    }
                }

                // The returned dto is the same instance that was passed in.
                return dto;
            }
            catch (Exception ex)
            {
                //Registra o Publica la excepcion
                ExceptionPolicy.HandleException(ex, "DAL");

                // Same logging and wrapping as the read path, so callers only handle
                // SelnoRixException.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Deletes one record and resets the same four totals to zero, in one serializable
        /// transaction.
        /// </summary>
        public static void EliminarDdan(int? idDdan, int idContrib)
        {
            try
            {
                using (UnitOfWork uow = new UnitOfWork())
                {
                    using (System.Data.Entity.DbContextTransaction tran = uow.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        //----FORMULARIO 1847---//
                        var ACI = uow.ShrT_Ddan.GetAll().Where(p => p.Ddn_Id == idDdan && p.Cnt_Id == idContrib).SingleOrDefault();

                        // The delete is saved first, and it still rolls back if any later total
                        // update fails.
                        uow.ShrT_Ddan.Delete(ACI);
                        uow.Save();

                        //----FORMULARIO 1879---//
                        long? depreciacionFinanciera = 0;
                        // These three keep their initial 0 and are never reassigned, so each total
                        // below is reset to zero instead of being recomputed.
                        long? depreciacionNormal = 0;
                        long? depreciacionAcelerada = 0;
                        // As in the save path, a missing contributor throws on the regime read and
                        // nothing is committed.
                        var contribuyente = uow.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == idContrib).SingleOrDefault();
                        var regimen = contribuyente.Cnt_Regimen;
                        int nodoDepreciacionFinanciera = 0;
                        int nodoDepreciacionNormal = 0;
                        int nodoDepreciacionAcelerada = 0;

                        // The regime-based node lookup must match the one used when saving, or the
                        // reset would clear different rows from the ones that were filled.
                        nodoDepreciacionFinanciera = DrareNor.Constantes.GetNodo(regimen, "DepreciacionFinanciera");
                        nodoDepreciacionNormal = DrareNor.Constantes.GetNodo(regimen, "DepreciacionNormal");
                        nodoDepreciacionAcelerada = DrareNor.Constantes.GetNodo(regimen, "DepreciacionAcelerada");

                        var estructura = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == idContrib && p.Est_Id == nodoDepreciacionFinanciera).SingleOrDefault();
                        // The financial total is set to zero, matching the removed record.
                        estructura.Eco_MonTotAcum = depreciacionFinanciera;
                        uow.Save();

                        var estructura2 = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == idContrib && p.Est_Id == nodoDepreciacionNormal).SingleOrDefault();
                        estructura2.Eco_MonTotAcum = depreciacionNormal;
                        uow.Save();

                        var estructura3 = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == idContrib && p.Est_Id == nodoDepreciacionAcelerada).SingleOrDefault();
                        estructura3.Eco_MonTotAcum = depreciacionAcelerada;
                        uow.Save();

                        // The instantaneous node is looked up here rather than with the other
                        // three; it still uses the same regime and the same transaction.
                        int nodoDepreciacionInstantania = DrareNor.Constantes.GetNodo(regimen, "DepreciacionIntantanea");
                        var estructura4 = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == idContrib && p.Est_Id == nodoDepreciacionInstantania).SingleOrDefault();
                        // Set to 0 directly, because this path keeps no variable for the
                        // instantaneous total.
                        estructura4.Eco_MonTotAcum = 0;
                        uow.Save();

                        // The delete and all four resets become durable only here.
                        tran.Commit();
                    }
                }

            }
            catch (Exception ex)
            {
                //Registra o Publica la excepcion
                ExceptionPolicy.HandleException(ex, "DAL");

                // Errors are logged through the "DAL" policy, then rethrown wrapped, just as in
                // the other two methods.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
