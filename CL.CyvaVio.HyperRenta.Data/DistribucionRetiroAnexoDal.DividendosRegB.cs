/*
 * Reads ShrT_DividendoAccionista and ShrT_EjecucionBienes rows for one person, or for everyone
 * when IdSocio is -1, and turns each row into a DistribucionRetiroAnexoDto. The rows are then
 * joined to the person list to add Rut and name, and returned sorted by DtrId. The two public
 * entry points differ only in the actualizado flag they pass to the shared private builder. For
 * each row an IPC factor is looked up for AnnioComercial and the row's month; unless actualizado
 * is set or the company's regime is "14 D3", most amounts are divided by that factor and rounded.
 * A single counter numbers dividend rows first and then the other rows, and any failure goes
 * through the "DAL" exception policy and is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Data;
using System.Data.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class DistribucionRetiroAnexoDal
    {
        /// <summary>
        /// Returns the annex rows with actualizado false. Each scaled amount is the stored amount
        /// divided by the IPC factor of its month in AnnioComercial, unless the company's regime is
        /// "14 D3"; in that case the result matches ObtenerDividendoAccionistaAnexoRegBAct value
        /// for value. An IdSocio of -1 selects every shareholder, and any other value selects the
        /// person whose Per_Id equals it.
        /// </summary>
        public static System.Collections.Generic.List<DistribucionRetiroAnexoDto> ObtenerDividendoAccionistaAnexoRegBHist(int IdSocio, int AnnioComercial)
        {
            // Passing false is the only difference from the Act variant; filtering, numbering,
            // factor lookups, joining and sorting are all shared in the private builder.
            return ObtenerDividendoAccionistaAnexoRegB(IdSocio, AnnioComercial, false);
        }

        /// <summary>
        /// The same rows as ObtenerDividendoAccionistaAnexoRegBHist with every amount as stored
        /// (updated), the way that method copies them under the "14 D3" regime.
        /// </summary>
        public static System.Collections.Generic.List<DistribucionRetiroAnexoDto> ObtenerDividendoAccionistaAnexoRegBAct(int IdSocio, int AnnioComercial)
        {
            return ObtenerDividendoAccionistaAnexoRegB(IdSocio, AnnioComercial, true);
        }

        /// <summary>
        /// With actualizado the amounts are copied as stored; otherwise they follow the regime
        /// rule below.
        /// </summary>
        private static System.Collections.Generic.List<DistribucionRetiroAnexoDto> ObtenerDividendoAccionistaAnexoRegB(int IdSocio, int AnnioComercial, bool actualizado)
        {
            // Everything below runs inside this try, including the contributor, person, factor and
            // context-variable lookups. A failure in any of them therefore ends the call through
            // the catch, and the caller never gets a list built from only some of the rows.
            try
            {
                // The contributor comes from the global VarGlobal.IdContribuyente, not from a
                // parameter, so identical arguments can give different amounts if that global
                // changes between calls. It is read once, and its TipoRegimen decides the branch
                // for every row of both loops. A null TipoRegimen would throw on ToUpper at the
                // first row that reaches the branch test.
                var empresa = ContribuyenteDal.ObtenerContribuyente(VarGlobal.IdContribuyente, false);
                var information = new System.Collections.Generic.List<DistribucionRetiroAnexoDto>();
                // listado collects one DTO per dividend row and then one per ShrT_EjecucionBienes
                // row, in that order. It is only an intermediate: callers receive the new objects
                // built by the join, not these instances, while information holds the joined rows.
                var listado = new System.Collections.Generic.List<DistribucionRetiroAnexoDto>();
                // Person records loaded with a new, unpopulated FiltroDto serve only as the
                // right-hand side of the join. A row whose IdPersona has no matching person Id is
                // left out of the result, and a person Id that appears twice in this list would
                // produce that row twice.
                var listPersona = PersonaDal.ObtenerPersona(new FiltroDto(), false);
                // One factor variable is shared by both loops and overwritten for each row just
                // before it is used. Each row is therefore always scaled by the factor of its own
                // month, never by the factor left over from a previous row.
                decimal factor = 0;
                // A single counter spans both loops. With three dividend rows and two
                // ShrT_EjecucionBienes rows, the dividends get Orden 1 to 3 and the others get 4
                // and 5. The final sort by DtrId does not renumber, so Orden keeps this build
                // order rather than the returned order.
                int orden = 0;
                // The unit of work is disposed when this block ends. Both deferred queries, the
                // loops that read the ShrT_SocioAccionista and ShrT_DividendoGeneral navigation
                // properties, and the ToList that materialises the join all run before that point.
                using (var economicRetiroSocio = new UnitOfWork())
                {
                    // Declared as IEnumerable and filled with a deferred query, so nothing is read
                    // until Any() below; the foreach then enumerates the same query a second time.
                    System.Collections.Generic.IEnumerable<ShrT_DividendoAccionista> datosDividendo = null;
                    // With -1, every shareholder is included, but only dividend rows with
                    // Dva_MontoAct above 0 are kept; for a specific person no amount filter
                    // applies, so rows with zero amounts appear. The second OrderBy replaces the
                    // first as the primary key, leaving rows in dividend date order. That order
                    // only affects Orden numbering, because the result is re-sorted by DtrId at
                    // the end.
                    if (IdSocio == -1)
                        datosDividendo = economicRetiroSocio.ShrT_DividendoAccionista.GetAll().Where(p => p.Dva_MontoAct > 0).OrderBy(x => x.ShrT_SocioAccionista.Per_Id).OrderBy(x => x.ShrT_DividendoGeneral.Dvg_Fecha);
                    else
                        datosDividendo = economicRetiroSocio.ShrT_DividendoAccionista.GetAll().Where(p => p.ShrT_SocioAccionista.Per_Id == IdSocio).OrderBy(x => x.ShrT_DividendoGeneral.Dvg_Fecha);
                    // When the query yields nothing, the dividend loop is skipped, listado stays
                    // empty, and the method still goes on to read the ShrT_EjecucionBienes rows.
                    if (datosDividendo.Any())
                    {
                        // Each dividend row becomes exactly one DTO. Its amounts are set in one of
                        // two branches, and its shared fields are set before and after those
                        // branches.
                        foreach (var dto in datosDividendo)
                        {
                            // Incremented before use, so the first row gets Orden 1 rather than 0.
                            orden = orden + 1;
                            // A fresh DTO for every row; nothing carries over from the previous
                            // row except the shared factor and orden variables.
                            var distribucionAnexoDto = new DistribucionRetiroAnexoDto();
                            // The month, 1 to 12, of the general dividend date selects the factor.
                            // The year comes from AnnioComercial, not from that date, so a
                            // dividend dated in another year still uses AnnioComercial's factor
                            // for the same month.
                            var mesAnexoRegC = dto.ShrT_DividendoGeneral.Dvg_Fecha.Month;
                            // SingleOrDefault throws InvalidOperationException if more than one
                            // factor matches the type, year and month. It yields null if none
                            // matches, and the null case then fails when valor.Valor is read on
                            // the next line. Either way the catch turns the error into
                            // SelnoRixException.
                            var valor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mesAnexoRegC).SingleOrDefault();
                            // The factor is read for every row, even when the branch below copies
                            // amounts unscaled. A missing factor for any month that has data
                            // therefore fails the whole call, for the Act variant and for "14 D3"
                            // companies as well.
                            factor = valor.Valor;
                            // Orden records the build position; it is the only trace of the date
                            // ordering left after the final sort.
                            distribucionAnexoDto.Orden = orden;
                            // DtrId holds the dividend row's Dva_Id. The ShrT_EjecucionBienes loop
                            // puts Ejb_Id in the same property, and the final sort uses it, so
                            // rows from the two tables interleave by id. Where ids coincide, the
                            // stable LINQ sort keeps the dividend row first, because it was added
                            // first.
                            distribucionAnexoDto.DtrId = dto.Dva_Id;
                            // SacId is set only on dividend rows; ShrT_EjecucionBienes rows leave
                            // it at its default.
                            distribucionAnexoDto.SacId = dto.Sac_Id;
                            // The row date is the same general dividend date that chose the factor
                            // month.
                            distribucionAnexoDto.DtrFecha = dto.ShrT_DividendoGeneral.Dvg_Fecha;
                            // The historic, updated and total amounts are copied unscaled before
                            // the branch, so they are identical in the Hist and Act results.
                            distribucionAnexoDto.DtrMontoHistorico = dto.Dva_MontoHist;
                            distribucionAnexoDto.DtrMontoActualizado = dto.Dva_MontoAct;
                            distribucionAnexoDto.DtrTotal = dto.Dva_Total;
                            // Amounts are copied as stored when actualizado is true, or when the
                            // company's TipoRegimen, upper-cased, passes the In check against "14
                            // D3". Otherwise the else branch divides them by the month factor. The
                            // same test with the same contributor is repeated in the
                            // ShrT_EjecucionBienes loop, so both row kinds follow the same branch
                            // within one call.
                            if (actualizado || empresa.TipoRegimen.ToUpper().In("14 D3"))
                            {
                                // In this branch each amount is only converted. The cast from
                                // decimal to long drops any fraction toward zero: 1,234.99 becomes
                                // 1,234 and -1,234.99 becomes -1,234. A value outside the long
                                // range throws OverflowException. If the column is nullable,
                                // Convert.ToDecimal turns a null into 0.
                                distribucionAnexoDto.DtrConCredito01 = (long)Convert.ToDecimal(dto.Dva_ConCredito01);
                                distribucionAnexoDto.DtrConCredito31 = (long)Convert.ToDecimal(dto.Dva_ConCredito31);
                                distribucionAnexoDto.DtrConCreditoIDPCVoluntario = (long)Convert.ToDecimal(dto.Dva_ConCreditoIDPCVoluntario);
                                distribucionAnexoDto.DtrSinCredito = (long)Convert.ToDecimal(dto.Dva_SinCredito);
                                // RentasExentas, INR, OtrasRentas and RentasIsFut get 0 when null
                                // and are never divided by the factor in either branch. They are
                                // the same in Hist and Act results.
                                distribucionAnexoDto.DtrRentasExentas = dto.Dva_RentasExentas ?? 0;
                                distribucionAnexoDto.DtrINR = dto.Dva_INR ?? 0;
                                distribucionAnexoDto.DtrOtrasRentas = dto.Dva_OtrasRentas ?? 0;
                                // DtrRentasRAP is copied as is, without the null default its
                                // neighbours get; the join later copies it the same way.
                                distribucionAnexoDto.DtrRentasRAP = dto.Dva_RentasRAP;
                                distribucionAnexoDto.DtrRentasIsFut = dto.Dva_RentasIsFut ?? 0;
                                // The Acum01 and Acum31 totals, the IPE credits, the rate credit
                                // and DevCapitalArt17 form the first group that the else branch
                                // scales. Here they are only converted and truncated.
                                distribucionAnexoDto.DtrAcum01SinDev = (long)Convert.ToDecimal(dto.Dva_Acum01SinDev);
                                distribucionAnexoDto.DtrAcum01ConDev = (long)Convert.ToDecimal(dto.Dva_Acum01ConDev);
                                distribucionAnexoDto.DtrAcum01CreditoIPE = (long)Convert.ToDecimal(dto.Dva_Acum01CreditoIPE);
                                distribucionAnexoDto.DtrAcum31ConDev = (long)Convert.ToDecimal(dto.Dva_Acum31ConDev);
                                distribucionAnexoDto.DtrAcum31SinDev = (long)Convert.ToDecimal(dto.Dva_Acum31SinDev);
                                distribucionAnexoDto.DtrAcum31CreditoIPE = (long)Convert.ToDecimal(dto.Dva_Acum31CreditoIPE);
                                distribucionAnexoDto.DtrCreditoImpTasaEx21Lir = (long)Convert.ToDecimal(dto.Dva_CreditoImpTasaEx21Lir);
                                distribucionAnexoDto.DtrDevCapitalArt17 = (long)Convert.ToDecimal(dto.Dva_DevCapitalArt17);
                                // IdPersona is the join key with the person list. It must be set
                                // in both branches; otherwise the row would join on the default
                                // value instead of on its shareholder's Per_Id.
                                distribucionAnexoDto.IdPersona = dto.ShrT_SocioAccionista.Per_Id;
                                // These four Ddan amounts are assigned directly in both branches,
                                // so they never depend on the factor.
                                distribucionAnexoDto.DtrConCredito01Ddan = dto.Dva_ConCredito01Ddan;
                                distribucionAnexoDto.DtrConCredito31Ddan = dto.Dva_ConCredito31Ddan;
                                distribucionAnexoDto.DtrConCreditoIDPCVoluntarioDdan = dto.Dva_ConCreditoIDPCVoluntarioDdan;
                                distribucionAnexoDto.DtrSinCreditoDdan = dto.Dva_SinCreditoDdan;
                                // Unlike the surrounding Ddan fields, the Acum01 Ddan pair goes
                                // through Convert.ToDecimal and a long cast here, and it is
                                // divided by the factor in the else branch.
                                distribucionAnexoDto.DtrAcum01SinDevDdan = (Int64)Convert.ToDecimal(dto.Dva_Acum01SinDevDdan);
                                distribucionAnexoDto.DtrAcum01ConDevDdan = (Int64)Convert.ToDecimal(dto.Dva_Acum01ConDevDdan);
                                // The Acum31 Ddan amounts and the rate-credit Ddan amount are
                                // assigned unchanged in both branches.
                                distribucionAnexoDto.DtrAcum31ConDevDdan = dto.Dva_Acum31ConDevDdan;
                                distribucionAnexoDto.DtrAcum31SinDevDdan = dto.Dva_Acum31SinDevDdan;
                                distribucionAnexoDto.DtrAcum31CreditoIPEDdan = dto.Dva_Acum31CreditoIPEDdan;
                                distribucionAnexoDto.DtrCreditoImpTasaEx21LirDdan = dto.Dva_CreditoImpTasaEx21LirDdan;
                                // The NoImp group is converted and truncated here. The else branch
                                // divides each NoImp amount by the factor, and it does the same to
                                // DtrImputacionesRap just below.
                                distribucionAnexoDto.DtrConCredito01NoImp = (Int64)Convert.ToDecimal(dto.Dva_ConCredito01NoImp);
                                distribucionAnexoDto.DtrConCredito31NoImp = (Int64)Convert.ToDecimal(dto.Dva_ConCredito31NoImp);
                                distribucionAnexoDto.DtrConCreditoIDPCVoluntarioNoImp = (Int64)Convert.ToDecimal(dto.Dva_ConCreditoIDPCVoluntarioNoImp);
                                distribucionAnexoDto.DtrSinCreditoNoImp = (Int64)Convert.ToDecimal(dto.Dva_SinCreditoNoImp);
                                distribucionAnexoDto.DtrAcum01SinDevNoImp = (Int64)Convert.ToDecimal(dto.Dva_Acum01SinDevNoImp);
                                distribucionAnexoDto.DtrAcum01ConDevNoImp = (Int64)Convert.ToDecimal(dto.Dva_Acum01ConDevNoImp);
                                distribucionAnexoDto.DtrAcum31ConDevNoImp = (Int64)Convert.ToDecimal(dto.Dva_Acum31ConDevNoImp);
                                distribucionAnexoDto.DtrAcum31SinDevNoImp = (Int64)Convert.ToDecimal(dto.Dva_Acum31SinDevNoImp);
                                distribucionAnexoDto.DtrAcum31CreditoIPENoImp = (Int64)Convert.ToDecimal(dto.Dva_Acum31CreditoIPENoImp);
                                distribucionAnexoDto.DtrCreditoImpTasaEx21LirNoImp = (Int64)Convert.ToDecimal(dto.Dva_CreditoImpTasaEx21LirNoImp);
                                distribucionAnexoDto.DtrImputacionesRap = (Int64)Convert.ToDecimal(dto.Dva_ImputacionesRap);
                                // The Acum01 NoRest/Rest Ddan amounts and Acum01CreditoIPEDdan are
                                // copied unchanged in both branches. Their NoImp counterparts that
                                // follow are converted here and scaled in the else branch.
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevDdan = dto.Dva_Acum01NoRestSinDevDdan;
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevDdan = dto.Dva_Acum01NoRestConDevDdan;
                                distribucionAnexoDto.Dtr_Acum01RestSinDevDdan = dto.Dva_Acum01RestSinDevDdan;
                                distribucionAnexoDto.Dtr_Acum01RestConDevDdan = dto.Dva_Acum01RestConDevDdan;
                                distribucionAnexoDto.Dtr_Acum01CreditoIPEDdan = dto.Dva_Acum01CreditoIPEDdan;
                                // The Acum01 NoRest/Rest NoImp amounts are the values that the
                                // else branch divides by the factor, as it does for the other
                                // NoImp values.
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevNoImp = (Int64)Convert.ToDecimal(dto.Dva_Acum01NoRestSinDevNoImp);
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevNoImp = (Int64)Convert.ToDecimal(dto.Dva_Acum01NoRestConDevNoImp);
                                distribucionAnexoDto.Dtr_Acum01RestSinDevNoImp = (Int64)Convert.ToDecimal(dto.Dva_Acum01RestSinDevNoImp);
                                distribucionAnexoDto.Dtr_Acum01RestConDevNoImp = (Int64)Convert.ToDecimal(dto.Dva_Acum01RestConDevNoImp);
                                distribucionAnexoDto.Dtr_Acum01CreditoIPENoImp = (Int64)Convert.ToDecimal(dto.Dva_Acum01CreditoIPENoImp);
                                // The Rai amounts are assigned directly in both branches and so
                                // never depend on the factor.
                                distribucionAnexoDto.Dtr_ConCredito01Rai = dto.Dva_ConCredito01Rai;
                                distribucionAnexoDto.Dtr_ConCredito31Rai = dto.Dva_ConCredito31Rai;
                                distribucionAnexoDto.Dtr_ConCreditoIDPCVoluntarioRai = dto.Dva_ConCreditoIDPCVoluntarioRai;
                                distribucionAnexoDto.Dtr_SinCreditoRai = dto.Dva_SinCreditoRai;
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevRai = dto.Dva_Acum01NoRestSinDevRai;
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevRai = dto.Dva_Acum01NoRestConDevRai;
                                distribucionAnexoDto.Dtr_Acum01RestSinDevRai = dto.Dva_Acum01RestSinDevRai;
                                distribucionAnexoDto.Dtr_Acum01RestConDevRai = dto.Dva_Acum01RestConDevRai;
                                distribucionAnexoDto.Dtr_Acum01CreditoIPERai = dto.Dva_Acum01CreditoIPERai;
                                // The two Acum01 NoRai amounts are converted here and scaled in
                                // the else branch. The Acum31 NoRai amounts after them are copied
                                // unchanged in both branches.
                                distribucionAnexoDto.Dtr_Acum01SinDevNoRai = (Int64)Convert.ToDecimal(dto.Dva_Acum01SinDevNoRai);
                                distribucionAnexoDto.Dtr_Acum01ConDevNoRai = (Int64)Convert.ToDecimal(dto.Dva_Acum01ConDevNoRai);
                                distribucionAnexoDto.Dtr_Acum31ConDevNoRai = dto.Dva_Acum31ConDevNoRai;
                                distribucionAnexoDto.Dtr_Acum31SinDevNoRai = dto.Dva_Acum31SinDevNoRai;
                                distribucionAnexoDto.Dtr_Acum31CreditoIPERai = dto.Dva_Acum31CreditoIPERai;
                                distribucionAnexoDto.Dtr_CreditoImpTasaEx21LirRai = dto.Dva_CreditoImpTasaEx21LirRai;
                                // From here on, every RaiAnio and DdanAnio amount is converted and
                                // truncated in this branch and divided by the factor in the else
                                // branch. This holds even where the matching field without Anio is
                                // copied unchanged, as with Dtr_ConCredito01Rai.
                                distribucionAnexoDto.Dtr_ConCredito01RaiAnio = (Int64)Convert.ToDecimal(dto.Dva_ConCredito01RaiAnio);
                                distribucionAnexoDto.Dtr_ConCredito31RaiAnio = (Int64)Convert.ToDecimal(dto.Dva_ConCredito31RaiAnio);
                                distribucionAnexoDto.Dtr_ConCreditoIDPCVoluntarioRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_ConCreditoIDPCVoluntarioRaiAnio);
                                distribucionAnexoDto.Dtr_SinCreditoNoRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_SinCreditoNoRaiAnio);
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01NoRestSinDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01NoRestConDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum01RestSinDevRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01RestSinDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum01RestConDevRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01RestConDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum01CreditoIPERaiAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01CreditoIPERaiAnio);
                                distribucionAnexoDto.Dtr_Acum01SinDevRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01SinDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum01ConDevRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01ConDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum31ConDevRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum31ConDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum31SinDevRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum31SinDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum31CreditoIPERaiAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum31CreditoIPERaiAnio);
                                distribucionAnexoDto.Dtr_CreditoImpTasaEx21LirRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_CreditoImpTasaEx21LirRaiAnio);
                                // The DdanAnio amounts follow the same rule as the RaiAnio ones
                                // above: converted here, divided by the factor in the else branch.
                                distribucionAnexoDto.Dtr_ConCredito01DdanAnio = (Int64)Convert.ToDecimal(dto.Dva_ConCredito01DdanAnio);
                                distribucionAnexoDto.Dtr_ConCredito31DdanAnio = (Int64)Convert.ToDecimal(dto.Dva_ConCredito31DdanAnio);
                                distribucionAnexoDto.Dtr_ConCreditoIDPCVoluntarioDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_ConCreditoIDPCVoluntarioDdanAnio);
                                distribucionAnexoDto.Dtr_SinCreditoDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_SinCreditoDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01NoRestSinDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01NoRestConDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01RestSinDevDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01RestSinDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01RestConDevDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01RestConDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01CreditoIPEDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01CreditoIPEDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01SinDevDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01SinDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01SinDevDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum01SinDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum31ConDevDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum31ConDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum31SinDevDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum31SinDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum31CreditoIPEDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_Acum31CreditoIPEDdanAnio);
                                distribucionAnexoDto.Dtr_CreditoImpTasaEx21LirDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_CreditoImpTasaEx21LirDdanAnio);
                                // The yearly rentas amounts are scaled in the else branch, even
                                // though DtrRentasExentas, DtrINR, DtrOtrasRentas, DtrRentasRAP
                                // and DtrRentasIsFut themselves are not.
                                distribucionAnexoDto.Dtr_RentasExentasAnio = (Int64)Convert.ToDecimal(dto.Dva_RentasExentasAnio);
                                distribucionAnexoDto.Dtr_INRAnio = (Int64)Convert.ToDecimal(dto.Dva_INRAnio);
                                distribucionAnexoDto.Dtr_OtrasRentasAnio = (Int64)Convert.ToDecimal(dto.Dva_OtrasRentasAnio);
                                distribucionAnexoDto.Dtr_RentasRAPAnio = (Int64)Convert.ToDecimal(dto.Dva_RentasRAPAnio);
                                distribucionAnexoDto.Dtr_RentasIsFutAnio = (Int64)Convert.ToDecimal(dto.Dva_RentasIsFutAnio);
                                // The property names differ from the columns. Dtr_ExeDisDespro
                                // takes Dva_RentasExcesoDistrD, Dtr_Ren1983AfecISFUT takes
                                // Dva_RentasG31121983, and Dtr_RenExeIGC takes Dva_RentasCapPopu.
                                // Each gets 0 for null and is never scaled.
                                distribucionAnexoDto.Dtr_ExeDisDespro = dto.Dva_RentasExcesoDistrD ?? 0;
                                distribucionAnexoDto.Dtr_Ren1983AfecISFUT = dto.Dva_RentasG31121983 ?? 0;
                                distribucionAnexoDto.Dtr_RenExeIGC = dto.Dva_RentasCapPopu ?? 0;
                                // The Anio versions of those three take the matching Dva_ columns
                                // ending in Anio, and the else branch scales them.
                                distribucionAnexoDto.Dtr_ExeDisDesproAnio = (Int64)Convert.ToDecimal(dto.Dva_RentasExcesoDistrDAnio);
                                distribucionAnexoDto.Dtr_Ren1983AfecISFUTAnio = (Int64)Convert.ToDecimal(dto.Dva_RentasG31121983Anio);
                                distribucionAnexoDto.Dtr_RenExeIGCAnio = (Int64)Convert.ToDecimal(dto.Dva_RentasCapPopuAnio);
                                // The AcumNoRes2020 amounts, including their NoImp, RaiAnio and
                                // DdanAnio forms, are converted here and scaled in the else
                                // branch.
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDev = (Int64)Convert.ToDecimal(dto.Dva_AcumNoRes2020SinDev);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDev = (Int64)Convert.ToDecimal(dto.Dva_AcumNoRes2020ConDev);
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDevNoImp = (Int64)Convert.ToDecimal(dto.Dva_AcumNoRes2020SinDevNoImp);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDevNoImp = (Int64)Convert.ToDecimal(dto.Dva_AcumNoRes2020ConDevNoImp);
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDevRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_AcumNoRes2020SinDevRaiAnio);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDevRaiAnio = (Int64)Convert.ToDecimal(dto.Dva_AcumNoRes2020ConDevRaiAnio);
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDevDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_AcumNoRes2020SinDevDdanAnio);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDevDdanAnio = (Int64)Convert.ToDecimal(dto.Dva_AcumNoRes2020ConDevDdanAnio);
                            }
                            else
                            {
                                // Each scaled amount is the stored amount divided by the month
                                // factor, rounded to a whole number with halves going away from
                                // zero, then cast to long. With a factor of 1.6, 2,050 gives
                                // 1,281.25 and becomes 1,281. 2,052 gives exactly 1,282.5 and
                                // becomes 1,283, where banker's rounding would give 1,282, and
                                // -2,052 becomes -1,283. A factor of 0 throws
                                // DivideByZeroException, which the catch rethrows.
                                distribucionAnexoDto.DtrConCredito01 = (long)Math.Round(Convert.ToDecimal(dto.Dva_ConCredito01) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrConCredito31 = (long)Math.Round(Convert.ToDecimal(dto.Dva_ConCredito31) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrConCreditoIDPCVoluntario = (long)Math.Round(Convert.ToDecimal(dto.Dva_ConCreditoIDPCVoluntario) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrSinCredito = (long)Math.Round(Convert.ToDecimal(dto.Dva_SinCredito) / factor, 0, MidpointRounding.AwayFromZero);
                                // These null-defaulted amounts are copied exactly as in the other
                                // branch, not divided.
                                distribucionAnexoDto.DtrRentasExentas = dto.Dva_RentasExentas ?? 0;
                                distribucionAnexoDto.DtrINR = dto.Dva_INR ?? 0;
                                distribucionAnexoDto.DtrOtrasRentas = dto.Dva_OtrasRentas ?? 0;
                                // Copied without a null default here too, matching the other
                                // branch.
                                distribucionAnexoDto.DtrRentasRAP = dto.Dva_RentasRAP;
                                distribucionAnexoDto.DtrRentasIsFut = dto.Dva_RentasIsFut ?? 0;
                                // The Acum01, Acum31, IPE credit, rate credit and DevCapitalArt17
                                // amounts are scaled the same way as the ConCredito and SinCredito
                                // amounts above.
                                distribucionAnexoDto.DtrAcum01SinDev = (long)Math.Round(Convert.ToDecimal(dto.Dva_Acum01SinDev) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum01ConDev = (long)Math.Round(Convert.ToDecimal(dto.Dva_Acum01ConDev) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum01CreditoIPE = (long)Math.Round(Convert.ToDecimal(dto.Dva_Acum01CreditoIPE) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31ConDev = (long)Math.Round(Convert.ToDecimal(dto.Dva_Acum31ConDev) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31SinDev = (long)Math.Round(Convert.ToDecimal(dto.Dva_Acum31SinDev) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31CreditoIPE = (long)Math.Round(Convert.ToDecimal(dto.Dva_Acum31CreditoIPE) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrCreditoImpTasaEx21Lir = (long)Math.Round(Convert.ToDecimal(dto.Dva_CreditoImpTasaEx21Lir) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrDevCapitalArt17 = (long)Math.Round(Convert.ToDecimal(dto.Dva_DevCapitalArt17) / factor, 0, MidpointRounding.AwayFromZero);
                                // Set in this branch too, so the join finds the row's person
                                // whichever branch ran.
                                distribucionAnexoDto.IdPersona = dto.ShrT_SocioAccionista.Per_Id;
                                // These four Ddan amounts stay unscaled. So do all other Ddan
                                // amounts except the Acum01 pair just below, which makes them
                                // equal to the values the other branch produces.
                                distribucionAnexoDto.DtrConCredito01Ddan = dto.Dva_ConCredito01Ddan;
                                distribucionAnexoDto.DtrConCredito31Ddan = dto.Dva_ConCredito31Ddan;
                                distribucionAnexoDto.DtrConCreditoIDPCVoluntarioDdan = dto.Dva_ConCreditoIDPCVoluntarioDdan;
                                distribucionAnexoDto.DtrSinCreditoDdan = dto.Dva_SinCreditoDdan;
                                // The Acum01 Ddan pair is the only group of Ddan values divided by
                                // the factor.
                                distribucionAnexoDto.DtrAcum01SinDevDdan = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01SinDevDdan) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum01ConDevDdan = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01ConDevDdan) / factor, 0, MidpointRounding.AwayFromZero);
                                // The Acum31 and rate-credit Ddan amounts pass through unchanged.
                                distribucionAnexoDto.DtrAcum31ConDevDdan = dto.Dva_Acum31ConDevDdan;
                                distribucionAnexoDto.DtrAcum31SinDevDdan = dto.Dva_Acum31SinDevDdan;
                                distribucionAnexoDto.DtrAcum31CreditoIPEDdan = dto.Dva_Acum31CreditoIPEDdan;
                                distribucionAnexoDto.DtrCreditoImpTasaEx21LirDdan = dto.Dva_CreditoImpTasaEx21LirDdan;
                                // Every NoImp amount is divided by the factor, and so is
                                // DtrImputacionesRap after them.
                                distribucionAnexoDto.DtrConCredito01NoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_ConCredito01NoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrConCredito31NoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_ConCredito31NoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrConCreditoIDPCVoluntarioNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_ConCreditoIDPCVoluntarioNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrSinCreditoNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_SinCreditoNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum01SinDevNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01SinDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum01ConDevNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01ConDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31ConDevNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum31ConDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31SinDevNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum31SinDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31CreditoIPENoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum31CreditoIPENoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrCreditoImpTasaEx21LirNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_CreditoImpTasaEx21LirNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                // DtrImputacionesRap is scaled like the NoImp group, although
                                // nothing in its name places it there.
                                distribucionAnexoDto.DtrImputacionesRap = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_ImputacionesRap) / factor, 0, MidpointRounding.AwayFromZero);
                                // These Ddan amounts are copied as stored, while the NoImp amounts
                                // right after them are scaled.
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevDdan = dto.Dva_Acum01NoRestSinDevDdan;
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevDdan = dto.Dva_Acum01NoRestConDevDdan;
                                distribucionAnexoDto.Dtr_Acum01RestSinDevDdan = dto.Dva_Acum01RestSinDevDdan;
                                distribucionAnexoDto.Dtr_Acum01RestConDevDdan = dto.Dva_Acum01RestConDevDdan;
                                distribucionAnexoDto.Dtr_Acum01CreditoIPEDdan = dto.Dva_Acum01CreditoIPEDdan;
                                // The Acum01 NoRest/Rest NoImp amounts are scaled, while the Ddan
                                // ones just above are not.
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01NoRestSinDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01NoRestConDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01RestSinDevNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01RestSinDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01RestConDevNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01RestConDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01CreditoIPENoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01CreditoIPENoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                // The Rai amounts pass through unchanged, matching the other
                                // branch.
                                distribucionAnexoDto.Dtr_ConCredito01Rai = dto.Dva_ConCredito01Rai;
                                distribucionAnexoDto.Dtr_ConCredito31Rai = dto.Dva_ConCredito31Rai;
                                distribucionAnexoDto.Dtr_ConCreditoIDPCVoluntarioRai = dto.Dva_ConCreditoIDPCVoluntarioRai;
                                distribucionAnexoDto.Dtr_SinCreditoRai = dto.Dva_SinCreditoRai;
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevRai = dto.Dva_Acum01NoRestSinDevRai;
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevRai = dto.Dva_Acum01NoRestConDevRai;
                                distribucionAnexoDto.Dtr_Acum01RestSinDevRai = dto.Dva_Acum01RestSinDevRai;
                                distribucionAnexoDto.Dtr_Acum01RestConDevRai = dto.Dva_Acum01RestConDevRai;
                                distribucionAnexoDto.Dtr_Acum01CreditoIPERai = dto.Dva_Acum01CreditoIPERai;
                                // Only the Acum01 NoRai pair is scaled. The Acum31 NoRai and
                                // remaining Rai amounts that follow are copied as stored.
                                distribucionAnexoDto.Dtr_Acum01SinDevNoRai = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01SinDevNoRai) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01ConDevNoRai = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01ConDevNoRai) / factor, 0, MidpointRounding.AwayFromZero);
                                // Copied as stored in both branches.
                                distribucionAnexoDto.Dtr_Acum31ConDevNoRai = dto.Dva_Acum31ConDevNoRai;
                                distribucionAnexoDto.Dtr_Acum31SinDevNoRai = dto.Dva_Acum31SinDevNoRai;
                                distribucionAnexoDto.Dtr_Acum31CreditoIPERai = dto.Dva_Acum31CreditoIPERai;
                                distribucionAnexoDto.Dtr_CreditoImpTasaEx21LirRai = dto.Dva_CreditoImpTasaEx21LirRai;
                                // All RaiAnio amounts below are scaled with the same rounding
                                // rule.
                                distribucionAnexoDto.Dtr_ConCredito01RaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_ConCredito01RaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_ConCredito31RaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_ConCredito31RaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_ConCreditoIDPCVoluntarioRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_ConCreditoIDPCVoluntarioRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_SinCreditoNoRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_SinCreditoNoRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01NoRestSinDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01NoRestConDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01RestSinDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01RestSinDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01RestConDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01RestConDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01CreditoIPERaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01CreditoIPERaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01SinDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01SinDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01ConDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01ConDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31ConDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum31ConDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31SinDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum31SinDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31CreditoIPERaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum31CreditoIPERaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_CreditoImpTasaEx21LirRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_CreditoImpTasaEx21LirRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                // The DdanAnio amounts are scaled too, unlike most of the
                                // non-yearly Ddan values set earlier in this branch.
                                distribucionAnexoDto.Dtr_ConCredito01DdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_ConCredito01DdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_ConCredito31DdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_ConCredito31DdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_ConCreditoIDPCVoluntarioDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_ConCreditoIDPCVoluntarioDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_SinCreditoDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_SinCreditoDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01NoRestSinDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01NoRestConDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01RestSinDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01RestSinDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01RestConDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01RestConDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01CreditoIPEDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01CreditoIPEDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01SinDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01SinDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01SinDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum01SinDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31ConDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum31ConDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31SinDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum31SinDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31CreditoIPEDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_Acum31CreditoIPEDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_CreditoImpTasaEx21LirDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_CreditoImpTasaEx21LirDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                // The yearly rentas amounts are scaled here, unlike the base
                                // amounts set near the top of this branch.
                                distribucionAnexoDto.Dtr_RentasExentasAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_RentasExentasAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_INRAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_INRAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_OtrasRentasAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_OtrasRentasAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_RentasRAPAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_RentasRAPAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_RentasIsFutAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_RentasIsFutAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                // The same column-to-property pairing and null defaults as in the
                                // other branch, with no scaling.
                                distribucionAnexoDto.Dtr_ExeDisDespro = dto.Dva_RentasExcesoDistrD ?? 0;
                                distribucionAnexoDto.Dtr_Ren1983AfecISFUT = dto.Dva_RentasG31121983 ?? 0;
                                distribucionAnexoDto.Dtr_RenExeIGC = dto.Dva_RentasCapPopu ?? 0;
                                // The Anio forms of the same three amounts are divided by the
                                // factor.
                                distribucionAnexoDto.Dtr_ExeDisDesproAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_RentasExcesoDistrDAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Ren1983AfecISFUTAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_RentasG31121983Anio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_RenExeIGCAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_RentasCapPopuAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                // The AcumNoRes2020 group is the last one scaled; after it, both
                                // branches continue with the same shared fields.
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDev = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_AcumNoRes2020SinDev) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDev = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_AcumNoRes2020ConDev) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDevNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_AcumNoRes2020SinDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDevNoImp = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_AcumNoRes2020ConDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_AcumNoRes2020SinDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_AcumNoRes2020ConDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_AcumNoRes2020SinDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(dto.Dva_AcumNoRes2020ConDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                            }
                            // Labels the row as a dividend. ShrT_EjecucionBienes rows do not set
                            // GlsTipoTabla; they are marked through DivEjecBienes instead.
                            distribucionAnexoDto.GlsTipoTabla = "Dividendo";
                            // The initial and final rates come from context variables 4 and 5.
                            // They are read again for every dividend row, inside the try, so a
                            // failing read ends the whole call. Only dividend rows carry these
                            // rates.
                            distribucionAnexoDto.TasaTefInicial = VariableContextoDal.ObtenerVariableContexto(4, false).ValorDecimal;
                            distribucionAnexoDto.TasaTefFinal = VariableContextoDal.ObtenerVariableContexto(5, false).ValorDecimal;
                            // The row is appended only after all its fields are set, so its
                            // position in listado equals its Orden.
                            listado.Add(distribucionAnexoDto);
                        }
                    }
                    // The second source is read through the same unit of work. Like the dividend
                    // query, it is deferred and is enumerated once by Any() and again by the
                    // foreach.
                    System.Collections.Generic.IEnumerable<ShrT_EjecucionBienes> datosEjecucion = null;
                    // With -1, every ShrT_EjecucionBienes row is taken, with no amount filter,
                    // unlike the dividend query. Neither query here sorts, so these rows get Orden
                    // in whatever order the source returns them.
                    if (IdSocio == -1)
                        datosEjecucion = economicRetiroSocio.ShrT_EjecucionBienes.GetAll();
                    else
                        datosEjecucion = economicRetiroSocio.ShrT_EjecucionBienes.GetAll().Where(p => p.ShrT_SocioAccionista.Per_Id == IdSocio);
                    // An empty result simply leaves listado holding only the dividend rows.
                    if (datosEjecucion.Any())
                    {
                        // Each ShrT_EjecucionBienes row becomes one DTO, built the same way as in
                        // the dividend loop but from Ejb_ columns.
                        foreach (var anx in datosEjecucion)
                        {
                            // Continues the count from the dividend loop instead of restarting at
                            // 1.
                            orden = orden + 1;
                            var distribucionAnexoDto = new DistribucionRetiroAnexoDto();
                            distribucionAnexoDto.Orden = orden;
                            // DtrId takes Ejb_Id, so these ids share the sort key with the Dva_Id
                            // values of the dividend rows.
                            distribucionAnexoDto.DtrId = anx.Ejb_Id;
                            // These rows have their own date, Ejb_Fecha, which fills DtrFecha and
                            // also selects the factor month.
                            distribucionAnexoDto.DtrFecha = anx.Ejb_Fecha;
                            // IdPersona is set before the branch here, so the join key is present
                            // whichever branch runs.
                            distribucionAnexoDto.IdPersona = anx.ShrT_SocioAccionista.Per_Id;
                            var mesAnexoRegC = anx.Ejb_Fecha.Month;
                            // The same lookup as in the dividend loop, with the same failure
                            // cases: more than one match throws, and no match leaves valor null so
                            // the next line throws.
                            var valor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mesAnexoRegC).SingleOrDefault();
                            factor = valor.Valor;
                            // These rows carry a single DtrMonto and DtrTotal, copied unscaled;
                            // DtrMontoHistorico and DtrMontoActualizado stay at their defaults.
                            distribucionAnexoDto.DtrMonto = anx.Ejb_Monto;
                            distribucionAnexoDto.DtrTotal = anx.Ejb_Total;
                            // The same branch test as in the dividend loop, with the same
                            // contributor, so both row kinds are either scaled together or copied
                            // together.
                            if (actualizado || empresa.TipoRegimen.ToUpper().In("14 D3"))
                            {
                                // As in the dividend loop, this branch converts and truncates
                                // toward zero, and Convert.ToDecimal turns a null into 0 if the
                                // column is nullable.
                                distribucionAnexoDto.DtrConCredito01 = (long)Convert.ToDecimal(anx.Ejb_ConCredito01);
                                distribucionAnexoDto.DtrConCredito31 = (long)Convert.ToDecimal(anx.Ejb_ConCredito31);
                                distribucionAnexoDto.DtrConCreditoIDPCVoluntario = (long)Convert.ToDecimal(anx.Ejb_ConCreditoIDPCVoluntario);
                                distribucionAnexoDto.DtrSinCredito = (long)Convert.ToDecimal(anx.Ejb_SinCredito);
                                distribucionAnexoDto.DtrRentasExentas = anx.Ejb_RentasExentas ?? 0;
                                distribucionAnexoDto.DtrINR = anx.Ejb_INR ?? 0;
                                distribucionAnexoDto.DtrOtrasRentas = anx.Ejb_OtrasRentas ?? 0;
                                distribucionAnexoDto.DtrRentasRAP = anx.Ejb_RentasRAP;
                                distribucionAnexoDto.DtrRentasIsFut = anx.Ejb_RentasIsFut ?? 0;
                                // These rows fill DtrAcumNoRestSinDev01, DtrAcumNoRestConDev01,
                                // DtrAcumRestSinDev01 and DtrAcumRestConDev01, whereas dividend
                                // rows fill DtrAcum01SinDev and DtrAcum01ConDev. A consumer
                                // reading one set sees defaults on the other row kind.
                                distribucionAnexoDto.DtrAcumNoRestSinDev01 = (long)Convert.ToDecimal(anx.Ejb_AcumNoRestSinDev01);
                                distribucionAnexoDto.DtrAcumNoRestConDev01 = (long)Convert.ToDecimal(anx.Ejb_AcumNoRestConDev01);
                                distribucionAnexoDto.DtrAcumRestSinDev01 = (long)Convert.ToDecimal(anx.Ejb_AcumRestSinDev01);
                                distribucionAnexoDto.DtrAcumRestConDev01 = (long)Convert.ToDecimal(anx.Ejb_AcumRestConDev01);
                                distribucionAnexoDto.DtrAcum01CreditoIPE = (long)Convert.ToDecimal(anx.Ejb_Acum01CreditoIPE);
                                distribucionAnexoDto.DtrAcum31ConDev = (long)Convert.ToDecimal(anx.Ejb_Acum31ConDev);
                                distribucionAnexoDto.DtrAcum31SinDev = (long)Convert.ToDecimal(anx.Ejb_Acum31SinDev);
                                distribucionAnexoDto.DtrAcum31CreditoIPE = (long)Convert.ToDecimal(anx.Ejb_Acum31CreditoIPE);
                                distribucionAnexoDto.DtrCreditoImpTasaEx21Lir = (long)Convert.ToDecimal(anx.Ejb_CreditoImpTasaEx21Lir);
                                distribucionAnexoDto.DtrDevCapitalArt17 = (long)Convert.ToDecimal(anx.Ejb_DevCapitalArt17);
                                // The Ddan, Rai and Acum31 NoRai groups follow the same pattern as
                                // in the dividend loop: assigned directly, and left unscaled in
                                // the other branch too.
                                distribucionAnexoDto.DtrConCredito01Ddan = anx.Ejb_ConCredito01Ddan;
                                distribucionAnexoDto.DtrConCredito31Ddan = anx.Ejb_ConCredito31Ddan;
                                distribucionAnexoDto.DtrConCreditoIDPCVoluntarioDdan = anx.Ejb_ConCreditoIDPCVoluntarioDdan;
                                distribucionAnexoDto.DtrSinCreditoDdan = anx.Ejb_SinCreditoDdan;
                                // The Acum01 Ddan pair is converted here and becomes the scaled
                                // pair in the else branch.
                                distribucionAnexoDto.DtrAcum01SinDevDdan = (Int64)Convert.ToDecimal(anx.Ejb_Acum01SinDevDdan);
                                distribucionAnexoDto.DtrAcum01ConDevDdan = (Int64)Convert.ToDecimal(anx.Ejb_Acum01ConDevDdan);
                                distribucionAnexoDto.DtrAcum31ConDevDdan = anx.Ejb_Acum31ConDevDdan;
                                distribucionAnexoDto.DtrAcum31SinDevDdan = anx.Ejb_Acum31SinDevDdan;
                                distribucionAnexoDto.DtrAcum31CreditoIPEDdan = anx.Ejb_Acum31CreditoIPEDdan;
                                distribucionAnexoDto.DtrCreditoImpTasaEx21LirDdan = anx.Ejb_CreditoImpTasaEx21LirDdan;
                                distribucionAnexoDto.DtrConCredito01NoImp = (Int64)Convert.ToDecimal(anx.Ejb_ConCredito01NoImp);
                                distribucionAnexoDto.DtrConCredito31NoImp = (Int64)Convert.ToDecimal(anx.Ejb_ConCredito31NoImp);
                                distribucionAnexoDto.DtrConCreditoIDPCVoluntarioNoImp = (Int64)Convert.ToDecimal(anx.Ejb_ConCreditoIDPCVoluntarioNoImp);
                                distribucionAnexoDto.DtrSinCreditoNoImp = (Int64)Convert.ToDecimal(anx.Ejb_SinCreditoNoImp);
                                distribucionAnexoDto.DtrAcum01SinDevNoImp = (Int64)Convert.ToDecimal(anx.Ejb_Acum01SinDevNoImp);
                                distribucionAnexoDto.DtrAcum01ConDevNoImp = (Int64)Convert.ToDecimal(anx.Ejb_Acum01ConDevNoImp);
                                distribucionAnexoDto.DtrAcum31ConDevNoImp = (Int64)Convert.ToDecimal(anx.Ejb_Acum31ConDevNoImp);
                                distribucionAnexoDto.DtrAcum31SinDevNoImp = (Int64)Convert.ToDecimal(anx.Ejb_Acum31SinDevNoImp);
                                distribucionAnexoDto.DtrAcum31CreditoIPENoImp = (Int64)Convert.ToDecimal(anx.Ejb_Acum31CreditoIPENoImp);
                                distribucionAnexoDto.DtrCreditoImpTasaEx21LirNoImp = (Int64)Convert.ToDecimal(anx.Ejb_CreditoImpTasaEx21LirNoImp);
                                // DtrImputacionesRap is converted here and divided by the factor
                                // in the else branch.
                                distribucionAnexoDto.DtrImputacionesRap = (Int64)Convert.ToDecimal(anx.Ejb_ImputacionesRap);
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevDdan = anx.Ejb_Acum01NoRestSinDevDdan;
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevDdan = anx.Ejb_Acum01NoRestConDevDdan;
                                distribucionAnexoDto.Dtr_Acum01RestSinDevDdan = anx.Ejb_Acum01RestSinDevDdan;
                                distribucionAnexoDto.Dtr_Acum01RestConDevDdan = anx.Ejb_Acum01RestConDevDdan;
                                distribucionAnexoDto.Dtr_Acum01CreditoIPEDdan = anx.Ejb_Acum01CreditoIPEDdan;
                                // The Acum01 NoRest/Rest NoImp amounts are converted and truncated
                                // here.
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevNoImp = (Int64)Convert.ToDecimal(anx.Ejb_Acum01NoRestSinDevNoImp);
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevNoImp = (Int64)Convert.ToDecimal(anx.Ejb_Acum01NoRestConDevNoImp);
                                distribucionAnexoDto.Dtr_Acum01RestSinDevNoImp = (Int64)Convert.ToDecimal(anx.Ejb_Acum01RestSinDevNoImp);
                                distribucionAnexoDto.Dtr_Acum01RestConDevNoImp = (Int64)Convert.ToDecimal(anx.Ejb_Acum01RestConDevNoImp);
                                distribucionAnexoDto.Dtr_Acum01CreditoIPENoImp = (Int64)Convert.ToDecimal(anx.Ejb_Acum01CreditoIPENoImp);
                                // The Rai amounts are assigned unchanged in both branches.
                                distribucionAnexoDto.Dtr_ConCredito01Rai = anx.Ejb_ConCredito01Rai;
                                distribucionAnexoDto.Dtr_ConCredito31Rai = anx.Ejb_ConCredito31Rai;
                                distribucionAnexoDto.Dtr_ConCreditoIDPCVoluntarioRai = anx.Ejb_ConCreditoIDPCVoluntarioRai;
                                distribucionAnexoDto.Dtr_SinCreditoRai = anx.Ejb_SinCreditoRai;
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevRai = anx.Ejb_Acum01NoRestSinDevRai;
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevRai = anx.Ejb_Acum01NoRestConDevRai;
                                distribucionAnexoDto.Dtr_Acum01RestSinDevRai = anx.Ejb_Acum01RestSinDevRai;
                                distribucionAnexoDto.Dtr_Acum01RestConDevRai = anx.Ejb_Acum01RestConDevRai;
                                distribucionAnexoDto.Dtr_Acum01CreditoIPERai = anx.Ejb_Acum01CreditoIPERai;
                                // Only the Acum01 NoRai pair goes through conversion; the Acum31
                                // NoRai amounts after it do not.
                                distribucionAnexoDto.Dtr_Acum01SinDevNoRai = (Int64)Convert.ToDecimal(anx.Ejb_Acum01SinDevNoRai);
                                distribucionAnexoDto.Dtr_Acum01ConDevNoRai = (Int64)Convert.ToDecimal(anx.Ejb_Acum01ConDevNoRai);
                                distribucionAnexoDto.Dtr_Acum31ConDevNoRai = anx.Ejb_Acum31ConDevNoRai;
                                distribucionAnexoDto.Dtr_Acum31SinDevNoRai = anx.Ejb_Acum31SinDevNoRai;
                                distribucionAnexoDto.Dtr_Acum31CreditoIPERai = anx.Ejb_Acum31CreditoIPERai;
                                distribucionAnexoDto.Dtr_CreditoImpTasaEx21LirRai = anx.Ejb_CreditoImpTasaEx21LirRai;
                                // The RaiAnio and DdanAnio amounts are converted here and scaled
                                // in the else branch.
                                distribucionAnexoDto.Dtr_ConCredito01RaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_ConCredito01RaiAnio);
                                distribucionAnexoDto.Dtr_ConCredito31RaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_ConCredito31RaiAnio);
                                distribucionAnexoDto.Dtr_ConCreditoIDPCVoluntarioRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_ConCreditoIDPCVoluntarioRaiAnio);
                                distribucionAnexoDto.Dtr_SinCreditoNoRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_SinCreditoNoRaiAnio);
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01NoRestSinDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01NoRestConDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum01RestSinDevRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01RestSinDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum01RestConDevRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01RestConDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum01CreditoIPERaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01CreditoIPERaiAnio);
                                distribucionAnexoDto.Dtr_Acum01SinDevRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01SinDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum01ConDevRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01ConDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum31ConDevRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum31ConDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum31SinDevRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum31SinDevRaiAnio);
                                distribucionAnexoDto.Dtr_Acum31CreditoIPERaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum31CreditoIPERaiAnio);
                                distribucionAnexoDto.Dtr_CreditoImpTasaEx21LirRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_CreditoImpTasaEx21LirRaiAnio);
                                distribucionAnexoDto.Dtr_ConCredito01DdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_ConCredito01DdanAnio);
                                distribucionAnexoDto.Dtr_ConCredito31DdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_ConCredito31DdanAnio);
                                distribucionAnexoDto.Dtr_ConCreditoIDPCVoluntarioDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_ConCreditoIDPCVoluntarioDdanAnio);
                                distribucionAnexoDto.Dtr_SinCreditoDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_SinCreditoDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01NoRestSinDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01NoRestConDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01RestSinDevDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01RestSinDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01RestConDevDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01RestConDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01CreditoIPEDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01CreditoIPEDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01SinDevDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01SinDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum01SinDevDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum01SinDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum31ConDevDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum31ConDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum31SinDevDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum31SinDevDdanAnio);
                                distribucionAnexoDto.Dtr_Acum31CreditoIPEDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_Acum31CreditoIPEDdanAnio);
                                distribucionAnexoDto.Dtr_CreditoImpTasaEx21LirDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_CreditoImpTasaEx21LirDdanAnio);
                                distribucionAnexoDto.Dtr_INRAnio = (Int64)Convert.ToDecimal(anx.Ejb_INRAnio);
                                distribucionAnexoDto.Dtr_OtrasRentasAnio = (Int64)Convert.ToDecimal(anx.Ejb_OtrasRentasAnio);
                                distribucionAnexoDto.Dtr_RentasRAPAnio = (Int64)Convert.ToDecimal(anx.Ejb_RentasRAPAnio);
                                distribucionAnexoDto.Dtr_RentasIsFutAnio = (Int64)Convert.ToDecimal(anx.Ejb_RentasIsFutAnio);
                                // The same column-to-property pairing as for dividend rows:
                                // RentasExcesoDistrD goes to Dtr_ExeDisDespro, RentasG31121983 to
                                // Dtr_Ren1983AfecISFUT and RentasCapPopu to Dtr_RenExeIGC. Each
                                // defaults to 0 when null.
                                distribucionAnexoDto.Dtr_ExeDisDespro = anx.Ejb_RentasExcesoDistrD ?? 0;
                                distribucionAnexoDto.Dtr_Ren1983AfecISFUT = anx.Ejb_RentasG31121983 ?? 0;
                                distribucionAnexoDto.Dtr_RenExeIGC = anx.Ejb_RentasCapPopu ?? 0;
                                distribucionAnexoDto.Dtr_ExeDisDesproAnio = (Int64)Convert.ToDecimal(anx.Ejb_RentasExcesoDistrD);
                                distribucionAnexoDto.Dtr_Ren1983AfecISFUTAnio = (Int64)Convert.ToDecimal(anx.Ejb_RentasG31121983);
                                distribucionAnexoDto.Dtr_RenExeIGCAnio = (Int64)Convert.ToDecimal(anx.Ejb_RentasCapPopu);
                                // The AcumNoRes2020 amounts are the last group of this branch.
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDev = (Int64)Convert.ToDecimal(anx.Ejb_AcumNoRes2020SinDev);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDev = (Int64)Convert.ToDecimal(anx.Ejb_AcumNoRes2020ConDev);
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDevNoImp = (Int64)Convert.ToDecimal(anx.Ejb_AcumNoRes2020SinDevNoImp);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDevNoImp = (Int64)Convert.ToDecimal(anx.Ejb_AcumNoRes2020ConDevNoImp);
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDevRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_AcumNoRes2020SinDevRaiAnio);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDevRaiAnio = (Int64)Convert.ToDecimal(anx.Ejb_AcumNoRes2020ConDevRaiAnio);
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDevDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_AcumNoRes2020SinDevDdanAnio);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDevDdanAnio = (Int64)Convert.ToDecimal(anx.Ejb_AcumNoRes2020ConDevDdanAnio);
                            }
                            else {
                                // Scaling here uses the factor for Ejb_Fecha's month, with halves
                                // rounded away from zero. With a factor of 1.25, 1,000 gives
                                // exactly 800, 1,001 gives 800.8 and becomes 801, and 1,001.875
                                // gives exactly 801.5 and becomes 802.
                                distribucionAnexoDto.DtrConCredito01 = (long)Math.Round(Convert.ToDecimal(anx.Ejb_ConCredito01) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrConCredito31 = (long)Math.Round(Convert.ToDecimal(anx.Ejb_ConCredito31) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrConCreditoIDPCVoluntario = (long)Math.Round(Convert.ToDecimal(anx.Ejb_ConCreditoIDPCVoluntario) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrSinCredito = (long)Math.Round(Convert.ToDecimal(anx.Ejb_SinCredito) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrRentasExentas = anx.Ejb_RentasExentas ?? 0;
                                distribucionAnexoDto.DtrINR = anx.Ejb_INR ?? 0;
                                distribucionAnexoDto.DtrOtrasRentas = anx.Ejb_OtrasRentas ?? 0;
                                distribucionAnexoDto.DtrRentasRAP = anx.Ejb_RentasRAP;
                                distribucionAnexoDto.DtrRentasIsFut = anx.Ejb_RentasIsFut ?? 0;
                                // The NoRest/Rest 01 amounts used only by these rows are scaled
                                // too.
                                distribucionAnexoDto.DtrAcumNoRestSinDev01 = (long)Math.Round(Convert.ToDecimal(anx.Ejb_AcumNoRestSinDev01) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcumNoRestConDev01 = (long)Math.Round(Convert.ToDecimal(anx.Ejb_AcumNoRestConDev01) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcumRestSinDev01 = (long)Math.Round(Convert.ToDecimal(anx.Ejb_AcumRestSinDev01) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcumRestConDev01 = (long)Math.Round(Convert.ToDecimal(anx.Ejb_AcumRestConDev01) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum01CreditoIPE = (long)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01CreditoIPE) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31ConDev = (long)Math.Round(Convert.ToDecimal(anx.Ejb_Acum31ConDev) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31SinDev = (long)Math.Round(Convert.ToDecimal(anx.Ejb_Acum31SinDev) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31CreditoIPE = (long)Math.Round(Convert.ToDecimal(anx.Ejb_Acum31CreditoIPE) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrCreditoImpTasaEx21Lir = (long)Math.Round(Convert.ToDecimal(anx.Ejb_CreditoImpTasaEx21Lir) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrDevCapitalArt17 = (long)Math.Round(Convert.ToDecimal(anx.Ejb_DevCapitalArt17) / factor, 0, MidpointRounding.AwayFromZero);
                                // These Ddan amounts stay unscaled, as in the other branch.
                                distribucionAnexoDto.DtrConCredito01Ddan = anx.Ejb_ConCredito01Ddan;
                                distribucionAnexoDto.DtrConCredito31Ddan = anx.Ejb_ConCredito31Ddan;
                                distribucionAnexoDto.DtrConCreditoIDPCVoluntarioDdan = anx.Ejb_ConCreditoIDPCVoluntarioDdan;
                                distribucionAnexoDto.DtrSinCreditoDdan = anx.Ejb_SinCreditoDdan;
                                // The Acum01 Ddan pair is the only Ddan group divided by the
                                // factor, matching the dividend loop.
                                distribucionAnexoDto.DtrAcum01SinDevDdan = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01SinDevDdan) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum01ConDevDdan = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01ConDevDdan) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31ConDevDdan = anx.Ejb_Acum31ConDevDdan;
                                distribucionAnexoDto.DtrAcum31SinDevDdan = anx.Ejb_Acum31SinDevDdan;
                                distribucionAnexoDto.DtrAcum31CreditoIPEDdan = anx.Ejb_Acum31CreditoIPEDdan;
                                distribucionAnexoDto.DtrCreditoImpTasaEx21LirDdan = anx.Ejb_CreditoImpTasaEx21LirDdan;
                                // The NoImp amounts, and DtrImputacionesRap after them, are
                                // scaled.
                                distribucionAnexoDto.DtrConCredito01NoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_ConCredito01NoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrConCredito31NoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_ConCredito31NoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrConCreditoIDPCVoluntarioNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_ConCreditoIDPCVoluntarioNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrSinCreditoNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_SinCreditoNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum01SinDevNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01SinDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum01ConDevNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01ConDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31ConDevNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum31ConDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31SinDevNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum31SinDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrAcum31CreditoIPENoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum31CreditoIPENoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.DtrCreditoImpTasaEx21LirNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_CreditoImpTasaEx21LirNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                // DtrImputacionesRap is scaled with the NoImp group.
                                distribucionAnexoDto.DtrImputacionesRap = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_ImputacionesRap) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevDdan = anx.Ejb_Acum01NoRestSinDevDdan;
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevDdan = anx.Ejb_Acum01NoRestConDevDdan;
                                distribucionAnexoDto.Dtr_Acum01RestSinDevDdan = anx.Ejb_Acum01RestSinDevDdan;
                                distribucionAnexoDto.Dtr_Acum01RestConDevDdan = anx.Ejb_Acum01RestConDevDdan;
                                distribucionAnexoDto.Dtr_Acum01CreditoIPEDdan = anx.Ejb_Acum01CreditoIPEDdan;
                                // The Acum01 NoRest/Rest NoImp amounts are scaled, while the Ddan
                                // ones just above are not.
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01NoRestSinDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01NoRestConDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01RestSinDevNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01RestSinDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01RestConDevNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01RestConDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01CreditoIPENoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01CreditoIPENoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                // The Rai amounts pass through unchanged.
                                distribucionAnexoDto.Dtr_ConCredito01Rai = anx.Ejb_ConCredito01Rai;
                                distribucionAnexoDto.Dtr_ConCredito31Rai = anx.Ejb_ConCredito31Rai;
                                distribucionAnexoDto.Dtr_ConCreditoIDPCVoluntarioRai = anx.Ejb_ConCreditoIDPCVoluntarioRai;
                                distribucionAnexoDto.Dtr_SinCreditoRai = anx.Ejb_SinCreditoRai;
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevRai = anx.Ejb_Acum01NoRestSinDevRai;
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevRai = anx.Ejb_Acum01NoRestConDevRai;
                                distribucionAnexoDto.Dtr_Acum01RestSinDevRai = anx.Ejb_Acum01RestSinDevRai;
                                distribucionAnexoDto.Dtr_Acum01RestConDevRai = anx.Ejb_Acum01RestConDevRai;
                                distribucionAnexoDto.Dtr_Acum01CreditoIPERai = anx.Ejb_Acum01CreditoIPERai;
                                // Among the NoRai amounts, only the Acum01 pair is scaled.
                                distribucionAnexoDto.Dtr_Acum01SinDevNoRai = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01SinDevNoRai) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01ConDevNoRai = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01ConDevNoRai) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31ConDevNoRai = anx.Ejb_Acum31ConDevNoRai;
                                distribucionAnexoDto.Dtr_Acum31SinDevNoRai = anx.Ejb_Acum31SinDevNoRai;
                                distribucionAnexoDto.Dtr_Acum31CreditoIPERai = anx.Ejb_Acum31CreditoIPERai;
                                distribucionAnexoDto.Dtr_CreditoImpTasaEx21LirRai = anx.Ejb_CreditoImpTasaEx21LirRai;
                                // All RaiAnio and DdanAnio amounts are divided by the factor.
                                distribucionAnexoDto.Dtr_ConCredito01RaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_ConCredito01RaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_ConCredito31RaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_ConCredito31RaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_ConCreditoIDPCVoluntarioRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_ConCreditoIDPCVoluntarioRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_SinCreditoNoRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_SinCreditoNoRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01NoRestSinDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01NoRestConDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01RestSinDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01RestSinDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01RestConDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01RestConDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01CreditoIPERaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01CreditoIPERaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01SinDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01SinDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01ConDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01ConDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31ConDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum31ConDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31SinDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum31SinDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31CreditoIPERaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum31CreditoIPERaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_CreditoImpTasaEx21LirRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_CreditoImpTasaEx21LirRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_ConCredito01DdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_ConCredito01DdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_ConCredito31DdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_ConCredito31DdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_ConCreditoIDPCVoluntarioDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_ConCreditoIDPCVoluntarioDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_SinCreditoDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_SinCreditoDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01NoRestSinDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01NoRestSinDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01NoRestConDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01NoRestConDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01RestSinDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01RestSinDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01RestConDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01RestConDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01CreditoIPEDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01CreditoIPEDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01SinDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01SinDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum01SinDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum01SinDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31ConDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum31ConDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31SinDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum31SinDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Acum31CreditoIPEDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_Acum31CreditoIPEDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_CreditoImpTasaEx21LirDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_CreditoImpTasaEx21LirDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                // The yearly rentas amounts are scaled, while the base ones near
                                // the top of this branch are not.
                                distribucionAnexoDto.Dtr_INRAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_INRAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_OtrasRentasAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_OtrasRentasAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_RentasRAPAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_RentasRAPAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_RentasIsFutAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_RentasIsFutAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                // Defaulted to 0 when null and left unscaled, as in the other
                                // branch.
                                distribucionAnexoDto.Dtr_ExeDisDespro = anx.Ejb_RentasExcesoDistrD ?? 0;
                                distribucionAnexoDto.Dtr_Ren1983AfecISFUT = anx.Ejb_RentasG31121983 ?? 0;
                                distribucionAnexoDto.Dtr_RenExeIGC = anx.Ejb_RentasCapPopu ?? 0;
                                distribucionAnexoDto.Dtr_ExeDisDesproAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_RentasExcesoDistrD) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_Ren1983AfecISFUTAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_RentasG31121983) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_RenExeIGCAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_RentasCapPopu) / factor, 0, MidpointRounding.AwayFromZero);
                                // The AcumNoRes2020 group holds the last scaled amounts for these
                                // rows.
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDev = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_AcumNoRes2020SinDev) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDev = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_AcumNoRes2020ConDev) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDevNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_AcumNoRes2020SinDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDevNoImp = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_AcumNoRes2020ConDevNoImp) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_AcumNoRes2020SinDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDevRaiAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_AcumNoRes2020ConDevRaiAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020SinDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_AcumNoRes2020SinDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                                distribucionAnexoDto.Dtr_AcumNoRes2020ConDevDdanAnio = (Int64)Math.Round(Convert.ToDecimal(anx.Ejb_AcumNoRes2020ConDevDdanAnio) / factor, 0, MidpointRounding.AwayFromZero);
                            }
                            // GlsConcepto and DivEjecBienes mark the row kind for these rows, in
                            // place of the GlsTipoTabla label that dividend rows use.
                            distribucionAnexoDto.GlsConcepto = "Ejecución de Bienes";
                            // DivEjecBienes is set only here; dividend rows leave it unset.
                            distribucionAnexoDto.DivEjecBienes = true;
                            // Appended after all dividend rows, so listado holds the dividends
                            // first and these rows after them.
                            listado.Add(distribucionAnexoDto);
                        }
                    }

                    // An inner join on IdPersona against the person Id. Each row is copied into a
                    // new DTO, with Rut, DvRut and Nombre (the latter from NombreBusqueda) taken
                    // from the person. Only the properties named in this initializer reach the
                    // caller, so a field added to the DTO or set in the loops above must also be
                    // added here. The nullable rentas fields get a 0 default again, and ToList
                    // runs the join while the unit of work is still open.
                    information = listado.Join(listPersona, com => com.IdPersona, per => per.Id,
                            (com, per) => new DistribucionRetiroAnexoDto
                            {
                                Orden = com.Orden,
                                DtrId = com.DtrId,
                                IdPersona = com.IdPersona,
                                SacId = com.SacId,
                                Secuencia = com.Secuencia,
                                DtrFecha = com.DtrFecha,
                                Rut = per.Rut,
                                DvRut = per.RutDv,
                                Nombre = per.NombreBusqueda,
                                DtrConcepto = com.DtrConcepto,
                                DtrMontoHistorico = com.DtrMontoHistorico,
                                DtrMontoActualizado = com.DtrMontoActualizado,
                                DtrTotal = com.DtrTotal,
                                DtrMonto = com.DtrMonto,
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
                                DtrAcumNoRestSinDev01 = com.DtrAcumNoRestSinDev01,
                                DtrAcumNoRestConDev01 = com.DtrAcumNoRestConDev01,
                                DtrAcumRestSinDev01 = com.DtrAcumRestSinDev01,
                                DtrAcumRestConDev01 = com.DtrAcumRestConDev01,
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
                                Dtr_ExeDisDespro = com.Dtr_ExeDisDespro ?? 0,
                                Dtr_Ren1983AfecISFUT = com.Dtr_Ren1983AfecISFUT ?? 0,
                                Dtr_RenExeIGC = com.Dtr_RenExeIGC ?? 0,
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
                                TasaTefFinal = com.TasaTefFinal,
                                DivEjecBienes = com.DivEjecBienes
                       }).ToList();
                }

                // Sorting by DtrId mixes dividend and ShrT_EjecucionBienes rows by id, and LINQ's
                // stable sort keeps build order among equal ids. When there are no rows at all,
                // the method returns an empty list, never null.
                return information.OrderBy(p => p.DtrId).ToList();
            }
            catch (Exception ex)
            {
                // The exception first goes through the "DAL" exception-handling policy and is then
                // always rethrown as SelnoRixException. Callers never receive a partial list; they get
                // this wrapper with the original exception as its inner exception.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
