/*
 * Builds the rows of a withdrawal-distribution annex by merging two sources into one list of
 * DistribucionRetiroAnexoDto. The first source is ShrT_DistribucionRetiro rows, taken for every
 * partner or for one, in date order. Each row's amounts are multiplied by the FactorIPC factor for
 * its month in AnnioComercial; some columns are scaled only when the contributor's regime passes
 * the "14 D3" check. The second source is ShrT_SaldoExcesoRetiro rows with a positive summed
 * balance. Each gets a fixed 31 December date and is scaled by a single start factor. Both kinds
 * share one Orden counter, are inner-joined to the person list for RUT and name, sorted, and any
 * failure is rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;


namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class DistribucionRetiroAnexoDal
    {
        /// <summary>
        /// Returns one DTO per distribution row and per kept excess row whose IdPersona matches a
        /// person, sorted by SacId and then by date. IdSocio chooses the mode: -1 means every
        /// partner, and any other value is matched against the partner's Per_Id. Rut is used only
        /// to filter excess balances when IdSocio is not -1, so callers must pass a Rut that agrees
        /// with IdSocio. AnnioTributario only sets the excess-balance date, while AnnioComercial
        /// selects the factor year for both sources.
        /// </summary>
        public static List<DistribucionRetiroAnexoDto> ObtenerDistribucionRetiroAnexoRegBAct(int IdSocio, int Rut, int IdContribuyente, int AnnioTributario, int AnnioComercial)
        {
            // Everything, including the factor, person and context-variable lookups, runs inside
            // this try. Any exception, whether from a missing lookup row, a null regime string or
            // an Int64 overflow, therefore ends in the catch below.
            try
            {
                // The contributor is loaded from VarGlobal.IdContribuyente, not from the
                // IdContribuyente argument. Its TipoRegimen decides every scaled-or-copied branch
                // in the first loop. If TipoRegimen is null, the first ToUpper call throws, which
                // only happens once at least one distribution row exists.
                ContribuyenteDto objContribuyente = ContribuyenteDal.ObtenerContribuyente(VarGlobal.IdContribuyente);
                // listaReporte is replaced by the join result at the end. listaEntRetiros2 gathers
                // the unjoined rows from both loops, in insertion order.
                List<DistribucionRetiroAnexoDto> listaReporte = new List<DistribucionRetiroAnexoDto>();
                List<DistribucionRetiroAnexoDto> listaEntRetiros2 = new List<DistribucionRetiroAnexoDto>();
                // All persons are read with an empty filter, so the join at the end can add RUT,
                // check digit and display name to each row. A row whose IdPersona has no match
                // here is dropped from the result.
                List<PersonaDto> listPersonas = PersonaDal.ObtenerPersona(new FiltroDto());
                // valorFactor is overwritten before every use. The first loop sets it per row, and
                // the excess loop sets it from the start factor.
                decimal valorFactor = 0;
                // Orden comes from this counter, which is shared by both loops, so excess rows
                // continue the numbering after the distribution rows. The type is short, so past
                // 32767 rows an unchecked build wraps to negative values.
                short contador = 0;

                // The first unit of work serves both the distribution query and the excess-balance
                // query. The person lookup for excess rows opens its own UoWBdRabCc context
                // instead.
                using (var uow = new UnitOfWork())
                {
                    // Both sequences are assigned in each branch of their IdSocio test before use.
                    // The null starting value is never enumerated.
                    IEnumerable<ShrT_DistribucionRetiro> listTipoRetiro = null;

                    IEnumerable<ShrT_SaldoExcesoRetiro> listRetirosExceso = null;

                    // The value -1 means every partner. In this branch the repository's GetAll
                    // result is only ordered by Dtr_Fecha, and the method applies no filter of its
                    // own.
                    if (IdSocio == -1)
                    {
                        listTipoRetiro = uow.ShrT_DistribucionRetiro.GetAll().OrderBy(x => x.Dtr_Fecha);
                    }
                    else
                    {
                        // For a given partner, rows are kept when the linked ShrT_SocioAccionista
                        // has Per_Id equal to IdSocio. Rows whose partner link is null would fail
                        // here when the sequence is enumerated.
                        listTipoRetiro = uow.ShrT_DistribucionRetiro.GetAll().Where(p => p.ShrT_SocioAccionista.Per_Id == IdSocio).OrderBy(x => x.Dtr_Fecha);
                    }

                    // Any enumerates the sequence once, and foreach enumerates it again. An empty
                    // result skips the loop, and the method still goes on to the excess balances.
                    if (listTipoRetiro.Any())
                    {
                        foreach (var item in listTipoRetiro)
                        {
                            // The counter goes up before use, so the first distribution row gets
                            // Orden 1.
                            contador++;

                            var objEntRetiro = new DistribucionRetiroAnexoDto();

                            // Only the month comes from the row date; the year passed to the
                            // factor lookup is AnnioComercial. A row dated March of another year
                            // still uses AnnioComercial's March factor.
                            int mes = item.Dtr_Fecha.Month;

                            // SingleOrDefault throws InvalidOperationException when the lookup
                            // returns more than one factor. When it returns none, entFactor is
                            // null and reading Valor on the next line throws
                            // NullReferenceException. Either way the catch wraps the error, so
                            // every month that has rows needs exactly one factor.
                            var entFactor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mes).SingleOrDefault();
                            valorFactor = entFactor.Valor;

                            // Orden records insertion position before the join and the sort. It
                            // can have gaps after unmatched rows are dropped, and it does not
                            // follow the final order.
                            objEntRetiro.Orden = contador;

                            #region Distribución de Retiro

                            // SacId is copied from the row and later becomes the primary sort key.
                            // DtrId holds the distribution row's own id.
                            objEntRetiro.DtrId = item.Dtr_Id;
                            objEntRetiro.SacId = item.Sac_Id;
                            objEntRetiro.DtrFecha = item.Dtr_Fecha;

                            objEntRetiro.DtrConcepto = item.Dtr_Concepto;

                            // Only concept codes 2 and 3 get a gloss. Any other value leaves
                            // GlsConcepto at the DTO default.
                            if (objEntRetiro.DtrConcepto == 2) objEntRetiro.GlsConcepto = "Prestamos";
                            if (objEntRetiro.DtrConcepto == 3) objEntRetiro.GlsConcepto = "Ejecución Bs. En Gtia.";

                            // The historical and updated amounts and the ISFUT imputation flag are
                            // copied as stored, whatever the regime.
                            objEntRetiro.DtrMontoHistorico = item.Dtr_MontoHistorico;
                            objEntRetiro.DtrMontoActualizado = item.Dtr_MontoActualizado;
                            objEntRetiro.DtrImputarIsfut = item.Dtr_ImputarIsfut;

                            // When the upper-cased regime passes In("14 D3"), the five core
                            // columns are multiplied by the month factor. Convert.ToInt64 on the
                            // decimal product rounds to the nearest integer, with ties to even.
                            // For example, a total of 1000 with a factor of 1.0125 gives 1012.5,
                            // which becomes 1012; 2500 with a factor of 1.0009 gives 2502.25,
                            // which becomes 2502. A product beyond the Int64 range throws
                            // OverflowException.
                            if (objContribuyente.TipoRegimen.ToUpper().In("14 D3"))
                            {
                                objEntRetiro.DtrTotal = Convert.ToInt64(item.Dtr_Total * valorFactor);
                                objEntRetiro.DtrConCredito01 = Convert.ToInt64(item.Dtr_ConCredito01 * valorFactor);
                                objEntRetiro.DtrConCredito31 = Convert.ToInt64(item.Dtr_ConCredito31 * valorFactor);
                                objEntRetiro.DtrConCreditoIDPCVoluntario = Convert.ToInt64(item.Dtr_ConCreditoIDPCVoluntario * valorFactor);
                                objEntRetiro.DtrSinCredito = Convert.ToInt64(item.Dtr_SinCredito * valorFactor);
                            }
                            else
                            {
                                // Otherwise, the same five columns keep their stored values with
                                // no factor applied.
                                objEntRetiro.DtrTotal = item.Dtr_Total;
                                objEntRetiro.DtrConCredito01 = item.Dtr_ConCredito01;
                                objEntRetiro.DtrConCredito31 = item.Dtr_ConCredito31;
                                objEntRetiro.DtrConCreditoIDPCVoluntario = item.Dtr_ConCreditoIDPCVoluntario;
                                objEntRetiro.DtrSinCredito = item.Dtr_SinCredito;
                            }

                            // These exempt, INR, other, RAP and ISFUT income columns are scaled in
                            // both regimes. A null source value counts as 0, so the DTO field ends
                            // up as 0 rather than null.
                            objEntRetiro.DtrRentasExentas = Convert.ToInt64((item.Dtr_RentasExentas ?? 0) * valorFactor);
                            objEntRetiro.DtrINR = Convert.ToInt64((item.Dtr_INR ?? 0) * valorFactor);
                            objEntRetiro.DtrOtrasRentas = Convert.ToInt64((item.Dtr_OtrasRentas ?? 0) * valorFactor);
                            objEntRetiro.DtrRentasRAP = Convert.ToInt64((item.Dtr_RentasRAP ?? 0) * valorFactor);
                            objEntRetiro.DtrRentasIsFut = Convert.ToInt64((item.Dtr_RentasIsFut ?? 0) * valorFactor);
                            // Three source columns land in DTO fields with different names:
                            // RentasExcesoDistrD goes to Dtr_ExeDisDespro, RentasG31121983 to
                            // Dtr_Ren1983AfecISFUT, and RentasCapPopu to Dtr_RenExeIGC. The final
                            // projection keeps these names.
                            objEntRetiro.Dtr_ExeDisDespro = Convert.ToInt64((item.Dtr_RentasExcesoDistrD ?? 0) * valorFactor);
                            objEntRetiro.Dtr_Ren1983AfecISFUT = Convert.ToInt64((item.Dtr_RentasG31121983 ?? 0) * valorFactor);
                            objEntRetiro.Dtr_RenExeIGC = Convert.ToInt64((item.Dtr_RentasCapPopu ?? 0) * valorFactor);

                            // The accumulated 01 and 31 columns, the TasaEx21 credit and the
                            // capital return follow the same rule as the core columns. They are
                            // scaled with null counted as 0 under "14 D3", and copied as stored
                            // otherwise.
                            if (objContribuyente.TipoRegimen.ToUpper().In("14 D3"))
                            {
                                objEntRetiro.DtrAcum01SinDev = Convert.ToInt64((item.Dtr_Acum01SinDev ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum01ConDev = Convert.ToInt64((item.Dtr_Acum01ConDev ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum01CreditoIPE = Convert.ToInt64((item.Dtr_Acum01CreditoIPE ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum31ConDev = Convert.ToInt64((item.Dtr_Acum31ConDev ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum31SinDev = Convert.ToInt64((item.Dtr_Acum31SinDev ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum31CreditoIPE = Convert.ToInt64((item.Dtr_Acum31CreditoIPE ?? 0) * valorFactor);

                                objEntRetiro.DtrCreditoImpTasaEx21Lir = Convert.ToInt64((item.Dtr_CreditoImpTasaEx21Lir ?? 0) * valorFactor);
                                objEntRetiro.DtrDevCapitalArt17 = Convert.ToInt64((item.Dtr_DevCapitalArt17 ?? 0) * valorFactor);
                            }
                            else
                            {
                                // When copied as stored, nulls in the source stay null, unlike the
                                // scaled branch, which turns them into 0.
                                objEntRetiro.DtrAcum01SinDev = item.Dtr_Acum01SinDev;
                                objEntRetiro.DtrAcum01ConDev = item.Dtr_Acum01ConDev;
                                objEntRetiro.DtrAcum01CreditoIPE = item.Dtr_Acum01CreditoIPE;
                                objEntRetiro.DtrAcum31ConDev = item.Dtr_Acum31ConDev;
                                objEntRetiro.DtrAcum31SinDev = item.Dtr_Acum31SinDev;
                                objEntRetiro.DtrAcum31CreditoIPE = item.Dtr_Acum31CreditoIPE;

                                objEntRetiro.DtrCreditoImpTasaEx21Lir = item.Dtr_CreditoImpTasaEx21Lir;
                                objEntRetiro.DtrDevCapitalArt17 = item.Dtr_DevCapitalArt17;
                            }
                            #endregion

                            #region Cálculo de Retiros No Renta para Ddan
                            // IdPersona is the join key for the final projection. It comes from
                            // the partner link, so it matches the IdSocio filter when one is
                            // given.
                            objEntRetiro.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                            // These four Ddan columns are scaled in both regimes, with null
                            // counted as 0.
                            objEntRetiro.DtrConCredito01Ddan = Convert.ToInt64((item.Dtr_ConCredito01Ddan ?? 0) * valorFactor);
                            objEntRetiro.DtrConCredito31Ddan = Convert.ToInt64((item.Dtr_ConCredito31Ddan ?? 0) * valorFactor);
                            objEntRetiro.DtrConCreditoIDPCVoluntarioDdan = Convert.ToInt64((item.Dtr_ConCreditoIDPCVoluntarioDdan ?? 0) * valorFactor);
                            objEntRetiro.DtrSinCreditoDdan = Convert.ToInt64((item.Dtr_SinCreditoDdan ?? 0) * valorFactor);
                            #endregion

                            #region Cálculo de Retiros No Renta para Utilidades afectas a impuesto, con derecho a devolución de acuerdo al artículo 6, letra d) numeral 3.2 de la LIR.
                            // In this Ddan group only the two Acum01 columns depend on the regime.
                            // The Acum31 and TasaEx21 Ddan columns below are scaled in both
                            // regimes.
                            if (objContribuyente.TipoRegimen.ToUpper().In("14 D3"))
                            {
                                objEntRetiro.DtrAcum01SinDevDdan = Convert.ToInt64((item.Dtr_Acum01SinDevDdan ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum01ConDevDdan = Convert.ToInt64((item.Dtr_Acum01ConDevDdan ?? 0) * valorFactor);
                            }
                            else
                            {
                                objEntRetiro.DtrAcum01SinDevDdan = item.Dtr_Acum01SinDevDdan;
                                objEntRetiro.DtrAcum01ConDevDdan = item.Dtr_Acum01ConDevDdan;
                            }
                            // These are scaled in both regimes, so they can differ from the Acum01
                            // Ddan pair above, which is left unscaled outside "14 D3".
                            objEntRetiro.DtrAcum31ConDevDdan = Convert.ToInt64((item.Dtr_Acum31ConDevDdan ?? 0) * valorFactor);
                            objEntRetiro.DtrAcum31SinDevDdan = Convert.ToInt64((item.Dtr_Acum31SinDevDdan ?? 0) * valorFactor);
                            objEntRetiro.DtrAcum31CreditoIPEDdan = Convert.ToInt64((item.Dtr_Acum31CreditoIPEDdan ?? 0) * valorFactor);
                            objEntRetiro.DtrCreditoImpTasaEx21LirDdan = Convert.ToInt64((item.Dtr_CreditoImpTasaEx21LirDdan ?? 0) * valorFactor);
                            #endregion

                            #region Retiros No gravados con Impuesto

                            // Under "14 D3" the NoImp columns, including the RAP imputations, are
                            // scaled; the else branch copies the same set as stored.
                            if (objContribuyente.TipoRegimen.ToUpper().In("14 D3"))
                            {
                                objEntRetiro.DtrConCredito01NoImp = Convert.ToInt64((item.Dtr_ConCredito01NoImp ?? 0) * valorFactor);
                                objEntRetiro.DtrSinCreditoNoImp = Convert.ToInt64((item.Dtr_SinCreditoNoImp ?? 0) * valorFactor);
                                objEntRetiro.DtrConCredito31NoImp = Convert.ToInt64((item.Dtr_ConCredito31NoImp ?? 0) * valorFactor);
                                objEntRetiro.DtrConCreditoIDPCVoluntarioNoImp = Convert.ToInt64((item.Dtr_ConCreditoIDPCVoluntarioNoImp ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum01SinDevNoImp = Convert.ToInt64((item.Dtr_Acum01SinDevNoImp ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum01ConDevNoImp = Convert.ToInt64((item.Dtr_Acum01ConDevNoImp ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum31ConDevNoImp = Convert.ToInt64((item.Dtr_Acum31ConDevNoImp ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum31SinDevNoImp = Convert.ToInt64((item.Dtr_Acum31SinDevNoImp ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum31CreditoIPENoImp = Convert.ToInt64((item.Dtr_Acum31CreditoIPENoImp ?? 0) * valorFactor);
                                objEntRetiro.DtrCreditoImpTasaEx21LirNoImp = Convert.ToInt64((item.Dtr_CreditoImpTasaEx21LirNoImp ?? 0) * valorFactor);
                                objEntRetiro.DtrImputacionesRap = Convert.ToInt64((item.Dtr_ImputacionesRap ?? 0) * valorFactor);

                                #region Cálculo de Retiros No Renta para Ddan NO GRABADO CON IMPUESTOS
                                // These five Acum01 Ddan columns get identical scaled assignments
                                // in both branches, so in effect they do not depend on the regime.
                                objEntRetiro.Dtr_Acum01NoRestSinDevDdan = Convert.ToInt64((item.Dtr_Acum01NoRestSinDevDdan ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01NoRestConDevDdan = Convert.ToInt64((item.Dtr_Acum01NoRestConDevDdan ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestSinDevDdan = Convert.ToInt64((item.Dtr_Acum01RestSinDevDdan ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestConDevDdan = Convert.ToInt64((item.Dtr_Acum01RestConDevDdan ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01CreditoIPEDdan = Convert.ToInt64((item.Dtr_Acum01CreditoIPEDdan ?? 0) * valorFactor);
                                #endregion

                                #region Cálculo de Retiros No gravados con Impuesto
                                // The five Acum01 NoImp columns are scaled here. In the else
                                // branch they are copied unscaled.
                                objEntRetiro.Dtr_Acum01NoRestSinDevNoImp = Convert.ToInt64((item.Dtr_Acum01NoRestSinDevNoImp ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01NoRestConDevNoImp = Convert.ToInt64((item.Dtr_Acum01NoRestConDevNoImp ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestSinDevNoImp = Convert.ToInt64((item.Dtr_Acum01RestSinDevNoImp ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestConDevNoImp = Convert.ToInt64((item.Dtr_Acum01RestConDevNoImp ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01CreditoIPENoImp = Convert.ToInt64((item.Dtr_Acum01CreditoIPENoImp ?? 0) * valorFactor);
                                #endregion
                            }
                            else
                            {
                                // Outside "14 D3" each NoImp column keeps its stored value,
                                // including null.
                                objEntRetiro.DtrConCredito01NoImp = item.Dtr_ConCredito01NoImp;
                                objEntRetiro.DtrSinCreditoNoImp = item.Dtr_SinCreditoNoImp;
                                objEntRetiro.DtrConCredito31NoImp = item.Dtr_ConCredito31NoImp;
                                objEntRetiro.DtrConCreditoIDPCVoluntarioNoImp = item.Dtr_ConCreditoIDPCVoluntarioNoImp;
                                objEntRetiro.DtrAcum01SinDevNoImp = item.Dtr_Acum01SinDevNoImp;
                                objEntRetiro.DtrAcum01ConDevNoImp = item.Dtr_Acum01ConDevNoImp;
                                objEntRetiro.DtrAcum31ConDevNoImp = item.Dtr_Acum31ConDevNoImp;
                                objEntRetiro.DtrAcum31SinDevNoImp = item.Dtr_Acum31SinDevNoImp;
                                objEntRetiro.DtrAcum31CreditoIPENoImp = item.Dtr_Acum31CreditoIPENoImp;
                                objEntRetiro.DtrCreditoImpTasaEx21LirNoImp = item.Dtr_CreditoImpTasaEx21LirNoImp;
                                objEntRetiro.DtrImputacionesRap = item.Dtr_ImputacionesRap;

                                #region Cálculo de Retiros No Renta para Ddan NO GRABADO CON IMPUESTOS
                                // This repeats the scaled Ddan assignments from the "14 D3"
                                // branch, so the factor applies to these five columns whatever the
                                // regime.
                                objEntRetiro.Dtr_Acum01NoRestSinDevDdan = Convert.ToInt64((item.Dtr_Acum01NoRestSinDevDdan ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01NoRestConDevDdan = Convert.ToInt64((item.Dtr_Acum01NoRestConDevDdan ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestSinDevDdan = Convert.ToInt64((item.Dtr_Acum01RestSinDevDdan ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestConDevDdan = Convert.ToInt64((item.Dtr_Acum01RestConDevDdan ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01CreditoIPEDdan = Convert.ToInt64((item.Dtr_Acum01CreditoIPEDdan ?? 0) * valorFactor);
                                #endregion

                                #region Cálculo de Retiros No gravados con Impuesto
                                // Only this Acum01 NoImp group is left unscaled outside "14 D3".
                                objEntRetiro.Dtr_Acum01NoRestSinDevNoImp = item.Dtr_Acum01NoRestSinDevNoImp;
                                objEntRetiro.Dtr_Acum01NoRestConDevNoImp = item.Dtr_Acum01NoRestConDevNoImp;
                                objEntRetiro.Dtr_Acum01RestSinDevNoImp = item.Dtr_Acum01RestSinDevNoImp;
                                objEntRetiro.Dtr_Acum01RestConDevNoImp = item.Dtr_Acum01RestConDevNoImp;
                                objEntRetiro.Dtr_Acum01CreditoIPENoImp = item.Dtr_Acum01CreditoIPENoImp;
                                #endregion
                            }
                            #endregion

                            #region Cálculo de Retiros Distribución Rentas de Años Afectas a IDPC
                            // The Rai columns are scaled in both regimes, with null counted as 0.
                            objEntRetiro.Dtr_ConCredito01Rai = Convert.ToInt64((item.Dtr_ConCredito01Rai ?? 0) * valorFactor);
                            objEntRetiro.Dtr_ConCredito31Rai = Convert.ToInt64((item.Dtr_ConCredito31Rai ?? 0) * valorFactor);
                            objEntRetiro.Dtr_ConCreditoIDPCVoluntarioRai = Convert.ToInt64((item.Dtr_ConCreditoIDPCVoluntarioRai ?? 0) * valorFactor);
                            objEntRetiro.Dtr_SinCreditoRai = Convert.ToInt64((item.Dtr_SinCreditoRai ?? 0) * valorFactor);
                            objEntRetiro.Dtr_Acum01NoRestSinDevRai = Convert.ToInt64((item.Dtr_Acum01NoRestSinDevRai ?? 0) * valorFactor);
                            objEntRetiro.Dtr_Acum01NoRestConDevRai = Convert.ToInt64((item.Dtr_Acum01NoRestConDevRai ?? 0) * valorFactor);
                            objEntRetiro.Dtr_Acum01RestSinDevRai = Convert.ToInt64((item.Dtr_Acum01RestSinDevRai ?? 0) * valorFactor);
                            objEntRetiro.Dtr_Acum01RestConDevRai = Convert.ToInt64((item.Dtr_Acum01RestConDevRai ?? 0) * valorFactor);
                            objEntRetiro.Dtr_Acum01CreditoIPERai = Convert.ToInt64((item.Dtr_Acum01CreditoIPERai ?? 0) * valorFactor);

                            // These two NoRai Acum01 columns are the only Rai-group fields copied
                            // as stored in both regimes.
                            objEntRetiro.Dtr_Acum01SinDevNoRai = item.Dtr_Acum01SinDevNoRai;
                            objEntRetiro.Dtr_Acum01ConDevNoRai = item.Dtr_Acum01ConDevNoRai;

                            // The Acum31 NoRai, the Acum31 IPE and the TasaEx21 Rai columns are
                            // scaled in both regimes.
                            objEntRetiro.Dtr_Acum31ConDevNoRai = Convert.ToInt64((item.Dtr_Acum31ConDevNoRai ?? 0) * valorFactor);
                            objEntRetiro.Dtr_Acum31SinDevNoRai = Convert.ToInt64((item.Dtr_Acum31SinDevNoRai ?? 0) * valorFactor);
                            objEntRetiro.Dtr_Acum31CreditoIPERai = Convert.ToInt64((item.Dtr_Acum31CreditoIPERai ?? 0) * valorFactor);
                            objEntRetiro.Dtr_CreditoImpTasaEx21LirRai = Convert.ToInt64((item.Dtr_CreditoImpTasaEx21LirRai ?? 0) * valorFactor);
                            #endregion

                            #region Cálculo de Retiros Distribución Rentas de Años Afectas a IDPC Art 14 D3 año anterir a traspaso
                            // The whole Anio group, including the AnnoNoRes2020 accumulations, is
                            // scaled under "14 D3" and copied as stored otherwise.
                            if (objContribuyente.TipoRegimen.ToUpper().In("14 D3"))
                            {
                                objEntRetiro.Dtr_ConCredito01RaiAnio = Convert.ToInt64((item.Dtr_ConCredito01RaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_ConCredito31RaiAnio = Convert.ToInt64((item.Dtr_ConCredito31RaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_ConCreditoIDPCVoluntarioRaiAnio = Convert.ToInt64((item.Dtr_ConCreditoIDPCVoluntarioRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_SinCreditoNoRaiAnio = Convert.ToInt64((item.Dtr_SinCreditoNoRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01NoRestSinDevRaiAnio = Convert.ToInt64((item.Dtr_Acum01NoRestSinDevRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01NoRestConDevRaiAnio = Convert.ToInt64((item.Dtr_Acum01NoRestConDevRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestSinDevRaiAnio = Convert.ToInt64((item.Dtr_Acum01RestSinDevRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestConDevRaiAnio = Convert.ToInt64((item.Dtr_Acum01RestConDevRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01CreditoIPERaiAnio = Convert.ToInt64((item.Dtr_Acum01CreditoIPERaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01SinDevRaiAnio = Convert.ToInt64((item.Dtr_Acum01SinDevRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01ConDevRaiAnio = Convert.ToInt64((item.Dtr_Acum01ConDevRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum31ConDevRaiAnio = Convert.ToInt64((item.Dtr_Acum31ConDevRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum31SinDevRaiAnio = Convert.ToInt64((item.Dtr_Acum31SinDevRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum31CreditoIPERaiAnio = Convert.ToInt64((item.Dtr_Acum31CreditoIPERaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_CreditoImpTasaEx21LirRaiAnio = Convert.ToInt64((item.Dtr_CreditoImpTasaEx21LirRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_ConCredito01DdanAnio = Convert.ToInt64((item.Dtr_ConCredito01DdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_ConCredito31DdanAnio = Convert.ToInt64((item.Dtr_ConCredito31DdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_ConCreditoIDPCVoluntarioDdanAnio = Convert.ToInt64((item.Dtr_ConCreditoIDPCVoluntarioDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_SinCreditoDdanAnio = Convert.ToInt64((item.Dtr_SinCreditoDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01NoRestSinDevDdanAnio = Convert.ToInt64((item.Dtr_Acum01NoRestSinDevDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01NoRestConDevDdanAnio = Convert.ToInt64((item.Dtr_Acum01NoRestConDevDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestSinDevDdanAnio = Convert.ToInt64((item.Dtr_Acum01RestSinDevDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestConDevDdanAnio = Convert.ToInt64((item.Dtr_Acum01RestConDevDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01CreditoIPEDdanAnio = Convert.ToInt64((item.Dtr_Acum01CreditoIPEDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01SinDevDdanAnio = Convert.ToInt64((item.Dtr_Acum01SinDevDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01SinDevDdanAnio = Convert.ToInt64((item.Dtr_Acum01SinDevDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum31ConDevDdanAnio = Convert.ToInt64((item.Dtr_Acum31ConDevDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum31SinDevDdanAnio = Convert.ToInt64((item.Dtr_Acum31SinDevDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum31CreditoIPEDdanAnio = Convert.ToInt64((item.Dtr_Acum31CreditoIPEDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_CreditoImpTasaEx21LirDdanAnio = Convert.ToInt64((item.Dtr_CreditoImpTasaEx21LirDdanAnio ?? 0) * valorFactor);
                                // The Anio income columns repeat the renaming used for the
                                // current-year ones: RentasExcesoDistrDAnio, RentasG31121983Anio
                                // and RentasCapPopuAnio go to the ExeDisDespro, Ren1983AfecISFUT
                                // and RenExeIGC Anio fields.
                                objEntRetiro.Dtr_RentasExentasAnio = Convert.ToInt64((item.Dtr_RentasExentasAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_INRAnio = Convert.ToInt64((item.Dtr_INRAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_OtrasRentasAnio = Convert.ToInt64((item.Dtr_OtrasRentasAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_RentasRAPAnio = Convert.ToInt64((item.Dtr_RentasRAPAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_RentasIsFutAnio = Convert.ToInt64((item.Dtr_RentasIsFutAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_ExeDisDesproAnio = Convert.ToInt64((item.Dtr_RentasExcesoDistrDAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Ren1983AfecISFUTAnio = Convert.ToInt64((item.Dtr_RentasG31121983Anio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_RenExeIGCAnio = Convert.ToInt64((item.Dtr_RentasCapPopuAnio ?? 0) * valorFactor);

                                // These eight AcumNoRes2020 columns are inside the regime branch,
                                // so they follow the same scaled-or-copied rule as the Anio
                                // columns.
                                objEntRetiro.Dtr_AcumNoRes2020SinDev = Convert.ToInt64((item.Dtr_AcumNoRes2020SinDev ?? 0) * valorFactor);
                                objEntRetiro.Dtr_AcumNoRes2020ConDev = Convert.ToInt64((item.Dtr_AcumNoRes2020ConDev ?? 0) * valorFactor);
                                objEntRetiro.Dtr_AcumNoRes2020SinDevNoImp = Convert.ToInt64((item.Dtr_AcumNoRes2020SinDevNoImp ?? 0) * valorFactor);
                                objEntRetiro.Dtr_AcumNoRes2020ConDevNoImp = Convert.ToInt64((item.Dtr_AcumNoRes2020ConDevNoImp ?? 0) * valorFactor);
                                objEntRetiro.Dtr_AcumNoRes2020SinDevRaiAnio = Convert.ToInt64((item.Dtr_AcumNoRes2020SinDevRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_AcumNoRes2020ConDevRaiAnio = Convert.ToInt64((item.Dtr_AcumNoRes2020ConDevRaiAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_AcumNoRes2020SinDevDdanAnio = Convert.ToInt64((item.Dtr_AcumNoRes2020SinDevDdanAnio ?? 0) * valorFactor);
                                objEntRetiro.Dtr_AcumNoRes2020ConDevDdanAnio = Convert.ToInt64((item.Dtr_AcumNoRes2020ConDevDdanAnio ?? 0) * valorFactor);
                            }
                            else
                            {
                                // This branch copies each Anio column as stored, including nulls,
                                // with no factor.
                                objEntRetiro.Dtr_ConCredito01RaiAnio = item.Dtr_ConCredito01RaiAnio;
                                objEntRetiro.Dtr_ConCredito31RaiAnio = item.Dtr_ConCredito31RaiAnio;
                                objEntRetiro.Dtr_ConCreditoIDPCVoluntarioRaiAnio = item.Dtr_ConCreditoIDPCVoluntarioRaiAnio;
                                objEntRetiro.Dtr_SinCreditoNoRaiAnio = item.Dtr_SinCreditoNoRaiAnio;
                                objEntRetiro.Dtr_Acum01NoRestSinDevRaiAnio = item.Dtr_Acum01NoRestSinDevRaiAnio;
                                objEntRetiro.Dtr_Acum01NoRestConDevRaiAnio = item.Dtr_Acum01NoRestConDevRaiAnio;
                                objEntRetiro.Dtr_Acum01RestSinDevRaiAnio = item.Dtr_Acum01RestSinDevRaiAnio;
                                objEntRetiro.Dtr_Acum01RestConDevRaiAnio = item.Dtr_Acum01RestConDevRaiAnio;
                                objEntRetiro.Dtr_Acum01CreditoIPERaiAnio = item.Dtr_Acum01CreditoIPERaiAnio;
                                objEntRetiro.Dtr_Acum01SinDevRaiAnio = item.Dtr_Acum01SinDevRaiAnio;
                                objEntRetiro.Dtr_Acum01ConDevRaiAnio = item.Dtr_Acum01ConDevRaiAnio;
                                objEntRetiro.Dtr_Acum31ConDevRaiAnio = item.Dtr_Acum31ConDevRaiAnio;
                                objEntRetiro.Dtr_Acum31SinDevRaiAnio = item.Dtr_Acum31SinDevRaiAnio;
                                objEntRetiro.Dtr_Acum31CreditoIPERaiAnio = item.Dtr_Acum31CreditoIPERaiAnio;
                                objEntRetiro.Dtr_CreditoImpTasaEx21LirRaiAnio = item.Dtr_CreditoImpTasaEx21LirRaiAnio;
                                objEntRetiro.Dtr_ConCredito01DdanAnio = item.Dtr_ConCredito01DdanAnio;
                                objEntRetiro.Dtr_ConCredito31DdanAnio = item.Dtr_ConCredito31DdanAnio;
                                objEntRetiro.Dtr_ConCreditoIDPCVoluntarioDdanAnio = item.Dtr_ConCreditoIDPCVoluntarioDdanAnio;
                                objEntRetiro.Dtr_SinCreditoDdanAnio = item.Dtr_SinCreditoDdanAnio;
                                objEntRetiro.Dtr_Acum01NoRestSinDevDdanAnio = item.Dtr_Acum01NoRestSinDevDdanAnio;
                                objEntRetiro.Dtr_Acum01NoRestConDevDdanAnio = item.Dtr_Acum01NoRestConDevDdanAnio;
                                objEntRetiro.Dtr_Acum01RestSinDevDdanAnio = item.Dtr_Acum01RestSinDevDdanAnio;
                                objEntRetiro.Dtr_Acum01RestConDevDdanAnio = item.Dtr_Acum01RestConDevDdanAnio;
                                objEntRetiro.Dtr_Acum01CreditoIPEDdanAnio = item.Dtr_Acum01CreditoIPEDdanAnio;
                                objEntRetiro.Dtr_Acum01SinDevDdanAnio = item.Dtr_Acum01SinDevDdanAnio;
                                objEntRetiro.Dtr_Acum01SinDevDdanAnio = item.Dtr_Acum01SinDevDdanAnio;
                                objEntRetiro.Dtr_Acum31ConDevDdanAnio = item.Dtr_Acum31ConDevDdanAnio;
                                objEntRetiro.Dtr_Acum31SinDevDdanAnio = item.Dtr_Acum31SinDevDdanAnio;
                                objEntRetiro.Dtr_Acum31CreditoIPEDdanAnio = item.Dtr_Acum31CreditoIPEDdanAnio;
                                objEntRetiro.Dtr_CreditoImpTasaEx21LirDdanAnio = item.Dtr_CreditoImpTasaEx21LirDdanAnio;
                                objEntRetiro.Dtr_RentasExentasAnio = item.Dtr_RentasExentasAnio;
                                objEntRetiro.Dtr_INRAnio = item.Dtr_INRAnio;
                                objEntRetiro.Dtr_OtrasRentasAnio = item.Dtr_OtrasRentasAnio;
                                objEntRetiro.Dtr_RentasRAPAnio = item.Dtr_RentasRAPAnio;
                                objEntRetiro.Dtr_RentasIsFutAnio = item.Dtr_RentasIsFutAnio;
                                objEntRetiro.Dtr_ExeDisDesproAnio = item.Dtr_RentasExcesoDistrDAnio;
                                objEntRetiro.Dtr_Ren1983AfecISFUTAnio = item.Dtr_RentasG31121983Anio;
                                objEntRetiro.Dtr_RenExeIGCAnio = item.Dtr_RentasCapPopuAnio;
                                objEntRetiro.Dtr_AcumNoRes2020SinDev = item.Dtr_AcumNoRes2020SinDev;
                                objEntRetiro.Dtr_AcumNoRes2020ConDev = item.Dtr_AcumNoRes2020ConDev;
                                objEntRetiro.Dtr_AcumNoRes2020SinDevNoImp = item.Dtr_AcumNoRes2020SinDevNoImp;
                                objEntRetiro.Dtr_AcumNoRes2020ConDevNoImp = item.Dtr_AcumNoRes2020ConDevNoImp;
                                objEntRetiro.Dtr_AcumNoRes2020SinDevRaiAnio = item.Dtr_AcumNoRes2020SinDevRaiAnio;
                                objEntRetiro.Dtr_AcumNoRes2020ConDevRaiAnio = item.Dtr_AcumNoRes2020ConDevRaiAnio;
                                objEntRetiro.Dtr_AcumNoRes2020SinDevDdanAnio = item.Dtr_AcumNoRes2020SinDevDdanAnio;
                                objEntRetiro.Dtr_AcumNoRes2020ConDevDdanAnio = item.Dtr_AcumNoRes2020ConDevDdanAnio;
                            }
                            #endregion

                            #region Glosas

                            // Only distribution rows get this table label. Excess rows below leave
                            // GlsTipoTabla unset.
                            objEntRetiro.GlsTipoTabla = "Retiro";

                            // Both rates are read from context variables 4 and 5 once for every
                            // row, so each row carries the values returned at the time of its
                            // read.
                            objEntRetiro.TasaTefInicial = VariableContextoDal.ObtenerVariableContexto(4).ValorDecimal;
                            objEntRetiro.TasaTefFinal = VariableContextoDal.ObtenerVariableContexto(5).ValorDecimal;

                            #endregion

                            // The DTO is added unjoined. Person data is filled in only by the
                            // projection at the end.
                            listaEntRetiros2.Add(objEntRetiro);
                        }
                    }

                    // The reset does not carry into the excess loop, because that loop sets
                    // valorFactor from the start factor before any scaling.
                    valorFactor = 0;

                    #region Id_Retiro_Exceso
                    // With IdSocio -1 every excess balance of IdContribuyente is taken. The filter
                    // here uses the IdContribuyente argument, not the global used for the regime
                    // lookup.
                    if (IdSocio == -1)
                    {
                        listRetirosExceso = uow.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == IdContribuyente);
                    }
                    else
                    {
                        // For a single partner, excess balances are matched by Exc_Rut against the
                        // Rut argument, not by IdSocio.
                        listRetirosExceso = uow.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == IdContribuyente && p.Exc_Rut == Rut);
                    }

                    // When there are no excess balances the date is never built, and the result
                    // holds distribution rows only.
                    if (listRetirosExceso.Any())
                    {
                        // Excess balances are dated 31 December of the year two before
                        // AnnioTributario. For example, AnnioTributario 2024 gives "31/12/2022".
                        // The date is built from its parts, so the current culture does not affect it.
                        int anioTributarioPasado = AnnioTributario - 2;
                        // The date is built once and shared by every excess row. The constructor
                        // throws ArgumentOutOfRangeException when AnnioTributario minus 2 falls
                        // outside 1 to 9999; for example, AnnioTributario 1 gives year -1.
                        DateTime fechaTraspasoSaldoExceso = new DateTime(anioTributarioPasado, 12, 31);

                        // Each excess balance becomes at most one DTO. Rows that are skipped do
                        // not advance the Orden counter.
                        foreach (var objEnt in listRetirosExceso)
                        {
                            // Each term is converted to Int64 before the sum, without any factor.
                            // Exc_Total, the four main credit columns and the Acum columns are not
                            // part of the sum. A row whose amounts sit only in those columns
                            // therefore totals 0 and is left out.
                            long valorTotal = Convert.ToInt64(objEnt.Exc_RentasExentas ?? 0) + Convert.ToInt64(objEnt.Exc_INR ?? 0) + Convert.ToInt64(objEnt.Exc_OtrasRentas ?? 0) +
                                            Convert.ToInt64(objEnt.Exc_RentasRAP ?? 0) + Convert.ToInt64(objEnt.Exc_RentasIsFut ?? 0) +
                                            Convert.ToInt64(objEnt.Exc_ConCredito01Ddan ?? 0) + Convert.ToInt64(objEnt.Exc_ConCredito31Ddan ?? 0) + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioDdan) + Convert.ToInt64(objEnt.Exc_SinCreditoDdan) + Convert.ToInt64(objEnt.Exc_ImputacionesRap) +
                                            Convert.ToInt64(objEnt.Exc_ConCredito01DdanAnio) + Convert.ToInt64(objEnt.Exc_ConCredito31DdanAnio) + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioDdanAnio) + Convert.ToInt64(objEnt.Exc_SinCreditoDdanAnio) +
                                            Convert.ToInt64(objEnt.Exc_ConCredito01RaiAnio) + Convert.ToInt64(objEnt.Exc_ConCredito31RaiAnio) + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioRaiAnio) + Convert.ToInt64(objEnt.Exc_SinCreditoNoRaiAnio) +
                                            Convert.ToInt64(objEnt.Exc_ConCredito01Rai) + Convert.ToInt64(objEnt.Exc_ConCredito31Rai) + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioRai) + Convert.ToInt64(objEnt.Exc_SinCreditoRai) +
                                            Convert.ToInt64(objEnt.Exc_RentasExentasAnio) + Convert.ToInt64(objEnt.Exc_INRAnio) + Convert.ToInt64(objEnt.Exc_OtrasRentasAnio) +
                                            Convert.ToInt64(objEnt.Exc_RentasRAPAnio) + Convert.ToInt64(objEnt.Exc_RentasIsFutAnio);

                            // Only a strictly positive sum keeps the row. Positive and negative
                            // terms can cancel: exempt income of 500 and INR of -500 give 0, so
                            // the row is dropped.
                            if (valorTotal > 0)
                            {
                                // Numbering continues from the distribution loop. After three
                                // distribution rows, the first kept excess row gets Orden 4.
                                contador++;

                                var objEntRetiro = new DistribucionRetiroAnexoDto();

                                int mes = fechaTraspasoSaldoExceso.Month;

                                // Excess rows use ObtenerFactorInicio with AnnioComercial and 0,
                                // not the monthly factor. The same arguments are looked up once
                                // per kept row. As with the monthly factor, no result leads to a
                                // NullReferenceException and more than one result makes
                                // SingleOrDefault throw.
                                var entFactor = FactorDal.ObtenerFactorInicio((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, 0).SingleOrDefault();
                                valorFactor = entFactor.Valor;

                                // Orden follows the shared counter, so the values stay unique
                                // across both kinds of rows before the join.
                                objEntRetiro.Orden = contador;

                                #region Distribución de Retiro
                                // DtrId takes the excess row's own Exc_Id. SacId is never set for
                                // excess rows, so they sort by the DTO's default SacId.
                                objEntRetiro.DtrId = objEnt.Exc_Id;
                                // Every excess row gets the same fixed date, which acts as the
                                // secondary sort key in the final ordering.
                                objEntRetiro.DtrFecha = fechaTraspasoSaldoExceso;
                                // The total and the four main credit columns are copied as stored,
                                // with no regime check and no factor.
                                objEntRetiro.DtrTotal = objEnt.Exc_Total;
                                objEntRetiro.DtrConCredito01 = objEnt.Exc_ConCredito01;
                                objEntRetiro.DtrConCredito31 = objEnt.Exc_ConCredito31;
                                objEntRetiro.DtrConCreditoIDPCVoluntario = objEnt.Exc_ConCreditoIDPCVoluntario;
                                objEntRetiro.DtrSinCredito = objEnt.Exc_SinCredito;

                                // The same five income columns that are scaled for distribution
                                // rows are scaled here by the start factor, with null counted as
                                // 0. The three renamed income columns are not set for excess rows.
                                objEntRetiro.DtrRentasExentas = Convert.ToInt64((objEnt.Exc_RentasExentas ?? 0) * valorFactor);
                                objEntRetiro.DtrINR = Convert.ToInt64((objEnt.Exc_INR ?? 0) * valorFactor);
                                objEntRetiro.DtrOtrasRentas = Convert.ToInt64((objEnt.Exc_OtrasRentas ?? 0) * valorFactor);
                                objEntRetiro.DtrRentasRAP = Convert.ToInt64((objEnt.Exc_RentasRAP ?? 0) * valorFactor);
                                objEntRetiro.DtrRentasIsFut = Convert.ToInt64((objEnt.Exc_RentasIsFut ?? 0) * valorFactor);
                                // The first two Acum01 fields come from the NoRest 01 source
                                // columns. These and the other Acum and capital columns are copied
                                // unscaled.
                                objEntRetiro.DtrAcum01SinDev = objEnt.Exc_AcumNoRestSinDev01;
                                objEntRetiro.DtrAcum01ConDev = objEnt.Exc_AcumNoRestConDev01;
                                objEntRetiro.DtrAcum01CreditoIPE = objEnt.Exc_Acum01CreditoIPE;
                                objEntRetiro.DtrAcum31ConDev = objEnt.Exc_Acum31ConDev;
                                objEntRetiro.DtrAcum31SinDev = objEnt.Exc_Acum31SinDev;
                                objEntRetiro.DtrAcum31CreditoIPE = objEnt.Exc_Acum31CreditoIPE;
                                objEntRetiro.DtrCreditoImpTasaEx21Lir = objEnt.Exc_CreditoImpTasaEx21Lir;
                                objEntRetiro.DtrDevCapitalArt17 = objEnt.Exc_DevCapitalArt17;

                                // The person is looked up by RUT through a separate UoWBdRabCc
                                // context, which is disposed right after the lookup.
                                using (var unit = new UoWBdRabCc())
                                {
                                    // SingleOrDefault throws if two persons share the RUT, and the
                                    // catch wraps that error.
                                    var contribuyente = unit.ShrT_Persona.GetAll().Where(p => p.Per_Rut == objEnt.Exc_Rut).SingleOrDefault();

                                    // When no person has the RUT, IdPersona keeps its default, and
                                    // the join at the end drops the row unless a person has that
                                    // Id.
                                    if (contribuyente != null)
                                    {
                                        objEntRetiro.IdPersona = contribuyente.Per_Id;
                                    }
                                }
                                #endregion

                                #region Retiros No Renta para Ddan
                                // The four Ddan credit columns and the Acum31 and TasaEx21 Ddan
                                // columns are scaled by the start factor.
                                objEntRetiro.DtrConCredito01Ddan = Convert.ToInt64((objEnt.Exc_ConCredito01Ddan ?? 0) * valorFactor);
                                objEntRetiro.DtrConCredito31Ddan = Convert.ToInt64((objEnt.Exc_ConCredito31Ddan ?? 0) * valorFactor);
                                objEntRetiro.DtrConCreditoIDPCVoluntarioDdan = Convert.ToInt64((objEnt.Exc_ConCreditoIDPCVoluntarioDdan ?? 0) * valorFactor);
                                objEntRetiro.DtrSinCreditoDdan = Convert.ToInt64((objEnt.Exc_SinCreditoDdan ?? 0) * valorFactor);
                                // The two Acum01 Ddan columns are copied unscaled here, with no
                                // regime check.
                                objEntRetiro.DtrAcum01SinDevDdan = objEnt.Exc_Acum01SinDevDdan;
                                objEntRetiro.DtrAcum01ConDevDdan = objEnt.Exc_Acum01ConDevDdan;
                                objEntRetiro.DtrAcum31ConDevDdan = Convert.ToInt64((objEnt.Exc_Acum31ConDevDdan ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum31SinDevDdan = Convert.ToInt64((objEnt.Exc_Acum31SinDevDdan ?? 0) * valorFactor);
                                objEntRetiro.DtrAcum31CreditoIPEDdan = Convert.ToInt64((objEnt.Exc_Acum31CreditoIPEDdan ?? 0) * valorFactor);
                                objEntRetiro.DtrCreditoImpTasaEx21LirDdan = Convert.ToInt64((objEnt.Exc_CreditoImpTasaEx21LirDdan ?? 0) * valorFactor);
                                #endregion

                                #region Retiros No Gravados con Impuesto
                                // The ten NoImp columns are set to 0 for excess rows. The source's
                                // NoImp values other than the RAP imputations are not read.
                                objEntRetiro.DtrConCredito01NoImp = 0;
                                objEntRetiro.DtrConCredito31NoImp = 0;
                                objEntRetiro.DtrConCreditoIDPCVoluntarioNoImp = 0;
                                objEntRetiro.DtrSinCreditoNoImp = 0;
                                objEntRetiro.DtrAcum01SinDevNoImp = 0;
                                objEntRetiro.DtrAcum01ConDevNoImp = 0;
                                objEntRetiro.DtrAcum31ConDevNoImp = 0;
                                objEntRetiro.DtrAcum31SinDevNoImp = 0;
                                objEntRetiro.DtrAcum31CreditoIPENoImp = 0;
                                objEntRetiro.DtrCreditoImpTasaEx21LirNoImp = 0;
                                // The RAP imputation value is the one NoImp-section field copied
                                // from the excess row, and it is left unscaled.
                                objEntRetiro.DtrImputacionesRap = objEnt.Exc_ImputacionesRap;
                                #endregion

                                #region Cálculo de Retiros No Renta para Ddan NO GRABADO CON IMPUESTOS
                                // These five Acum01 Ddan columns are scaled here, as they are for
                                // distribution rows in both regimes.
                                objEntRetiro.Dtr_Acum01NoRestSinDevDdan = Convert.ToInt64((objEnt.Exc_Acum01NoRestSinDevDdan ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01NoRestConDevDdan = Convert.ToInt64((objEnt.Exc_Acum01NoRestConDevDdan ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestSinDevDdan = Convert.ToInt64((objEnt.Exc_Acum01RestSinDevDdan ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestConDevDdan = Convert.ToInt64((objEnt.Exc_Acum01RestConDevDdan ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01CreditoIPEDdan = Convert.ToInt64((objEnt.Exc_Acum01CreditoIPEDdan ?? 0) * valorFactor);
                                #endregion

                                #region Cálculo de Retiros No gravados con Impuesto
                                // The Acum01 NoImp group is copied unscaled.
                                objEntRetiro.Dtr_Acum01NoRestSinDevNoImp = objEnt.Exc_Acum01NoRestSinDevNoImp;
                                objEntRetiro.Dtr_Acum01NoRestConDevNoImp = objEnt.Exc_Acum01NoRestConDevNoImp;
                                objEntRetiro.Dtr_Acum01RestSinDevNoImp = objEnt.Exc_Acum01RestSinDevNoImp;
                                objEntRetiro.Dtr_Acum01RestConDevNoImp = objEnt.Exc_Acum01RestConDevNoImp;
                                objEntRetiro.Dtr_Acum01CreditoIPENoImp = objEnt.Exc_Acum01CreditoIPENoImp;
                                #endregion

                                #region Cálculo de Retiros Distribución Rentas de Años Afectas a IDPC
                                // The Rai group is scaled by the start factor, with null counted
                                // as 0, mirroring the distribution rows.
                                objEntRetiro.Dtr_ConCredito01Rai = Convert.ToInt64((objEnt.Exc_ConCredito01Rai ?? 0) * valorFactor);
                                objEntRetiro.Dtr_ConCredito31Rai = Convert.ToInt64((objEnt.Exc_ConCredito31Rai ?? 0) * valorFactor);
                                objEntRetiro.Dtr_ConCreditoIDPCVoluntarioRai = Convert.ToInt64((objEnt.Exc_ConCreditoIDPCVoluntarioRai ?? 0) * valorFactor);
                                objEntRetiro.Dtr_SinCreditoRai = Convert.ToInt64((objEnt.Exc_SinCreditoRai ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01NoRestSinDevRai = Convert.ToInt64((objEnt.Exc_Acum01NoRestSinDevRai ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01NoRestConDevRai = Convert.ToInt64((objEnt.Exc_Acum01NoRestConDevRai ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestSinDevRai = Convert.ToInt64((objEnt.Exc_Acum01RestSinDevRai ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01RestConDevRai = Convert.ToInt64((objEnt.Exc_Acum01RestConDevRai ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum01CreditoIPERai = Convert.ToInt64((objEnt.Exc_Acum01CreditoIPERai ?? 0) * valorFactor);

                                // The two Acum01 NoRai columns are copied unscaled, as they are
                                // for distribution rows.
                                objEntRetiro.Dtr_Acum01SinDevNoRai = objEnt.Exc_Acum01SinDevNoRai;
                                objEntRetiro.Dtr_Acum01ConDevNoRai = objEnt.Exc_Acum01ConDevNoRai;

                                objEntRetiro.Dtr_Acum31ConDevNoRai = Convert.ToInt64((objEnt.Exc_Acum31ConDevNoRai ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum31SinDevNoRai = Convert.ToInt64((objEnt.Exc_Acum31SinDevNoRai ?? 0) * valorFactor);
                                objEntRetiro.Dtr_Acum31CreditoIPERai = Convert.ToInt64((objEnt.Exc_Acum31CreditoIPERai ?? 0) * valorFactor);
                                objEntRetiro.Dtr_CreditoImpTasaEx21LirRai = Convert.ToInt64((objEnt.Exc_CreditoImpTasaEx21LirRai ?? 0) * valorFactor);
                                #endregion

                                #region Cálculo de Retiros Distribución Rentas de Años Afectas a IDPC Art 14 D3 año anterir a traspaso
                                // Unlike distribution rows, every Anio and AcumNoRes2020 column of
                                // an excess row is copied unscaled, whatever the contributor's
                                // regime.
                                objEntRetiro.Dtr_ConCredito01RaiAnio = objEnt.Exc_ConCredito01RaiAnio;
                                objEntRetiro.Dtr_ConCredito31RaiAnio = objEnt.Exc_ConCredito31RaiAnio;
                                objEntRetiro.Dtr_ConCreditoIDPCVoluntarioRaiAnio = objEnt.Exc_ConCreditoIDPCVoluntarioRaiAnio;
                                objEntRetiro.Dtr_SinCreditoNoRaiAnio = objEnt.Exc_SinCreditoNoRaiAnio;
                                objEntRetiro.Dtr_Acum01NoRestSinDevRaiAnio = objEnt.Exc_Acum01NoRestSinDevRaiAnio;
                                objEntRetiro.Dtr_Acum01NoRestConDevRaiAnio = objEnt.Exc_Acum01NoRestConDevRaiAnio;
                                objEntRetiro.Dtr_Acum01RestSinDevRaiAnio = objEnt.Exc_Acum01RestSinDevRaiAnio;
                                objEntRetiro.Dtr_Acum01RestConDevRaiAnio = objEnt.Exc_Acum01RestConDevRaiAnio;
                                objEntRetiro.Dtr_Acum01CreditoIPERaiAnio = objEnt.Exc_Acum01CreditoIPERaiAnio;
                                objEntRetiro.Dtr_Acum01SinDevRaiAnio = objEnt.Exc_Acum01SinDevRaiAnio;
                                objEntRetiro.Dtr_Acum01ConDevRaiAnio = objEnt.Exc_Acum01ConDevRaiAnio;
                                objEntRetiro.Dtr_Acum31ConDevRaiAnio = objEnt.Exc_Acum31ConDevRaiAnio;
                                objEntRetiro.Dtr_Acum31SinDevRaiAnio = objEnt.Exc_Acum31SinDevRaiAnio;
                                objEntRetiro.Dtr_Acum31CreditoIPERaiAnio = objEnt.Exc_Acum31CreditoIPERaiAnio;
                                objEntRetiro.Dtr_CreditoImpTasaEx21LirRaiAnio = objEnt.Exc_CreditoImpTasaEx21LirRaiAnio;
                                objEntRetiro.Dtr_ConCredito01DdanAnio = objEnt.Exc_ConCredito01DdanAnio;
                                objEntRetiro.Dtr_ConCredito31DdanAnio = objEnt.Exc_ConCredito31DdanAnio;
                                objEntRetiro.Dtr_ConCreditoIDPCVoluntarioDdanAnio = objEnt.Exc_ConCreditoIDPCVoluntarioDdanAnio;
                                objEntRetiro.Dtr_SinCreditoDdanAnio = objEnt.Exc_SinCreditoDdanAnio;
                                objEntRetiro.Dtr_Acum01NoRestSinDevDdanAnio = objEnt.Exc_Acum01NoRestSinDevDdanAnio;
                                objEntRetiro.Dtr_Acum01NoRestConDevDdanAnio = objEnt.Exc_Acum01NoRestConDevDdanAnio;
                                objEntRetiro.Dtr_Acum01RestSinDevDdanAnio = objEnt.Exc_Acum01RestSinDevDdanAnio;
                                objEntRetiro.Dtr_Acum01RestConDevDdanAnio = objEnt.Exc_Acum01RestConDevDdanAnio;
                                objEntRetiro.Dtr_Acum01CreditoIPEDdanAnio = objEnt.Exc_Acum01CreditoIPEDdanAnio;
                                objEntRetiro.Dtr_Acum01SinDevDdanAnio = objEnt.Exc_Acum01SinDevDdanAnio;
                                objEntRetiro.Dtr_Acum01SinDevDdanAnio = objEnt.Exc_Acum01SinDevDdanAnio;
                                objEntRetiro.Dtr_Acum31ConDevDdanAnio = objEnt.Exc_Acum31ConDevDdanAnio;
                                objEntRetiro.Dtr_Acum31SinDevDdanAnio = objEnt.Exc_Acum31SinDevDdanAnio;
                                objEntRetiro.Dtr_Acum31CreditoIPEDdanAnio = objEnt.Exc_Acum31CreditoIPEDdanAnio;
                                objEntRetiro.Dtr_CreditoImpTasaEx21LirDdanAnio = objEnt.Exc_CreditoImpTasaEx21LirDdanAnio;
                                objEntRetiro.Dtr_RentasExentasAnio = objEnt.Exc_RentasExentasAnio;
                                objEntRetiro.Dtr_INRAnio = objEnt.Exc_INRAnio;
                                objEntRetiro.Dtr_OtrasRentasAnio = objEnt.Exc_OtrasRentasAnio;
                                objEntRetiro.Dtr_RentasRAPAnio = objEnt.Exc_RentasRAPAnio;
                                objEntRetiro.Dtr_RentasIsFutAnio = objEnt.Exc_RentasIsFutAnio;
                                objEntRetiro.Dtr_ExeDisDesproAnio = objEnt.Exc_RentasExcesoDistrDAnio;
                                objEntRetiro.Dtr_Ren1983AfecISFUTAnio = objEnt.Exc_RentasG31121983Anio;
                                objEntRetiro.Dtr_RenExeIGCAnio = objEnt.Exc_RentasCapPopuAnio;
                                objEntRetiro.Dtr_AcumNoRes2020SinDev = objEnt.Exc_AcumNoRes2020SinDev;
                                objEntRetiro.Dtr_AcumNoRes2020ConDev = objEnt.Exc_AcumNoRes2020ConDev;
                                objEntRetiro.Dtr_AcumNoRes2020SinDevNoImp = objEnt.Exc_AcumNoRes2020SinDevNoImp;
                                objEntRetiro.Dtr_AcumNoRes2020ConDevNoImp = objEnt.Exc_AcumNoRes2020ConDevNoImp;
                                objEntRetiro.Dtr_AcumNoRes2020SinDevRaiAnio = objEnt.Exc_AcumNoRes2020SinDevRaiAnio;
                                objEntRetiro.Dtr_AcumNoRes2020ConDevRaiAnio = objEnt.Exc_AcumNoRes2020ConDevRaiAnio;
                                objEntRetiro.Dtr_AcumNoRes2020SinDevDdanAnio = objEnt.Exc_AcumNoRes2020SinDevDdanAnio;
                                objEntRetiro.Dtr_AcumNoRes2020ConDevDdanAnio = objEnt.Exc_AcumNoRes2020ConDevDdanAnio;
                                #endregion

                                #region Glosas

                                // The rates are read again for every excess row. GlsTipoTabla is
                                // left unset here, unlike the "Retiro" label on distribution rows.
                                objEntRetiro.TasaTefInicial = VariableContextoDal.ObtenerVariableContexto(4).ValorDecimal;
                                objEntRetiro.TasaTefFinal = VariableContextoDal.ObtenerVariableContexto(5).ValorDecimal;
                                #endregion

                                // Excess rows are appended after all distribution rows. Their
                                // final position is decided by the sort at the end.
                                listaEntRetiros2.Add(objEntRetiro);
                            }
                        }
                    }
                    #endregion

                    // This is an inner join on IdPersona equal to person Id. A row with no
                    // matching person disappears, and a person Id listed twice would yield the row
                    // twice. RUT, check digit and search name come from the person record.
                    listaReporte = (from com in listaEntRetiros2
                                    join per in listPersonas on com.IdPersona equals per.Id
                                    select new DistribucionRetiroAnexoDto
                                    {
                                        // Each field is copied into a new DTO. The income columns
                                        // listed with ?? 0 become 0 when null; every other field
                                        // keeps its value, including null.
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
                                        Dtr_ExeDisDespro = com.Dtr_ExeDisDespro ?? 0,
                                        Dtr_Ren1983AfecISFUT = com.Dtr_Ren1983AfecISFUT ?? 0,
                                        Dtr_RenExeIGC = com.Dtr_RenExeIGC ?? 0,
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

                                        Dtr_Acum01NoRestSinDevDdan = com.Dtr_Acum01NoRestSinDevDdan,
                                        Dtr_Acum01NoRestConDevDdan = com.Dtr_Acum01NoRestConDevDdan,
                                        Dtr_Acum01RestSinDevDdan = com.Dtr_Acum01RestSinDevDdan,
                                        Dtr_Acum01RestConDevDdan = com.Dtr_Acum01RestConDevDdan,
                                        Dtr_Acum01CreditoIPEDdan = com.Dtr_Acum01CreditoIPEDdan,
                                        Dtr_Acum01NoRestSinDevNoImp = com.Dtr_Acum01NoRestSinDevNoImp,
                                        Dtr_Acum01NoRestConDevNoImp = com.Dtr_Acum01NoRestConDevNoImp,
                                        Dtr_Acum01RestSinDevNoImp = com.Dtr_Acum01RestSinDevNoImp,
                                        Dtr_Acum01RestConDevNoImp = com.Dtr_Acum01RestConDevNoImp,
                                        Dtr_Acum01CreditoIPENoImp = com.Dtr_Acum01CreditoIPENoImp,

                                        Dtr_ConCredito01Rai = com.Dtr_ConCredito01Rai,
                                        Dtr_ConCredito31Rai = com.Dtr_ConCredito31Rai,
                                        Dtr_ConCreditoIDPCVoluntarioRai = com.Dtr_ConCreditoIDPCVoluntarioRai,
                                        Dtr_SinCreditoRai = com.Dtr_SinCreditoRai,
                                        Dtr_Acum01NoRestSinDevRai = com.Dtr_Acum01NoRestSinDevRai,
                                        Dtr_Acum01NoRestConDevRai = com.Dtr_Acum01NoRestConDevRai,
                                        Dtr_Acum01RestSinDevRai = com.Dtr_Acum01RestSinDevRai,
                                        Dtr_Acum01RestConDevRai = com.Dtr_Acum01RestConDevRai,
                                        Dtr_Acum01CreditoIPERai = com.Dtr_Acum01CreditoIPERai,

                                        Dtr_Acum01SinDevNoRai = com.Dtr_Acum01SinDevNoRai,
                                        Dtr_Acum01ConDevNoRai = com.Dtr_Acum01ConDevNoRai,

                                        Dtr_Acum31ConDevNoRai = com.Dtr_Acum31ConDevNoRai,
                                        Dtr_Acum31SinDevNoRai = com.Dtr_Acum31SinDevNoRai,
                                        Dtr_Acum31CreditoIPERai = com.Dtr_Acum31CreditoIPERai,
                                        Dtr_CreditoImpTasaEx21LirRai = com.Dtr_CreditoImpTasaEx21LirRai,

                                        Dtr_ConCredito01RaiAnio = com.Dtr_ConCredito01RaiAnio,
                                        Dtr_ConCredito31RaiAnio = com.Dtr_ConCredito31RaiAnio,
                                        Dtr_ConCreditoIDPCVoluntarioRaiAnio = com.Dtr_ConCreditoIDPCVoluntarioRaiAnio,
                                        Dtr_SinCreditoNoRaiAnio = com.Dtr_SinCreditoNoRaiAnio,
                                        Dtr_Acum01NoRestSinDevRaiAnio = com.Dtr_Acum01NoRestSinDevRaiAnio,
                                        Dtr_Acum01NoRestConDevRaiAnio = com.Dtr_Acum01NoRestConDevRaiAnio,
                                        Dtr_Acum01RestSinDevRaiAnio = com.Dtr_Acum01RestSinDevRaiAnio,
                                        Dtr_Acum01RestConDevRaiAnio = com.Dtr_Acum01RestConDevRaiAnio,
                                        Dtr_Acum01CreditoIPERaiAnio = com.Dtr_Acum01CreditoIPERaiAnio,
                                        Dtr_Acum01SinDevRaiAnio = com.Dtr_Acum01SinDevRaiAnio,
                                        Dtr_Acum01ConDevRaiAnio = com.Dtr_Acum01ConDevRaiAnio,
                                        Dtr_Acum31ConDevRaiAnio = com.Dtr_Acum31ConDevRaiAnio,
                                        Dtr_Acum31SinDevRaiAnio = com.Dtr_Acum31SinDevRaiAnio,
                                        Dtr_Acum31CreditoIPERaiAnio = com.Dtr_Acum31CreditoIPERaiAnio,
                                        Dtr_CreditoImpTasaEx21LirRaiAnio = com.Dtr_CreditoImpTasaEx21LirRaiAnio,

                                        Dtr_ConCredito01DdanAnio = com.Dtr_ConCredito01DdanAnio,
                                        Dtr_ConCredito31DdanAnio = com.Dtr_ConCredito31DdanAnio,
                                        Dtr_ConCreditoIDPCVoluntarioDdanAnio = com.Dtr_ConCreditoIDPCVoluntarioDdanAnio,
                                        Dtr_SinCreditoDdanAnio = com.Dtr_SinCreditoDdanAnio,

                                        Dtr_Acum01NoRestSinDevDdanAnio = com.Dtr_Acum01NoRestSinDevDdanAnio,
                                        Dtr_Acum01NoRestConDevDdanAnio = com.Dtr_Acum01NoRestConDevDdanAnio,
                                        Dtr_Acum01RestSinDevDdanAnio = com.Dtr_Acum01RestSinDevDdanAnio,
                                        Dtr_Acum01RestConDevDdanAnio = com.Dtr_Acum01RestConDevDdanAnio,
                                        Dtr_Acum01CreditoIPEDdanAnio = com.Dtr_Acum01CreditoIPEDdanAnio,
                                        Dtr_Acum01SinDevDdanAnio = com.Dtr_Acum01SinDevDdanAnio,

                                        Dtr_Acum31ConDevDdanAnio = com.Dtr_Acum31ConDevDdanAnio,
                                        Dtr_Acum31SinDevDdanAnio = com.Dtr_Acum31SinDevDdanAnio,
                                        Dtr_Acum31CreditoIPEDdanAnio = com.Dtr_Acum31CreditoIPEDdanAnio,
                                        Dtr_CreditoImpTasaEx21LirDdanAnio = com.Dtr_CreditoImpTasaEx21LirDdanAnio,

                                        Dtr_RentasExentasAnio = com.Dtr_RentasExentasAnio,
                                        Dtr_INRAnio = com.Dtr_INRAnio,
                                        Dtr_OtrasRentasAnio = com.Dtr_OtrasRentasAnio,
                                        Dtr_RentasRAPAnio = com.Dtr_RentasRAPAnio,
                                        Dtr_RentasIsFutAnio = com.Dtr_RentasIsFutAnio,
                                        Dtr_ExeDisDesproAnio = com.Dtr_ExeDisDesproAnio,
                                        Dtr_Ren1983AfecISFUTAnio = com.Dtr_Ren1983AfecISFUTAnio,
                                        Dtr_RenExeIGCAnio = com.Dtr_RenExeIGCAnio,

                                        Dtr_AcumNoRes2020SinDev = com.Dtr_AcumNoRes2020SinDev,
                                        Dtr_AcumNoRes2020ConDev = com.Dtr_AcumNoRes2020ConDev,
                                        Dtr_AcumNoRes2020SinDevNoImp = com.Dtr_AcumNoRes2020SinDevNoImp,
                                        Dtr_AcumNoRes2020ConDevNoImp = com.Dtr_AcumNoRes2020ConDevNoImp,
                                        Dtr_AcumNoRes2020SinDevRaiAnio = com.Dtr_AcumNoRes2020SinDevRaiAnio,
                                        Dtr_AcumNoRes2020ConDevRaiAnio = com.Dtr_AcumNoRes2020ConDevRaiAnio,
                                        Dtr_AcumNoRes2020SinDevDdanAnio = com.Dtr_AcumNoRes2020SinDevDdanAnio,
                                        Dtr_AcumNoRes2020ConDevDdanAnio = com.Dtr_AcumNoRes2020ConDevDdanAnio,

                                        GlsTipoTabla = com.GlsTipoTabla,
                                        TasaTefInicial = com.TasaTefInicial,
                                        TasaTefFinal = com.TasaTefFinal
                                    }).ToList();
                }

                // The second OrderBy re-sorts the whole list, and the earlier date order survives
                // only among equal SacId values, because LINQ's OrderBy is stable. For example,
                // rows (SacId 2, March), (1, June) and (1, January) end up as (1, January), (1,
                // June), (2, March).
                List<DistribucionRetiroAnexoDto> listaReporteOrdenada = listaReporte.OrderBy(p => p.DtrFecha).OrderBy(p => p.SacId).ToList();

                // The list is built after the unit of work is disposed, so it holds only in-memory
                // DTOs.
                return listaReporteOrdenada;
            }
            catch (Exception ex)
            {
                // The "DAL" exception policy is applied first, and its return value is ignored, so
                // the method always rethrows.
                ExceptionPolicy.HandleException(ex, "DAL");
                // The rethrown exception carries the original message and the original exception
                // as its inner exception, which keeps the first stack trace.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
