/*
 * Reads, saves and deletes a contributor's perception certificates and reads the perceptions tree,
 * keeping two accumulated totals in the contributor's structure nodes in step with the
 * certificates. Reads come either from the current store through UnitOfWork repositories or, for
 * the previous year, from SQL text run by SqlZ.ExcQryAnioAnt, and both paths fill the same DTO
 * types. Each write runs in a serializable transaction that is rolled back when an exception
 * occurs. GuardarPercepcion commits its own changes and then calls TraspasoPercepciones, which
 * recomputes the totals in a second transaction, while EliminarPercepcion recomputes them inside
 * its delete transaction. Every method passes failures to the "DAL" exception policy and rethrows
 * them as SelnoRixException.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

#endregion

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Holds no state of its own, but GuardarPpuaPercepcion and TraspasoPercepciones take the
    /// contributor id, and TraspasoPercepciones also the regime, from VarGlobal. Those two
    /// therefore act on whichever contributor is current there, not on a parameter.
    /// </summary>
    public static class PercepcionesDal
    {
        /// <summary>
        /// Returns the tree as a flat list: the hierarchy exists only through each node's Parent,
        /// Orden and Nivel values, and no sorting is done here. With anioAnterior false the rows
        /// come from the ShrT_ArbolPercepciones repository; with true the same table is read
        /// through the previous-year query path.
        /// </summary>
        public static List<ArbolPercepcionesDto> ObtenerArbol(bool anioAnterior = false)
        {
            try
            {
                // Starts empty, so an empty table yields an empty list rather than null.
                var response = new List<ArbolPercepcionesDto>();

                if (!anioAnterior)
                {
                    using (var unitOfWork = new UnitOfWork())
                    {
                        var models = unitOfWork.ShrT_ArbolPercepciones.GetAll();

                        if (models.Any())
                            foreach (var m in models)
                            {
                                var dto = new ArbolPercepcionesDto();

                                dto.Id = m.Ape_Id;
                                dto.Orden = m.Ape_Orden;
                                dto.Parent = m.Ape_Parent;
                                dto.Descripcion = m.Ape_Descripcion;
                                dto.BloqRegB = m.Ape_BloqRegB;
                                dto.BloqRegA = m.Ape_BloqRegA;
                                dto.Bloq14Ter = m.Ape_Bloq14Ter;
                                dto.BloqRtaPresunta = m.Ape_BloqRtaPresunta;
                                dto.BloqRtaEfectiva = m.Ape_BloqRtaEfectiva;
                                dto.Imputable = m.Ape_Imputable;
                                dto.UtilPpua = m.Ape_UtilCalcPpua;
                                // Ape_Nivel may be null in the model, and a missing level becomes
                                // 0, so every DTO from this branch carries a number.
                                dto.Nivel = m.Ape_Nivel ?? 0;

                                response.Add(dto);
                            }
                    }
                }
                else
                {
                    // Every column is selected and the rows are mapped by column name below, so
                    // the names passed to the getters must match the table's columns exactly.
                    var query = "SELECT * FROM ShrT_ArbolPercepciones";

                    // The rows that come back are read through typed getters by column name:
                    // GetInt, GetIntN, GetStr and GetBln.
                    var rows = SqlZ.ExcQryAnioAnt(query, true);

                    foreach (var row in rows)
                        response.Add(new ArbolPercepcionesDto
                        {
                            Id = row.GetInt("Ape_Id"),
                            Orden = row.GetInt("Ape_Orden"),
                            Parent = row.GetIntN("Ape_Parent"),
                            Descripcion = row.GetStr("Ape_Descripcion"),
                            BloqRegB = row.GetBln("Ape_BloqRegB"),
                            BloqRegA = row.GetBln("Ape_BloqRegA"),
                            Bloq14Ter = row.GetBln("Ape_Bloq14Ter"),
                            BloqRtaPresunta = row.GetBln("Ape_BloqRtaPresunta"),
                            BloqRtaEfectiva = row.GetBln("Ape_BloqRtaEfectiva"),
                            Imputable = row.GetBln("Ape_Imputable"),
                            UtilPpua = row.GetBln("Ape_UtilCalcPpua"),
                            Nivel = row.GetInt("Ape_Nivel")
                        });
                }

                return response;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                // Every failure is first passed to the "DAL" exception policy, then rethrown
                // wrapped with the original as the inner exception. Callers therefore always
                // receive a SelnoRixException and never the raw one.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns the contributor's certificates as DTOs, each with the long descriptions of its
        /// regime and accounting codes looked up from parameter groups 14 and 15. idContrib always
        /// filters. idPercep and contabilizacion filter only when they have a value, so passing
        /// null for both returns all of the contributor's certificates.
        /// </summary>
        public static List<PercepcionDto> ObtenerPercepcion(int? idPercep, int idContrib, int? contabilizacion)
        {
            try
            {
                var lstPercep = new List<PercepcionDto>();
                // Both parameter lists are loaded once, before the loop, and are searched in
                // memory for each certificate. The third argument is false here and true in
                // ObtenerPercepcionAnioAnterior, matching each method's data source.
                var parRegimenPercep = ParametroDal.ObtenerParametro(14, null, false);
                var parContablePercep = ParametroDal.ObtenerParametro(15, null, false);

                using (var unitOfWork = new UnitOfWork())
                {
                    // Each optional filter reads as "equals the value or the value is absent".
                    // With idPercep 7 only certificate 7 passes. With idPercep null the first
                    // Where lets every row through.
                    var models = unitOfWork.ShrT_Percepciones.GetAll().Where(p => p.Pcp_Id == idPercep || !idPercep.HasValue)
                        .Where(p => p.Pcp_Contabilizacion == contabilizacion || !contabilizacion.HasValue)
                        .Where(p => p.Cnt_Id == idContrib);

                    if (models.Any())
                        foreach (var objEnt in models)
                        {
                            var objDto = new PercepcionDto();
                            objDto.Id = objEnt.Pcp_Id;
                            objDto.IdContrib = objEnt.Cnt_Id;
                            objDto.Fecha = objEnt.Pcp_Fecha;
                            objDto.NumCertificado = objEnt.Pcp_NumCertificado;
                            objDto.RutEmpresa = objEnt.Pcp_RutEmpresa;
                            objDto.DvEmpresa = objEnt.Pcp_DvEmpresa;
                            objDto.TipoRegimenEmpresa = objEnt.Pcp_RegimenEmpresa;
                            // Each regime code must have exactly one row in the parameter list.
                            // With no match, SingleOrDefault yields null before ParGlosaLarga is
                            // read; with two matches it throws. Either way the whole call fails
                            // through the catch, and no list is returned.
                            objDto.TipoRegimenEmpresaGlosa = parRegimenPercep.Where(p => p.ParRegistro == objDto.TipoRegimenEmpresa).SingleOrDefault().ParGlosaLarga;
                            objDto.TipoContabilizacion = objEnt.Pcp_Contabilizacion;
                            // The accounting code follows the same one-row rule, checked against
                            // the list loaded from group 15.
                            objDto.TipoContabilizacionGlosa = parContablePercep.Where(p => p.ParRegistro == objDto.TipoContabilizacion).SingleOrDefault().ParGlosaLarga;
                            objDto.TasaEfecCredTef = objEnt.Pcp_TasaCredTef;
                            objDto.AfecCredAnio = objEnt.Pcp_AfecCredAnio;
                            objDto.AfecCredAnioAnt = objEnt.Pcp_AfecCredAnioAnt;
                            objDto.AfecIdpcVol = objEnt.Pcp_AfecIdpcVol;
                            objDto.AfecSinCred = objEnt.Pcp_AfecSinCred;
                            objDto.RtaEx = objEnt.Pcp_RtaEx;
                            objDto.IngNoRta = objEnt.Pcp_IngNoRta;
                            objDto.IngRtaPerc = objEnt.Pcp_IngRtaPerc;
                            objDto.IngRtaAtribRap = objEnt.Pcp_IngRtaAtribRap;
                            objDto.IngRtaAtribIsfut = objEnt.Pcp_IngRtaAtribIsfut;
                            objDto.SacNsrSinDev = objEnt.Pcp_SacNsrSinDev;
                            objDto.SacNsrConDev = objEnt.Pcp_SacNsrConDev;
                            objDto.SacSrSinDev = objEnt.Pcp_SacSrSinDev;
                            objDto.SacSrConDev = objEnt.Pcp_SacSrConDev;
                            objDto.SacCredIpe = objEnt.Pcp_SacCredIpe;
                            objDto.SacAnioAntConDev = objEnt.Pcp_SacAnioAntConDev;
                            objDto.SacAnioAntSinDev = objEnt.Pcp_SacAnioAntSinDev;
                            objDto.SacAnioAntCredIpe = objEnt.Pcp_SacAnioAntCredIpe;
                            objDto.SacCredImpTasaAdic = objEnt.Pcp_SacCredImpTasaAdic;
                            objDto.DevCapital = objEnt.Pcp_DevCapital;
                            // The Ppua columns are copied as stored. Within this class only
                            // GuardarPpuaPercepcion writes them, and GuardarPercepcion leaves them
                            // as they are.
                            objDto.AfecCredAnioPpua = objEnt.Pcp_AfecCredAnioPpua;
                            objDto.AfecCredAnioAntPpua = objEnt.Pcp_AfecCredAnioAntPpua;
                            objDto.AfecIdpcVolPpua = objEnt.Pcp_AfecIdpcVolPpua;
                            objDto.AfecSinCredPpua = objEnt.Pcp_AfecSinCredPpua;
                            objDto.SacNsrSinDevPpua = objEnt.Pcp_SacNsrSinDevPpua;
                            objDto.SacNsrConDevPpua = objEnt.Pcp_SacNsrConDevPpua;
                            objDto.SacSrSinDevPpua = objEnt.Pcp_SacSrSinDevPpua;
                            objDto.SacSrConDevPpua = objEnt.Pcp_SacSrConDevPpua;
                            objDto.SacCredIpePpua = objEnt.Pcp_SacCredIpePpua;
                            objDto.SacAnioAntConDevPpua = objEnt.Pcp_SacAnioAntConDevPpua;
                            objDto.SacAnioAntSinDevPpua = objEnt.Pcp_SacAnioAntSinDevPpua;
                            objDto.SacAnioAntCredIpePpua = objEnt.Pcp_SacAnioAntCredIpePpua;
                            objDto.PorcentAbsorbidoPpua = objEnt.Pcp_PorcentAbsorbidoPpua;
                            objDto.ExeDisDespro = objEnt.Pcp_ExeDisDespro;
                            objDto.Ren1983AfecISFUT = objEnt.Pcp_Ren1983AfecISFUT;
                            objDto.RenExeIGC = objEnt.Pcp_RenExeIGC;
                            objDto.NoSujetoSDDev = objEnt.Pcp_AcumNoSujetoSDDev;
                            objDto.NoSujetoCDDev = objEnt.Pcp_AcumNoSujetoCDDev;
                            objDto.CredRX2017SujetoSDDev = objEnt.Pcp_CredRX2017SujetoSDDev;
                            objDto.CredRX2017SujetoCDDev = objEnt.Pcp_CredRX2017SujetoCDDev;
                            objDto.CredRX2016SDDev = objEnt.Pcp_CredRX2016SDDev;
                            objDto.CredRX2016CDDev = objEnt.Pcp_CredRX2016CDDev;
                            objDto.TasaEfecCredTex = objEnt.Pcp_TasaCredTex;
                            objDto.NoSujetoSDDevPpua = objEnt.Pcp_AcumNoSujetoSDDevPpua;
                            objDto.NoSujetoCDDevPpua = objEnt.Pcp_AcumNoSujetoCDDevPpua;

                            lstPercep.Add(objDto);
                        }
                }

                // When no certificate matches, the result is an empty list, not null.
                return lstPercep;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Produces the same DTO type as ObtenerPercepcion, but reads it from the previous-year
        /// source. The filters are built into the SQL text, and each column is read by name with a
        /// typed getter, such as GetLng for the amounts and GetDate for the date.
        /// </summary>
        public static List<PercepcionDto> ObtenerPercepcionAnioAnterior(int? idPercep, int idContrib, int? contabilizacion)
        {
            try
            {
                var lstPercep = new List<PercepcionDto>();
                // The third argument is true here, pairing these code descriptions with the
                // previous-year data.
                var parRegimenPercep = ParametroDal.ObtenerParametro(14, null, true);
                var parContablePercep = ParametroDal.ObtenerParametro(15, null, true);

                SqlZ.AddPar("idPercep", idPercep);
                SqlZ.AddPar("contabilizacion", contabilizacion);

                // The contributor condition is always present, so each optional condition can be
                // appended with AND. Example: idContrib 5, idPercep null and contabilizacion 2
                // give "SELECT * FROM ShrT_Percepciones WHERE Cnt_Id = 5 AND (Pcp_Contabilizacion
                // = 2)".
                var query = "SELECT * FROM ShrT_Percepciones WHERE Cnt_Id = " + idContrib;
                // A null idPercep or contabilizacion appends an empty string and leaves that
                // column unfiltered.
                query += (idPercep != null ? " AND (Pcp_Id = " + idPercep + ")" : "");
                query += (contabilizacion != null ? " AND (Pcp_Contabilizacion = " + contabilizacion + ")" : "");

                var rows = SqlZ.ExcQryAnioAnt(query, true);

                foreach (var objEnt in rows)
                {
                    var objDto = new PercepcionDto();
                    objDto.Id = objEnt.GetInt("Pcp_Id");
                    objDto.IdContrib = objEnt.GetInt("Cnt_Id");
                    objDto.Fecha = objEnt.GetDate("Pcp_Fecha");
                    objDto.NumCertificado = objEnt.GetLng("Pcp_NumCertificado");
                    objDto.RutEmpresa = objEnt.GetInt("Pcp_RutEmpresa");
                    objDto.DvEmpresa = objEnt.GetStr("Pcp_DvEmpresa");
                    objDto.TipoRegimenEmpresa = objEnt.GetInt("Pcp_RegimenEmpresa");
                    // The same one-row rule applies as in ObtenerPercepcion: each regime and
                    // accounting code must have exactly one parameter row.
                    objDto.TipoRegimenEmpresaGlosa = parRegimenPercep.Where(p => p.ParRegistro == objDto.TipoRegimenEmpresa).SingleOrDefault().ParGlosaLarga;
                    objDto.TipoContabilizacion = objEnt.GetInt("Pcp_Contabilizacion");
                    objDto.TipoContabilizacionGlosa = parContablePercep.Where(p => p.ParRegistro == objDto.TipoContabilizacion).SingleOrDefault().ParGlosaLarga;
                    objDto.TasaEfecCredTef = objEnt.GetLng("Pcp_TasaCredTef");
                    objDto.AfecCredAnio = objEnt.GetLng("Pcp_AfecCredAnio");
                    objDto.AfecCredAnioAnt = objEnt.GetLng("Pcp_AfecCredAnioAnt");
                    objDto.AfecIdpcVol = objEnt.GetLng("Pcp_AfecIdpcVol");
                    objDto.AfecSinCred = objEnt.GetLng("Pcp_AfecSinCred");
                    objDto.RtaEx = objEnt.GetLng("Pcp_RtaEx");
                    objDto.IngNoRta = objEnt.GetLng("Pcp_IngNoRta");
                    objDto.IngRtaPerc = objEnt.GetLng("Pcp_IngRtaPerc");
                    objDto.IngRtaAtribRap = objEnt.GetLng("Pcp_IngRtaAtribRap");
                    objDto.IngRtaAtribIsfut = objEnt.GetLng("Pcp_IngRtaAtribIsfut");
                    objDto.SacNsrSinDev = objEnt.GetLng("Pcp_SacNsrSinDev");
                    objDto.SacNsrConDev = objEnt.GetLng("Pcp_SacNsrConDev");
                    objDto.SacSrSinDev = objEnt.GetLng("Pcp_SacSrSinDev");
                    objDto.SacSrConDev = objEnt.GetLng("Pcp_SacSrConDev");
                    objDto.SacCredIpe = objEnt.GetLng("Pcp_SacCredIpe");
                    objDto.SacAnioAntConDev = objEnt.GetLng("Pcp_SacAnioAntConDev");
                    objDto.SacAnioAntSinDev = objEnt.GetLng("Pcp_SacAnioAntSinDev");
                    objDto.SacAnioAntCredIpe = objEnt.GetLng("Pcp_SacAnioAntCredIpe");
                    objDto.SacCredImpTasaAdic = objEnt.GetLng("Pcp_SacCredImpTasaAdic");
                    objDto.DevCapital = objEnt.GetLng("Pcp_DevCapital");
                    objDto.AfecCredAnioPpua = objEnt.GetLng("Pcp_AfecCredAnioPpua");
                    objDto.AfecCredAnioAntPpua = objEnt.GetLng("Pcp_AfecCredAnioAntPpua");
                    objDto.AfecIdpcVolPpua = objEnt.GetLng("Pcp_AfecIdpcVolPpua");
                    objDto.AfecSinCredPpua = objEnt.GetLng("Pcp_AfecSinCredPpua");
                    objDto.SacNsrSinDevPpua = objEnt.GetLng("Pcp_SacNsrSinDevPpua");
                    objDto.SacNsrConDevPpua = objEnt.GetLng("Pcp_SacNsrConDevPpua");
                    objDto.SacSrSinDevPpua = objEnt.GetLng("Pcp_SacSrSinDevPpua");
                    objDto.SacSrConDevPpua = objEnt.GetLng("Pcp_SacSrConDevPpua");
                    objDto.SacCredIpePpua = objEnt.GetLng("Pcp_SacCredIpePpua");
                    objDto.SacAnioAntConDevPpua = objEnt.GetLng("Pcp_SacAnioAntConDevPpua");
                    objDto.SacAnioAntSinDevPpua = objEnt.GetLng("Pcp_SacAnioAntSinDevPpua");
                    objDto.SacAnioAntCredIpePpua = objEnt.GetLng("Pcp_SacAnioAntCredIpePpua");
                    objDto.PorcentAbsorbidoPpua = objEnt.GetLng("Pcp_PorcentAbsorbidoPpua");
                    objDto.ExeDisDespro = objEnt.GetLng("Pcp_ExeDisDespro");
                    objDto.Ren1983AfecISFUT = objEnt.GetLng("Pcp_Ren1983AfecISFUT");
                    objDto.RenExeIGC = objEnt.GetLng("Pcp_RenExeIGC");
                    objDto.NoSujetoSDDev = objEnt.GetLng("Pcp_AcumNoSujetoSDDev");
                    objDto.NoSujetoCDDev = objEnt.GetLng("Pcp_AcumNoSujetoCDDev");
                    objDto.CredRX2017SujetoSDDev = objEnt.GetLng("Pcp_CredRX2017SujetoSDDev");
                    objDto.CredRX2017SujetoCDDev = objEnt.GetLng("Pcp_CredRX2017SujetoCDDev");
                    objDto.CredRX2016SDDev = objEnt.GetLng("Pcp_CredRX2016SDDev");
                    objDto.CredRX2016CDDev = objEnt.GetLng("Pcp_CredRX2016CDDev");
                    objDto.TasaEfecCredTex = objEnt.GetLng("Pcp_TasaCredTex");

                    lstPercep.Add(objDto);
                }

                // An empty result set returns an empty list.
                return lstPercep;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Writes the fifteen Ppua columns of the current contributor's certificates whose regime
        /// code is 1 or 2, taking the values from the DTO in listPercep with the same Id. A
        /// certificate in that set with no matching DTO has all fifteen columns set to null, so
        /// listPercep acts as the complete replacement set. Example: with certificates 10, 11 and
        /// 12 in scope and a list holding Ids 10 and 12, certificates 10 and 12 get the list's
        /// values and 11 is cleared. A DTO whose Id falls outside the set, such as a certificate
        /// with regime code 3, is ignored.
        /// </summary>
        public static void GuardarPpuaPercepcion(List<PercepcionDto> listPercep)
        {
            // Declared outside the try so the catch can see whether a transaction was begun. It
            // stays null if creating the UnitOfWork or starting the transaction fails.
            var transaccion = (System.Data.Entity.DbContextTransaction)null;
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // Serializable isolation holds locks on the rows read below until Commit, so
                    // the read-then-update loop works on a set that other writers cannot change in
                    // between.
                    using (transaccion = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        // The contributor comes from VarGlobal.IdContribuyente, not from the DTOs,
                        // so the list must belong to the contributor that is current there.
                        var models = unitOfWork.ShrT_Percepciones.GetAll()
                            .Where(p => p.Cnt_Id == VarGlobal.IdContribuyente && (p.Pcp_RegimenEmpresa == 1 || p.Pcp_RegimenEmpresa == 2));

                        foreach (var objEnt in models)
                        {
                            // SingleOrDefault throws if listPercep holds the same Id twice, and
                            // that rolls back every change made so far in this call.
                            var objDto = listPercep.Where(p => p.Id == objEnt.Pcp_Id).SingleOrDefault();

                            if (objDto != null)
                            {
                                objEnt.Pcp_AfecCredAnioPpua = objDto.AfecCredAnioPpua;
                                objEnt.Pcp_AfecCredAnioAntPpua = objDto.AfecCredAnioAntPpua;
                                objEnt.Pcp_AfecIdpcVolPpua = objDto.AfecIdpcVolPpua;
                                objEnt.Pcp_AfecSinCredPpua = objDto.AfecSinCredPpua;
                                objEnt.Pcp_SacNsrSinDevPpua = objDto.SacNsrSinDevPpua;
                                objEnt.Pcp_SacNsrConDevPpua = objDto.SacNsrConDevPpua;
                                objEnt.Pcp_SacSrSinDevPpua = objDto.SacSrSinDevPpua;
                                objEnt.Pcp_SacSrConDevPpua = objDto.SacSrConDevPpua;
                                objEnt.Pcp_SacCredIpePpua = objDto.SacCredIpePpua;
                                objEnt.Pcp_SacAnioAntConDevPpua = objDto.SacAnioAntConDevPpua;
                                objEnt.Pcp_SacAnioAntSinDevPpua = objDto.SacAnioAntSinDevPpua;
                                objEnt.Pcp_SacAnioAntCredIpePpua = objDto.SacAnioAntCredIpePpua;
                                objEnt.Pcp_PorcentAbsorbidoPpua = objDto.PorcentAbsorbidoPpua;
                                objEnt.Pcp_AcumNoSujetoSDDevPpua = objDto.NoSujetoSDDevPpua;
                                objEnt.Pcp_AcumNoSujetoCDDevPpua = objDto.NoSujetoCDDevPpua;
                                // Save runs once per certificate, but the changes become permanent
                                // only when the transaction commits after the loop.
                                unitOfWork.Save();
                            }
                            else
                            {
                                // This branch clears the same fifteen columns that the branch
                                // above copies, so a column added to one branch has to be added to
                                // the other.
                                objEnt.Pcp_AfecCredAnioPpua = null;
                                objEnt.Pcp_AfecCredAnioAntPpua = null;
                                objEnt.Pcp_AfecIdpcVolPpua = null;
                                objEnt.Pcp_AfecSinCredPpua = null;
                                objEnt.Pcp_SacNsrSinDevPpua = null;
                                objEnt.Pcp_SacNsrConDevPpua = null;
                                objEnt.Pcp_SacSrSinDevPpua = null;
                                objEnt.Pcp_SacSrConDevPpua = null;
                                objEnt.Pcp_SacCredIpePpua = null;
                                objEnt.Pcp_SacAnioAntConDevPpua = null;
                                objEnt.Pcp_SacAnioAntSinDevPpua = null;
                                objEnt.Pcp_SacAnioAntCredIpePpua = null;
                                objEnt.Pcp_PorcentAbsorbidoPpua = null;
                                objEnt.Pcp_AcumNoSujetoSDDevPpua = null;
                                objEnt.Pcp_AcumNoSujetoCDDevPpua = null;
                                unitOfWork.Save();
                            }
                        }

                        // Commit is reached only after every certificate in scope has been saved.
                        // Any exception before this line skips the commit and goes to the catch.
                        transaccion.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // The rollback call is made only when a transaction exists. The exception is then
                // passed to the policy and rethrown, as in the read methods.
                if (transaccion != null)
                    transaccion.RollbackSiPendiente();
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Inserts or updates each DTO, choosing by Id: 0 means a new certificate, and any other
        /// value updates the existing row with that Pcp_Id. New rows get their Pcp_Id written back
        /// into the same DTO, so the returned listPerc is the input list with ids filled in. After
        /// the commit, TraspasoPercepciones recomputes the contributor totals.
        /// </summary>
        public static List<PercepcionDto> GuardarPercepcion(List<PercepcionDto> listPerc, int idContrib)
        {
            var transaccion = (System.Data.Entity.DbContextTransaction)null;
            try
            {
                var lstPercepciones = new List<PercepcionDto>();

                using (var unitOfWork = new UnitOfWork())
                {
                    using (transaccion = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        // The update and insert branches copy the same thirty-six columns. Cnt_Id
                        // is set only by the insert branch, and neither branch writes the Ppua
                        // columns.
                        foreach (var objDto in listPerc)
                            if (objDto.Id != 0)
                            {
                                // The row is found by Pcp_Id alone, and SingleOrDefault relies on
                                // that id being unique. Cnt_Id is not assigned on update, so an
                                // existing certificate keeps its owner whatever IdContrib the DTO
                                // carries.
                                var objEnt = unitOfWork.ShrT_Percepciones.GetAll().Where(p => p.Pcp_Id == objDto.Id).SingleOrDefault();

                                objEnt.Pcp_Fecha = objDto.Fecha;
                                objEnt.Pcp_NumCertificado = objDto.NumCertificado;
                                objEnt.Pcp_RutEmpresa = objDto.RutEmpresa;
                                objEnt.Pcp_DvEmpresa = objDto.DvEmpresa;
                                objEnt.Pcp_RegimenEmpresa = objDto.TipoRegimenEmpresa;
                                objEnt.Pcp_Contabilizacion = objDto.TipoContabilizacion;
                                objEnt.Pcp_TasaCredTef = objDto.TasaEfecCredTef;
                                objEnt.Pcp_AfecCredAnio = objDto.AfecCredAnio;
                                objEnt.Pcp_AfecCredAnioAnt = objDto.AfecCredAnioAnt;
                                objEnt.Pcp_AfecIdpcVol = objDto.AfecIdpcVol;
                                objEnt.Pcp_AfecSinCred = objDto.AfecSinCred;
                                objEnt.Pcp_RtaEx = objDto.RtaEx;
                                objEnt.Pcp_IngNoRta = objDto.IngNoRta;
                                objEnt.Pcp_IngRtaPerc = objDto.IngRtaPerc;
                                objEnt.Pcp_IngRtaAtribRap = objDto.IngRtaAtribRap;
                                objEnt.Pcp_IngRtaAtribIsfut = objDto.IngRtaAtribIsfut;
                                objEnt.Pcp_SacNsrSinDev = objDto.SacNsrSinDev;
                                objEnt.Pcp_SacNsrConDev = objDto.SacNsrConDev;
                                objEnt.Pcp_SacSrSinDev = objDto.SacSrSinDev;
                                objEnt.Pcp_SacSrConDev = objDto.SacSrConDev;
                                objEnt.Pcp_SacCredIpe = objDto.SacCredIpe;
                                objEnt.Pcp_SacAnioAntConDev = objDto.SacAnioAntConDev;
                                objEnt.Pcp_SacAnioAntSinDev = objDto.SacAnioAntSinDev;
                                objEnt.Pcp_SacAnioAntCredIpe = objDto.SacAnioAntCredIpe;
                                objEnt.Pcp_SacCredImpTasaAdic = objDto.SacCredImpTasaAdic;
                                objEnt.Pcp_DevCapital = objDto.DevCapital;
                                objEnt.Pcp_ExeDisDespro = objDto.ExeDisDespro;
                                objEnt.Pcp_Ren1983AfecISFUT = objDto.Ren1983AfecISFUT;
                                objEnt.Pcp_RenExeIGC = objDto.RenExeIGC;
                                objEnt.Pcp_AcumNoSujetoSDDev = objDto.NoSujetoSDDev;
                                objEnt.Pcp_AcumNoSujetoCDDev = objDto.NoSujetoCDDev;
                                objEnt.Pcp_CredRX2017SujetoSDDev = objDto.CredRX2017SujetoSDDev;
                                objEnt.Pcp_CredRX2017SujetoCDDev = objDto.CredRX2017SujetoCDDev;
                                objEnt.Pcp_CredRX2016SDDev = objDto.CredRX2016SDDev;
                                objEnt.Pcp_CredRX2016CDDev = objDto.CredRX2016CDDev;
                                objEnt.Pcp_TasaCredTex = objDto.TasaEfecCredTex;
                                // Each update is saved as it is made, but all of them stay inside
                                // the one transaction, so a later failure in the list undoes
                                // earlier ones too.
                                unitOfWork.Save();
                            }
                            else
                            {
                                // The owner of a new row is the DTO's IdContrib.
                                var objEnt = new ShrT_Percepciones();

                                objEnt.Cnt_Id = objDto.IdContrib;
                                objEnt.Pcp_Fecha = objDto.Fecha;
                                objEnt.Pcp_NumCertificado = objDto.NumCertificado;
                                objEnt.Pcp_RutEmpresa = objDto.RutEmpresa;
                                objEnt.Pcp_DvEmpresa = objDto.DvEmpresa;
                                objEnt.Pcp_RegimenEmpresa = objDto.TipoRegimenEmpresa;
                                objEnt.Pcp_Contabilizacion = objDto.TipoContabilizacion;
                                objEnt.Pcp_TasaCredTef = objDto.TasaEfecCredTef;
                                objEnt.Pcp_AfecCredAnio = objDto.AfecCredAnio;
                                objEnt.Pcp_AfecCredAnioAnt = objDto.AfecCredAnioAnt;
                                objEnt.Pcp_AfecIdpcVol = objDto.AfecIdpcVol;
                                objEnt.Pcp_AfecSinCred = objDto.AfecSinCred;
                                objEnt.Pcp_RtaEx = objDto.RtaEx;
                                objEnt.Pcp_IngNoRta = objDto.IngNoRta;
                                objEnt.Pcp_IngRtaPerc = objDto.IngRtaPerc;
                                objEnt.Pcp_IngRtaAtribRap = objDto.IngRtaAtribRap;
                                objEnt.Pcp_IngRtaAtribIsfut = objDto.IngRtaAtribIsfut;
                                objEnt.Pcp_SacNsrSinDev = objDto.SacNsrSinDev;
                                objEnt.Pcp_SacNsrConDev = objDto.SacNsrConDev;
                                objEnt.Pcp_SacSrSinDev = objDto.SacSrSinDev;
                                objEnt.Pcp_SacSrConDev = objDto.SacSrConDev;
                                objEnt.Pcp_SacCredIpe = objDto.SacCredIpe;
                                objEnt.Pcp_SacAnioAntConDev = objDto.SacAnioAntConDev;
                                objEnt.Pcp_SacAnioAntSinDev = objDto.SacAnioAntSinDev;
                                objEnt.Pcp_SacAnioAntCredIpe = objDto.SacAnioAntCredIpe;
                                objEnt.Pcp_SacCredImpTasaAdic = objDto.SacCredImpTasaAdic;
                                objEnt.Pcp_DevCapital = objDto.DevCapital;
                                objEnt.Pcp_ExeDisDespro = objDto.ExeDisDespro;
                                objEnt.Pcp_Ren1983AfecISFUT = objDto.Ren1983AfecISFUT;
                                objEnt.Pcp_RenExeIGC = objDto.RenExeIGC;
                                objEnt.Pcp_AcumNoSujetoSDDev = objDto.NoSujetoSDDev;
                                objEnt.Pcp_AcumNoSujetoCDDev = objDto.NoSujetoCDDev;
                                objEnt.Pcp_CredRX2017SujetoSDDev = objDto.CredRX2017SujetoSDDev;
                                objEnt.Pcp_CredRX2017SujetoCDDev = objDto.CredRX2017SujetoCDDev;
                                objEnt.Pcp_CredRX2016SDDev = objDto.CredRX2016SDDev;
                                objEnt.Pcp_CredRX2016CDDev = objDto.CredRX2016CDDev;
                                objEnt.Pcp_TasaCredTex = objDto.TasaEfecCredTex;
                                unitOfWork.ShrT_Percepciones.Add(objEnt);

                                // Pcp_Id is read only after Save has inserted the row, so the DTO
                                // receives the id that the insert produced.
                                unitOfWork.Save();

                                objDto.Id = objEnt.Pcp_Id;
                            }

                        // Commit covers every insert and update in the list together. An exception
                        // on any DTO leaves none of them stored.
                        transaccion.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                if (transaccion != null)
                    transaccion.RollbackSiPendiente();
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

            // Runs after the using blocks have committed and disposed the first transaction, so
            // the totals are recomputed in a separate transaction. If that step fails, the saved
            // certificates stay committed and the caller gets the SelnoRixException thrown by
            // TraspasoPercepciones.
            TraspasoPercepciones();

            // Returns the same list instance that was passed in, now carrying the generated ids of
            // the inserted rows.
            return listPerc;
        }

        /// <summary>
        /// Recomputes two totals over the current contributor's certificates and, for regimes "14
        /// A" and "14 G", stores them in the nodes named PartPerAfecContaCompleta and
        /// PartContabSimplificada. The first total adds four Afec columns over certificates with
        /// regime code 1 or 2 and accounting code 2. The second adds eight income columns over
        /// regime codes 1 to 5 with accounting code 2. Example: two qualifying certificates with
        /// AfecCredAnio 100 and 50, AfecCredAnioAnt 20 and 0, AfecSinCred 30 and 0 and AfecIdpcVol
        /// 0 give a first total of 200.
        /// </summary>
        public static void TraspasoPercepciones()
        {
            // Both the contributor id and, further down, the regime come from VarGlobal, so this
            // method acts on the contributor current there.
            var idContrib = VarGlobal.IdContribuyente;
            var transaccion = (System.Data.Entity.DbContextTransaction)null;
            try
            {
                var global = new List<PercepcionDto>();

                using (var unitOfWork = new UnitOfWork())
                {
                    using (transaccion = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        var contrib = unitOfWork.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == idContrib).SingleOrDefault();

                        // Both totals start as null and stay null when the contributor has no
                        // certificates, so the writes below clear the nodes instead of leaving
                        // earlier amounts in place.
                        long? ctb_parc_atrib = null;
                        long? ctb_final_atrib = null;

                        var models = unitOfWork.ShrT_Percepciones.GetAll().Where(p => p.Cnt_Id == idContrib);

                        if (models.Any())
                        {
                            // Grouping by Cnt_Id after filtering to one contributor gives at most
                            // one group. SingleOrDefault therefore returns null when no
                            // certificate qualifies, and the single total otherwise. The sums are
                            // nullable, so if any one of them is null, the lifted addition makes
                            // MtoTotal null.
                            var ctbPartCompRegB = models.Where(p => (p.Pcp_RegimenEmpresa == 1 || p.Pcp_RegimenEmpresa == 2) && p.Pcp_Contabilizacion == 2)
                                .GroupBy(s => s.Cnt_Id)
                                .Select(group => new
                                {
                                    Id_contrib = group.Key,
                                    MtoTotal = group.Sum(p => p.Pcp_AfecCredAnio) + group.Sum(p => p.Pcp_AfecCredAnioAnt) + group.Sum(p => p.Pcp_AfecIdpcVol) + group.Sum(p => p.Pcp_AfecSinCred)
                                }).SingleOrDefault();

                            ctb_parc_atrib = ctbPartCompRegB != null ? ctbPartCompRegB.MtoTotal : null;

                            // Covers more regime codes than the first total, so a certificate with
                            // regime code 1 or 2 and accounting code 2 counts toward both totals,
                            // each time through different columns.
                            var ctbPartCompRegACreditoHorPosInc = models.Where(p => (p.Pcp_RegimenEmpresa == 3 || p.Pcp_RegimenEmpresa == 4
                                || p.Pcp_RegimenEmpresa == 5 || p.Pcp_RegimenEmpresa == 1 || p.Pcp_RegimenEmpresa == 2) && p.Pcp_Contabilizacion == 2)
                                .GroupBy(s => s.Cnt_Id)
                                .Select(group => new
                                {
                                    Id_contrib = group.Key,
                                    MtoTotal = group.Sum(p => p.Pcp_IngRtaAtribRap) + group.Sum(p => p.Pcp_IngRtaPerc) + group.Sum(p => p.Pcp_ExeDisDespro)
                                    + group.Sum(p => p.Pcp_IngRtaAtribIsfut) + group.Sum(p => p.Pcp_Ren1983AfecISFUT) + group.Sum(p => p.Pcp_RenExeIGC)
                                    + group.Sum(p => p.Pcp_RtaEx) + group.Sum(p => p.Pcp_IngNoRta)
                                }).SingleOrDefault();

                            ctb_final_atrib = ctbPartCompRegACreditoHorPosInc != null ? ctbPartCompRegACreditoHorPosInc.MtoTotal : null;
                        }

                        //Validar Rentas Regimen A58838
                        if (Extensiones.In(VarGlobal.TipoRegimenContribuyente, "14 A", "14 G"))
                        {
                            // Each node is found by contributor and by the id that
                            // Constantes.GetNodo returns for its name, and exactly one such row is
                            // expected for the contributor.
                            var nodoCompletaAset = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == idContrib && p.Est_Id == Constantes.GetNodo("PartPerAfecContaCompleta")).SingleOrDefault();
                            // Assigning a null total clears the node's accumulated amount.
                            nodoCompletaAset.Eco_MonTotAcum = ctb_parc_atrib;
                            unitOfWork.Save();

                            var nodoSimpliAset = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == idContrib && p.Est_Id == Constantes.GetNodo("PartContabSimplificada")).SingleOrDefault();
                            nodoSimpliAset.Eco_MonTotAcum = ctb_final_atrib;
                            unitOfWork.Save();
                        }

                        // For any other regime the totals are computed but nothing is written, so
                        // this commit only ends the transaction.
                        transaccion.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                if (transaccion != null)
                    transaccion.RollbackSiPendiente();
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Deletes one certificate and, in the same transaction, recomputes the two totals over the
        /// contributor's remaining certificates. The deletion and the new totals therefore commit
        /// or roll back together. Unlike TraspasoPercepciones, this method takes the regime from
        /// the stored contributor row for idContrib and passes it to Constantes.GetNodo.
        /// </summary>
        public static void EliminarPercepcion(int? idPercep, int idContrib)
        {
            var transaccion = (System.Data.Entity.DbContextTransaction)null;
            // Both totals start as null, so deleting the contributor's last qualifying certificate
            // writes null to the nodes.
            long? ctb_parc_atrib = null;
            long? ctb_final_atrib = null;
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    using (transaccion = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        // idPercep is compared directly with Pcp_Id, so a null idPercep matches no
                        // certificate.
                        var models = unitOfWork.ShrT_Percepciones.GetAll().Where(p => p.Pcp_Id == idPercep).SingleOrDefault();

                        unitOfWork.ShrT_Percepciones.Delete(models);
                        // Save runs before the totals are recomputed so the query below no longer
                        // sees the deleted certificate. Example: if two certificates add 200 and
                        // 50 to the first total, deleting the one worth 50 leaves 200 to be
                        // stored.
                        unitOfWork.Save();

                        //Validar Rentas Regimen A58838
                        var contrib = unitOfWork.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == idContrib).SingleOrDefault();

                        // The stored regime decides both whether the nodes are updated and which
                        // node ids GetNodo returns.
                        var regimen = contrib.Cnt_Regimen;

                        var percep = unitOfWork.ShrT_Percepciones.GetAll().Where(p => p.Cnt_Id == idContrib);

                        if (percep.Any())
                        {
                            // Uses the same columns and grouping as the first total in
                            // TraspasoPercepciones, here computed over what is left after the
                            // delete.
                            var ctbPartCompRegB = percep.Where(p => (p.Pcp_RegimenEmpresa == 1 || p.Pcp_RegimenEmpresa == 2) && p.Pcp_Contabilizacion == 2)
                                .GroupBy(s => s.Cnt_Id)
                                .Select(group => new
                                {
                                    Id_contrib = group.Key,
                                    MtoTotal = group.Sum(p => p.Pcp_AfecCredAnio) + group.Sum(p => p.Pcp_AfecCredAnioAnt) + group.Sum(p => p.Pcp_AfecIdpcVol)
                                    + group.Sum(p => p.Pcp_AfecSinCred)
                                }).SingleOrDefault();

                            ctb_parc_atrib = ctbPartCompRegB != null ? ctbPartCompRegB.MtoTotal : null;

                            // This filter lists regimes 3, 4, 5, 1 and 2, the same as the one in
                            // TraspasoPercepciones, so the two methods store the same totals for
                            // the same certificates.
                            var ctbPartCompRegACreditoHorPosInc = percep.Where(p => (p.Pcp_RegimenEmpresa == 3 || p.Pcp_RegimenEmpresa == 4
                                || p.Pcp_RegimenEmpresa == 5 || p.Pcp_RegimenEmpresa == 1 || p.Pcp_RegimenEmpresa == 2) && p.Pcp_Contabilizacion == 2)
                                .GroupBy(s => s.Cnt_Id)
                                .Select(group => new
                                {
                                    Id_contrib = group.Key,
                                    MtoTotal = group.Sum(p => p.Pcp_IngRtaAtribRap) + group.Sum(p => p.Pcp_IngRtaPerc) + group.Sum(p => p.Pcp_ExeDisDespro)
                                    + group.Sum(p => p.Pcp_IngRtaAtribIsfut) + group.Sum(p => p.Pcp_Ren1983AfecISFUT) + group.Sum(p => p.Pcp_RenExeIGC)
                                    + group.Sum(p => p.Pcp_RtaEx) + group.Sum(p => p.Pcp_IngNoRta)
                                }).SingleOrDefault();

                            ctb_final_atrib = ctbPartCompRegACreditoHorPosInc != null ? ctbPartCompRegACreditoHorPosInc.MtoTotal : null;
                        }

                        if (Extensiones.In(regimen, "14 A", "14 G"))
                        {
                            // GetNodo receives the contributor's own regime here, so the node ids
                            // follow that regime rather than the one in VarGlobal.
                            var nodoCompletaAset = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == idContrib && p.Est_Id == Constantes.GetNodo(regimen, "PartPerAfecContaCompleta")).SingleOrDefault();
                            nodoCompletaAset.Eco_MonTotAcum = ctb_parc_atrib;
                            unitOfWork.Save();

                            var nodoSimpliAset = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == idContrib && p.Est_Id == Constantes.GetNodo(regimen, "PartContabSimplificada")).SingleOrDefault();
                            nodoSimpliAset.Eco_MonTotAcum = ctb_final_atrib;
                            unitOfWork.Save();
                        }

                        // A single commit covers the delete and both node updates, so an exception
                        // at any of these steps rolls all of them back.
                        transaccion.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                if (transaccion != null)
                    transaccion.RollbackSiPendiente();
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
