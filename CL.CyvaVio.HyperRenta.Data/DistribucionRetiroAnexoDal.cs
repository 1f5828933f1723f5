/*
 * Builds one list of DistribucionRetiroAnexoDto rows from two sources: withdrawal records from
 * ShrT_DistribucionRetiro and excess balance records from ShrT_SaldoExcesoRetiro, keeping a
 * balance only when a chosen set of its amounts sums above zero. Both kinds share one running
 * Orden counter, so withdrawals are numbered first and balances after them. The combined rows are
 * then inner-joined in memory with the full person list to add Rut, check digit and name. The
 * joined list is finally sorted by SacId with date order kept inside each SacId. Any exception
 * passes through the "DAL" policy and is rethrown wrapped.
 */
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class DistribucionRetiroAnexoDal
    {
        #region ANEXO 3 : Distribución de Retiros y de Exceso de Retiros.
        /// <summary>
        /// IdSocio -1 selects every partner. Any other value is compared with
        /// ShrT_SocioAccionista.Per_Id for withdrawals, while balances are filtered by Rut instead,
        /// so a caller asking for one partner must pass a person id and a Rut that belong together.
        /// IdContribuyente filters only the balances, and AnnioTributario only sets the date given
        /// to balance rows.
        /// </summary>
        public static List<DistribucionRetiroAnexoDto> ObtenerDistribucionRetiroAnexoActualizado(int IdSocio, int Rut, int IdContribuyente, int AnnioTributario)
        {
            try
            {
                // Holds the rows after the person join; it is what gets sorted and returned.
                List<DistribucionRetiroAnexoDto> lstDistribucionRetiroAnexoFinal = new List<DistribucionRetiroAnexoDto>();
                // Collects both withdrawal and balance rows before any person data is attached.
                List<DistribucionRetiroAnexoDto> lstDistribucionRetiroAnexoOrg = new List<DistribucionRetiroAnexoDto>();
                // Shared by both loops and never reset, so balance rows continue the numbering.
                // For example, three withdrawals get Orden 1 to 3 and the first kept balance gets
                // 4.
                short i = 0;
                // Loaded once with an empty filter and used only by the final join. Rows whose
                // IdPersona is not among these persons are dropped from the result.
                var lstPersonaDto = PersonaDal.ObtenerPersona(new FiltroDto { }, false);
                // This scope covers both reads and the join, so the withdrawal query is enumerated
                // while uw is still open.
                using (var uw = new UnitOfWork())
                {
                    IEnumerable<ShrT_DistribucionRetiro> lstDistribucionRetiro = null;
                    // Both branches end in OrderBy(Dtr_Fecha), so date is the leading order in
                    // which rows receive their Orden numbers.
                    if (IdSocio == -1)
                        lstDistribucionRetiro = uw.ShrT_DistribucionRetiro.GetAll().OrderBy(x=>x.ShrT_SocioAccionista.Per_Id).OrderBy(x => x.Dtr_Fecha);
                    else
                        lstDistribucionRetiro = uw.ShrT_DistribucionRetiro.GetAll().Where(p => p.ShrT_SocioAccionista.Per_Id == IdSocio).OrderBy(x => x.Dtr_Fecha);

                    // With no withdrawals nothing is added and i stays 0, so balance rows start at
                    // Orden 1.
                    if (lstDistribucionRetiro.Any())
                    {
                        foreach (var objEnt in lstDistribucionRetiro)
                        {
                            // Incremented before the row is built, so numbering starts at 1 rather
                            // than 0.
                            i++;
                            // GlsConcepto is "Prestamos" for concept 2, the guarantee text for
                            // concept 3, and null for any other concept. The four nullable amounts
                            // fall back to 0. GlsTipoTabla "Retiro" marks the row's origin. Both
                            // rate variables are fetched again on every iteration.
                            lstDistribucionRetiroAnexoOrg.Add(new DistribucionRetiroAnexoDto()
                            {
                                Apertura1 = 1,
                                Orden = i,
                                DtrId = objEnt.Dtr_Id,
                                SacId = objEnt.Sac_Id,
                                DtrFecha = objEnt.Dtr_Fecha,
                                DtrConcepto = objEnt.Dtr_Concepto,
                                GlsConcepto = (objEnt.Dtr_Concepto == 2 ? "Prestamos" : null) ?? (objEnt.Dtr_Concepto == 3 ? "Ejecución Bs. En Gtia." : null),
                                DtrMontoHistorico = objEnt.Dtr_MontoHistorico,
                                DtrMontoActualizado = objEnt.Dtr_MontoActualizado,
                                DtrImputarIsfut = objEnt.Dtr_ImputarIsfut,
                                DtrTotal = objEnt.Dtr_Total,
                                DtrConCredito01 = objEnt.Dtr_ConCredito01,
                                DtrConCredito31 = objEnt.Dtr_ConCredito31,
                                DtrConCreditoIDPCVoluntario = objEnt.Dtr_ConCreditoIDPCVoluntario,
                                DtrSinCredito = objEnt.Dtr_SinCredito,
                                DtrRentasExentas = objEnt.Dtr_RentasExentas ?? 0,
                                DtrINR = objEnt.Dtr_INR ?? 0,
                                DtrOtrasRentas = objEnt.Dtr_OtrasRentas ?? 0,
                                DtrRentasRAP = objEnt.Dtr_RentasRAP,
                                DtrRentasIsFut = objEnt.Dtr_RentasIsFut ?? 0,
                                DtrAcum01SinDev = objEnt.Dtr_Acum01SinDev,
                                DtrAcum01ConDev = objEnt.Dtr_Acum01ConDev,
                                DtrAcum01CreditoIPE = objEnt.Dtr_Acum01CreditoIPE,
                                DtrAcum31ConDev = objEnt.Dtr_Acum31ConDev,
                                DtrAcum31SinDev = objEnt.Dtr_Acum31SinDev,
                                DtrAcum31CreditoIPE = objEnt.Dtr_Acum31CreditoIPE,
                                DtrCreditoImpTasaEx21Lir = objEnt.Dtr_CreditoImpTasaEx21Lir,
                                DtrDevCapitalArt17 = objEnt.Dtr_DevCapitalArt17,
                                IdPersona = objEnt.ShrT_SocioAccionista.Per_Id,
                                DtrConCredito01Ddan = objEnt.Dtr_ConCredito01Ddan,
                                DtrConCredito31Ddan = objEnt.Dtr_ConCredito31Ddan,
                                DtrConCreditoIDPCVoluntarioDdan = objEnt.Dtr_ConCreditoIDPCVoluntarioDdan,
                                DtrSinCreditoDdan = objEnt.Dtr_SinCreditoDdan,
                                DtrAcum01SinDevDdan = objEnt.Dtr_Acum01SinDevDdan,
                                DtrAcum01ConDevDdan = objEnt.Dtr_Acum01ConDevDdan,
                                DtrAcum31ConDevDdan = objEnt.Dtr_Acum31ConDevDdan,
                                DtrAcum31SinDevDdan = objEnt.Dtr_Acum31SinDevDdan,
                                DtrAcum31CreditoIPEDdan = objEnt.Dtr_Acum31CreditoIPEDdan,
                                DtrCreditoImpTasaEx21LirDdan = objEnt.Dtr_CreditoImpTasaEx21LirDdan,
                                DtrConCredito01NoImp = objEnt.Dtr_ConCredito01NoImp,
                                DtrConCredito31NoImp = objEnt.Dtr_ConCredito31NoImp,
                                DtrConCreditoIDPCVoluntarioNoImp = objEnt.Dtr_ConCreditoIDPCVoluntarioNoImp,
                                DtrSinCreditoNoImp = objEnt.Dtr_SinCreditoNoImp,
                                DtrAcum01SinDevNoImp = objEnt.Dtr_Acum01SinDevNoImp,
                                DtrAcum01ConDevNoImp = objEnt.Dtr_Acum01ConDevNoImp,
                                DtrAcum31ConDevNoImp = objEnt.Dtr_Acum31ConDevNoImp,
                                DtrAcum31SinDevNoImp = objEnt.Dtr_Acum31SinDevNoImp,
                                DtrAcum31CreditoIPENoImp = objEnt.Dtr_Acum31CreditoIPENoImp,
                                DtrCreditoImpTasaEx21LirNoImp = objEnt.Dtr_CreditoImpTasaEx21LirNoImp,
                                DtrImputacionesRap = objEnt.Dtr_ImputacionesRap,
                                GlsTipoTabla = "Retiro",
                                TasaTefInicial = ((VariableContextoDal.ObtenerVariableContexto(4, false)).ValorDecimal),
                                TasaTefFinal= ((VariableContextoDal.ObtenerVariableContexto(5, false)).ValorDecimal),
                            });
                        }
                    }


                    // The contributor filter always applies; the Rut condition is added only when
                    // a single partner was requested.
                    IEnumerable<ShrT_SaldoExcesoRetiro> lstSaldoExcesoRetiro = null;
                    if (IdSocio == -1)
                        lstSaldoExcesoRetiro = uw.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == IdContribuyente);
                    else
                        lstSaldoExcesoRetiro = uw.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == IdContribuyente && p.Exc_Rut == Rut);

                    // With no balances, the list holds only withdrawals and i keeps its last
                    // value.
                    if (lstSaldoExcesoRetiro.Any())
                    {
                        // Balance rows have no date of their own. They all get 31 December of the
                        // tax year minus two, so for AnnioTributario Y the date is 31 December of
                        // Y − 2.
                        var intAnoAnt = AnnioTributario - 2;
                        var datFechaDistribucionRAI = new DateTime(intAnoAnt, 12, 31);
                        // Recomputed for each balance; it only decides whether the row is kept and
                        // is not stored on the DTO.
                        Int64 int64TotSaldoAcuNoTribyNoGrav;

                        foreach (var objEnt in lstSaldoExcesoRetiro)
                        {
                            // Null parts count as 0. Only exempt, INR, other, RAP and IsFut
                            // income, the four Ddan credit columns and ImputacionesRap are added.
                            // Exc_Total, Exc_ConCredito01, Exc_SinCredito and the accumulated
                            // columns do not affect the test. For example, RentasExentas 100 with
                            // INR −100 sums to 0 and the balance is skipped.
                            int64TotSaldoAcuNoTribyNoGrav = Convert.ToInt64(objEnt.Exc_RentasExentas.GetValueOrDefault()) + Convert.ToInt64(objEnt.Exc_INR.GetValueOrDefault()) + Convert.ToInt64(objEnt.Exc_OtrasRentas.GetValueOrDefault()) + Convert.ToInt64(objEnt.Exc_RentasRAP.GetValueOrDefault()) + Convert.ToInt64(objEnt.Exc_RentasIsFut.GetValueOrDefault())
                              + Convert.ToInt64(objEnt.Exc_ConCredito01Ddan.GetValueOrDefault()) + Convert.ToInt64(objEnt.Exc_ConCredito31Ddan.GetValueOrDefault())
                              + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioDdan.GetValueOrDefault()) + Convert.ToInt64(objEnt.Exc_SinCreditoDdan.GetValueOrDefault()) + Convert.ToInt64(objEnt.Exc_ImputacionesRap.GetValueOrDefault());
                            // Zero or negative totals drop the balance entirely. The shared
                            // counter advances only for rows that are kept, so Orden has no gaps.
                            if (int64TotSaldoAcuNoTribyNoGrav > 0)
                            {
                                i++;
                                // SacId, DtrConcepto, GlsConcepto, the historic and updated
                                // amounts, DtrImputarIsfut and GlsTipoTabla are not set here and
                                // keep their defaults. DtrId carries Exc_Id from another table, so
                                // GlsTipoTabla, not DtrId, tells the two kinds of row apart.
                                DistribucionRetiroAnexoDto objEntDto = new DistribucionRetiroAnexoDto
                                {
                                    Apertura1 = 1,
                                    Orden = i,
                                    DtrId = objEnt.Exc_Id,
                                    DtrFecha = datFechaDistribucionRAI,
                                    DtrTotal = objEnt.Exc_Total,
                                    DtrConCredito01 = objEnt.Exc_ConCredito01,
                                    DtrConCredito31 = objEnt.Exc_ConCredito31,
                                    DtrConCreditoIDPCVoluntario = objEnt.Exc_ConCreditoIDPCVoluntario,
                                    DtrSinCredito = objEnt.Exc_SinCredito,
                                    DtrRentasExentas = objEnt.Exc_RentasExentas ?? 0,
                                    DtrINR = objEnt.Exc_INR ?? 0,
                                    DtrOtrasRentas = objEnt.Exc_OtrasRentas ?? 0,
                                    DtrRentasRAP = objEnt.Exc_RentasRAP,
                                    DtrRentasIsFut = objEnt.Exc_RentasIsFut ?? 0,
                                    DtrAcum01SinDev = objEnt.Exc_AcumNoRestSinDev01,
                                    DtrAcum01ConDev = objEnt.Exc_AcumNoRestConDev01,
                                    DtrAcum01CreditoIPE = objEnt.Exc_Acum01CreditoIPE,
                                    DtrAcum31ConDev = objEnt.Exc_Acum31ConDev,
                                    DtrAcum31SinDev = objEnt.Exc_Acum31SinDev,
                                    DtrAcum31CreditoIPE = objEnt.Exc_Acum31CreditoIPE,
                                    DtrCreditoImpTasaEx21Lir = objEnt.Exc_CreditoImpTasaEx21Lir,
                                    DtrDevCapitalArt17 = objEnt.Exc_DevCapitalArt17,
                                };

                                // A separate unit of work is opened for each kept balance, in
                                // addition to uw, just to resolve the person from the Rut.
                                using (var uwCc = new UoWBdRabCc())
                                {
                                    // SingleOrDefault throws if more than one person shares the
                                    // Rut. That exception reaches the catch below and the whole
                                    // call fails.
                                    var objPersonaND = uwCc.ShrT_Persona.GetAll().Where(p => p.Per_Rut == objEnt.Exc_Rut).SingleOrDefault();
                                    // If no person has the Rut, IdPersona keeps its default value.
                                    // The row then survives the join only if some person in
                                    // lstPersonaDto has that same Id.
                                    if (objPersonaND != null)
                                    {
                                        objEntDto.IdPersona = objPersonaND.Per_Id;
                                    }
                                }

                                // The Ddan amounts are copied as stored. Only the NoImp amounts
                                // below are forced to zero for balance rows.
                                objEntDto.DtrConCredito01Ddan = objEnt.Exc_ConCredito01Ddan;
                                objEntDto.DtrConCredito31Ddan = objEnt.Exc_ConCredito31Ddan;
                                objEntDto.DtrConCreditoIDPCVoluntarioDdan = objEnt.Exc_ConCreditoIDPCVoluntarioDdan;
                                objEntDto.DtrSinCreditoDdan = objEnt.Exc_SinCreditoDdan;
                                objEntDto.DtrAcum01SinDevDdan = objEnt.Exc_Acum01SinDevDdan;
                                objEntDto.DtrAcum01ConDevDdan = objEnt.Exc_Acum01ConDevDdan;
                                objEntDto.DtrAcum31ConDevDdan = objEnt.Exc_Acum31ConDevDdan;
                                objEntDto.DtrAcum31SinDevDdan = objEnt.Exc_Acum31SinDevDdan;
                                objEntDto.DtrAcum31CreditoIPEDdan = objEnt.Exc_Acum31CreditoIPEDdan;
                                objEntDto.DtrCreditoImpTasaEx21LirDdan = objEnt.Exc_CreditoImpTasaEx21LirDdan;

                                // Balance rows always report zero in every NoImp column, whereas
                                // withdrawal rows copy theirs from the record.
                                objEntDto.DtrConCredito01NoImp = 0;
                                objEntDto.DtrConCredito31NoImp = 0;
                                objEntDto.DtrConCreditoIDPCVoluntarioNoImp = 0;
                                objEntDto.DtrSinCreditoNoImp = 0;
                                objEntDto.DtrAcum01SinDevNoImp = 0;
                                objEntDto.DtrAcum01ConDevNoImp = 0;
                                objEntDto.DtrAcum31ConDevNoImp = 0;
                                objEntDto.DtrAcum31SinDevNoImp = 0;
                                objEntDto.DtrAcum31CreditoIPENoImp = 0;
                                objEntDto.DtrCreditoImpTasaEx21LirNoImp = 0;
                                // ImputacionesRap is copied even though it also counted toward the
                                // positive-total test above.
                                objEntDto.DtrImputacionesRap = objEnt.Exc_ImputacionesRap;
                                // Same two context variables as the withdrawal rows, again fetched
                                // once per kept row.
                                objEntDto.TasaTefInicial = ((VariableContextoDal.ObtenerVariableContexto(4, false)).ValorDecimal);
                                objEntDto.TasaTefFinal= ((VariableContextoDal.ObtenerVariableContexto(5, false)).ValorDecimal);
                                
                                // Added after all withdrawals, so before the final sort balances
                                // sit at the end of the list.
                                lstDistribucionRetiroAnexoOrg.Add(objEntDto);

                            }
                        }
                    }
                    // This is an in-memory inner join against lstPersonaDto. A row with no
                    // matching person disappears, and a person Id listed twice would duplicate the
                    // row. Rut, DvRut and Nombre come from the person; every other field is copied
                    // from the combined row.
                    lstDistribucionRetiroAnexoFinal = (from com in lstDistribucionRetiroAnexoOrg
                                                       join per in lstPersonaDto on com.IdPersona equals per.Id
                                                       select new DistribucionRetiroAnexoDto
                                                       {
                                                           // Apertura1 is fixed at 1 for every output row,
                                                           // whichever source the row came from.
                                                           Apertura1 = 1,
                                                           Orden = com.Orden,
                                                           DtrId = com.DtrId,
                                                           DtrFecha = com.DtrFecha,
                                                           IdPersona = com.IdPersona,
                                                           SacId = com.SacId,
                                                           Secuencia = com.Secuencia,
                                                           Rut = per.Rut,
                                                           DvRut = per.RutDv,
                                                           Nombre = per.NombreBusqueda,
                                                           DtrConcepto = com.DtrConcepto,
                                                           GlsConcepto = com.GlsConcepto,
                                                           DtrMontoHistorico = com.DtrMontoHistorico,
                                                           DtrMontoActualizado = com.DtrMontoActualizado,
                                                           DtrImputarIsfut = com.DtrImputarIsfut,
                                                           DtrTotal = com.DtrTotal,
                                                           DtrConCredito01 = com.DtrConCredito01,
                                                           DtrConCredito31 = com.DtrConCredito31,
                                                           DtrConCreditoIDPCVoluntario = com.DtrConCreditoIDPCVoluntario,
                                                           DtrSinCredito = com.DtrSinCredito,
                                                           DtrRentasExentas = com.DtrRentasExentas ?? 0,
                                                           DtrINR = com.DtrINR ?? 0,
                                                           DtrOtrasRentas = com.DtrOtrasRentas ?? 0,
                                                           DtrRentasRAP = com.DtrRentasRAP,
                                                           DtrRentasIsFut = com.DtrRentasIsFut ?? 0,
                                                           DtrAcum01SinDev = com.DtrAcum01SinDev,
                                                           DtrAcum01ConDev = com.DtrAcum01ConDev,
                                                           DtrAcum01CreditoIPE = com.DtrAcum01CreditoIPE,
                                                           DtrAcum31ConDev = com.DtrAcum31ConDev,
                                                           DtrAcum31SinDev = com.DtrAcum31SinDev,
                                                           DtrAcum31CreditoIPE = com.DtrAcum31CreditoIPE,
                                                           DtrCreditoImpTasaEx21Lir = com.DtrCreditoImpTasaEx21Lir,
                                                           DtrDevCapitalArt17 = com.DtrDevCapitalArt17,
                                                           DtrConCredito01Ddan = com.DtrConCredito01Ddan,
                                                           DtrConCredito31Ddan = com.DtrConCredito31Ddan,
                                                           DtrConCreditoIDPCVoluntarioDdan = com.DtrConCreditoIDPCVoluntarioDdan,
                                                           DtrSinCreditoDdan = com.DtrSinCreditoDdan,
                                                           DtrAcum01SinDevDdan = com.DtrAcum01SinDevDdan,
                                                           DtrAcum01ConDevDdan = com.DtrAcum01ConDevDdan,
                                                           DtrAcum31ConDevDdan = com.DtrAcum31ConDevDdan,
                                                           DtrAcum31SinDevDdan = com.DtrAcum31SinDevDdan,
                                                           DtrAcum31CreditoIPEDdan = com.DtrAcum31CreditoIPEDdan,
                                                           DtrCreditoImpTasaEx21LirDdan = com.DtrCreditoImpTasaEx21LirDdan,
                                                           DtrConCredito01NoImp = com.DtrConCredito01NoImp,
                                                           DtrConCredito31NoImp = com.DtrConCredito31NoImp,
                                                           DtrConCreditoIDPCVoluntarioNoImp = com.DtrConCreditoIDPCVoluntarioNoImp,
                                                           DtrSinCreditoNoImp = com.DtrSinCreditoNoImp,
                                                           DtrAcum01SinDevNoImp = com.DtrAcum01SinDevNoImp,
                                                           DtrAcum01ConDevNoImp = com.DtrAcum01ConDevNoImp,
                                                           DtrAcum31ConDevNoImp = com.DtrAcum31ConDevNoImp,
                                                           DtrAcum31SinDevNoImp = com.DtrAcum31SinDevNoImp,
                                                           DtrAcum31CreditoIPENoImp = com.DtrAcum31CreditoIPENoImp,
                                                           DtrCreditoImpTasaEx21LirNoImp = com.DtrCreditoImpTasaEx21LirNoImp,
                                                           DtrImputacionesRap = com.DtrImputacionesRap,
                                                           GlsTipoTabla = com.GlsTipoTabla,
                                                           TasaTefInicial = com.TasaTefInicial,
                                                           TasaTefFinal=com.TasaTefFinal

                                                       }).ToList();
                }


                // The two orderby clauses become OrderBy(DtrFecha) followed by OrderBy(SacId).
                // LINQ to Objects sorts stably, so SacId is the main key and date order survives
                // only among equal SacId values. Balance rows share the default SacId and
                // therefore stay grouped together.
                var lstRetorno = (from p in lstDistribucionRetiroAnexoFinal
                                  orderby p.DtrFecha
                                  orderby p.SacId
                                  select p).ToList();
                // Orden is not renumbered after sorting, so its values can fall out of step with
                // the order of the returned list.
                return lstRetorno;

            }
            catch (Exception ex)
            {
                // The exception first goes through the "DAL" handling policy. It is then always
                // rethrown wrapped in SelnoRixException, with the original kept as the inner
                // exception. Callers never receive a partial list.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new HyperRenta.CrossCutting.SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        #endregion

    }
}
