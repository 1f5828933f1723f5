/*
 * Builds the historical withdrawal annex list, either for one partner or, when IdSocio is -1, for
 * all partners. It reads two tables: withdrawal rows from ShrT_DistribucionRetiro and
 * excess-balance rows from ShrT_SaldoExcesoRetiro. Each row becomes a DistribucionRetiroAnexoDto,
 * and most of its amounts are divided by a FactorIPC factor for AnnioComercial and rounded to
 * whole numbers. Both loops share one running Orden counter and one factor variable, and they
 * append to the same working list, withdrawals first and excess rows after. That list is
 * inner-joined with the person list to add RUT, check digit and name, then sorted by SacId,
 * keeping date order within each SacId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;


namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class DistribucionRetiroAnexoDal
    {
        /// <summary>
        /// IdSocio chooses whose withdrawals are read: -1 means every row, and any other value is
        /// matched against the shareholder's Per_Id. IdContribuyente filters only the
        /// excess-balance rows, and Rut narrows them further only when IdSocio is not -1.
        /// AnnioComercial sets the year of every factor lookup, while AnnioTributario only sets the
        /// date given to excess rows. Each call builds a new list, which is empty, not null, when
        /// no row from either source matches a person.
        /// </summary>
        public static List<DistribucionRetiroAnexoDto> ObtenerDistribucionRetiroAnexoRegBHist(int IdSocio, int Rut, int IdContribuyente, int AnnioTributario, int AnnioComercial)
        {
            // Every failure below ends in the catch and aborts the whole call. Causes include a
            // missing factor (SingleOrDefault returns null and .Valor throws), more than one
            // matching factor or person (SingleOrDefault throws), a factor of zero (decimal
            // division throws DivideByZeroException), and a tax year that yields an invalid
            // DateTime.
            try
            {
                // The taxpayer comes from the global VarGlobal.IdContribuyente, not from the
                // IdContribuyente parameter. Only its TipoRegimen is used, to decide whether
                // withdrawal amounts are scaled. A null DTO or a null TipoRegimen makes ToUpper
                // throw inside the withdrawal loop, and the call then ends through the catch.
                ContribuyenteDto contribuyenteDto = ContribuyenteDal.ObtenerContribuyente(VarGlobal.IdContribuyente);

                // listadoAux collects rows from both sources in the order they are built,
                // withdrawals first and excess rows after. It holds no person data yet; that is
                // added by the join.
                List<DistribucionRetiroAnexoDto> listadoAux = new List<DistribucionRetiroAnexoDto>();
                List<DistribucionRetiroAnexoDto> listado = new List<DistribucionRetiroAnexoDto>();

                // Persons are loaded once, with a default FiltroDto, before any table is read.
                // They supply Rut, RutDv and NombreBusqueda in the final join, and they also
                // decide which rows survive it.
                List<PersonaDto> personas = PersonaDal.ObtenerPersona(new FiltroDto());

                // factorActualizacion is shared by both loops. It is overwritten for each row
                // before any division and reset to 0 between the two phases.
                decimal factorActualizacion = 0;
                decimal actualizadoTef = 0;
                decimal actualizadoTefFinal = 0;

                // orden numbers rows across both sources and is never reset. If three withdrawal
                // rows are built, the first excess row gets 4. Because it is a short, it wraps to
                // negative after 32767 rows in an unchecked context.
                short orden = 0;

                // The unit of work stays open until the join has been materialised with ToList.
                // Any deferred queries built from it are therefore enumerated while it is still
                // alive.
                using (var unitOfWork = new UnitOfWork())
                {
                    //Traemos los datos de ShrT_DistribucionRetiro
                    IEnumerable<ShrT_DistribucionRetiro> distribucionRetiroBD;
                    // -1 is the sentinel for every partner, and in that case the withdrawal query
                    // has no partner or taxpayer filter at all.
                    if (IdSocio == -1)
                    {
                        // Of the two OrderBy calls in a row, the later one sets the main key, so
                        // rows are primarily in Dtr_Fecha order. The final list is sorted again
                        // before returning.
                        distribucionRetiroBD = unitOfWork.ShrT_DistribucionRetiro.GetAll().OrderBy(x => x.ShrT_SocioAccionista.Per_Id).OrderBy(x => x.Dtr_Fecha);
                    }
                    else
                    {
                        // Here the partner is matched through the shareholder's Per_Id, the same
                        // value later written to IdPersona and joined against personas.
                        distribucionRetiroBD = unitOfWork.ShrT_DistribucionRetiro.GetAll().Where(p => p.ShrT_SocioAccionista.Per_Id == IdSocio).OrderBy(x => x.Dtr_Fecha);
                    }

                    // If no withdrawal rows exist, this block is skipped and orden stays 0, so
                    // excess rows are then numbered from 1.
                    if (distribucionRetiroBD.Any())
                    {
                        // Every withdrawal produces exactly one row, whatever its amounts. There
                        // is no positive-total gate here, unlike the excess loop.
                        foreach (var det in distribucionRetiroBD)
                        {
                            // orden is incremented before it is used, so numbering starts at 1.
                            orden++;

                            // Identity, date, concept and the plain amount columns are copied
                            // unchanged. SacId is set only for withdrawal rows, and that matters
                            // for the final sort.
                            DistribucionRetiroAnexoDto obj = new DistribucionRetiroAnexoDto()
                            {
                                Orden = orden,
                                DtrId = det.Dtr_Id,
                                SacId = det.Sac_Id,
                                DtrFecha = det.Dtr_Fecha,
                                DtrConcepto = det.Dtr_Concepto,
                                DtrMontoHistorico = det.Dtr_MontoHistorico,
                                DtrMontoActualizado = det.Dtr_MontoActualizado,
                                DtrImputarIsfut = det.Dtr_ImputarIsfut,
                                DtrTotal = det.Dtr_Total,
                            };

                            // Only concepts 2 and 3 get a label. Any other DtrConcepto leaves
                            // GlsConcepto at its default, and the join copies that default as is.
                            if (obj.DtrConcepto == 2) obj.GlsConcepto = "Prestamos";
                            if (obj.DtrConcepto == 3) obj.GlsConcepto = "Ejecución Bs. En Gtia.";
                            
                            // The factor month comes from the withdrawal's own date, but the year
                            // is always AnnioComercial, not the date's year. A withdrawal dated in
                            // March therefore uses month 3 of AnnioComercial, whichever year it
                            // falls in.
                            int month = det.Dtr_Fecha.Month;

                            // SingleOrDefault throws if more than one factor matches and returns
                            // null if none does. In the null case, reading .Valor throws
                            // NullReferenceException, which reaches the catch and aborts the whole
                            // list.
                            FactorDto factorOrigen = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, month).SingleOrDefault();
                            factorActualizacion = factorOrigen.Valor;

                            // For a regime that passes the In check against "14 D3", the factor is
                            // forced to 1. Every division below then leaves the amount unchanged,
                            // and Convert.ToInt64 only rounds it to a whole number.
                            if (contribuyenteDto.TipoRegimen.ToUpper().In("14 D3"))
                            {
                                factorActualizacion = 1;
                            }

                            // Scaling rule used throughout: divide by the factor, then apply
                            // Convert.ToInt64, which rounds to the nearest integer and sends exact
                            // halves to the even neighbour. With a factor of 1.05, 1,050,000
                            // becomes 1,000,000. With a factor of 1.2, 1,000 gives 833.33 and
                            // becomes 833. A quotient of 2.5 becomes 2.
                            obj.DtrConCredito01 = Convert.ToInt64((det.Dtr_ConCredito01 / factorActualizacion));
                            obj.DtrConCredito31 = Convert.ToInt64((det.Dtr_ConCredito31 / factorActualizacion));
                            obj.DtrConCreditoIDPCVoluntario = Convert.ToInt64((det.Dtr_ConCreditoIDPCVoluntario / factorActualizacion));
                            obj.DtrSinCredito = Convert.ToInt64((det.Dtr_SinCredito / factorActualizacion));
                            // These income fields are copied without scaling, and ?? 0 turns a
                            // null column into 0. DtrRentasRAP is copied without a null fallback,
                            // here and again in the join.
                            obj.DtrRentasExentas = (det.Dtr_RentasExentas ?? 0);
                            obj.DtrINR = (det.Dtr_INR ?? 0);
                            obj.DtrOtrasRentas = (det.Dtr_OtrasRentas ?? 0);
                            obj.DtrRentasRAP = (det.Dtr_RentasRAP);
                            obj.DtrRentasIsFut = (det.Dtr_RentasIsFut ?? 0);
                            obj.Dtr_ExeDisDespro = (det.Dtr_RentasExcesoDistrD ?? 0);
                            obj.Dtr_Ren1983AfecISFUT = (det.Dtr_RentasG31121983 ?? 0);
                            obj.Dtr_RenExeIGC = (det.Dtr_RentasCapPopu ?? 0);

                            // Each amount is divided and rounded on its own, so a sum of rounded
                            // parts can differ from the rounded sum. For example, two quotients of
                            // 2.5 round to 2 each, giving 4, while their exact sum is 5.
                            obj.DtrAcum01SinDev = Convert.ToInt64((det.Dtr_Acum01SinDev / factorActualizacion));
                            obj.DtrAcum01ConDev = Convert.ToInt64((det.Dtr_Acum01ConDev / factorActualizacion));
                            obj.DtrAcum01CreditoIPE = Convert.ToInt64((det.Dtr_Acum01CreditoIPE / factorActualizacion));
                            obj.DtrAcum31ConDev = Convert.ToInt64((det.Dtr_Acum31ConDev / factorActualizacion));
                            obj.DtrAcum31SinDev = Convert.ToInt64((det.Dtr_Acum31SinDev / factorActualizacion));
                            obj.DtrAcum31CreditoIPE = Convert.ToInt64((det.Dtr_Acum31CreditoIPE / factorActualizacion));
                            obj.DtrCreditoImpTasaEx21Lir = Convert.ToInt64((det.Dtr_CreditoImpTasaEx21Lir / factorActualizacion));
                            obj.DtrDevCapitalArt17 = Convert.ToInt64((det.Dtr_DevCapitalArt17 / factorActualizacion));

                            // IdPersona is the join key used later. It comes from the shareholder
                            // navigation, so a withdrawal whose shareholder's Per_Id is missing
                            // from personas is dropped from the result.
                            obj.IdPersona = det.ShrT_SocioAccionista.Per_Id;
                            
                            // These four Ddan columns are copied as stored, without division. In
                            // the Ddan block below only the two Acum01 columns are scaled; the
                            // Acum31 and 21 Lir Ddan columns are also copied as stored.
                            obj.DtrConCredito01Ddan = det.Dtr_ConCredito01Ddan;
                            obj.DtrConCredito31Ddan = det.Dtr_ConCredito31Ddan;
                            obj.DtrConCreditoIDPCVoluntarioDdan = det.Dtr_ConCreditoIDPCVoluntarioDdan;
                            obj.DtrSinCreditoDdan = det.Dtr_SinCreditoDdan;

                            obj.DtrAcum01SinDevDdan = Convert.ToInt64((det.Dtr_Acum01SinDevDdan / factorActualizacion));
                            obj.DtrAcum01ConDevDdan = Convert.ToInt64((det.Dtr_Acum01ConDevDdan / factorActualizacion));
                            obj.DtrAcum31ConDevDdan = det.Dtr_Acum31ConDevDdan;
                            obj.DtrAcum31SinDevDdan = det.Dtr_Acum31SinDevDdan;
                            obj.DtrAcum31CreditoIPEDdan = det.Dtr_Acum31CreditoIPEDdan;
                            obj.DtrCreditoImpTasaEx21LirDdan = det.Dtr_CreditoImpTasaEx21LirDdan;

                            // All NoImp columns are scaled here, whereas the excess branch sets
                            // the first ten of them to 0.
                            obj.DtrConCredito01NoImp = Convert.ToInt64((det.Dtr_ConCredito01NoImp / factorActualizacion));
                            obj.DtrConCredito31NoImp = Convert.ToInt64((det.Dtr_ConCredito31NoImp / factorActualizacion));
                            obj.DtrConCreditoIDPCVoluntarioNoImp = Convert.ToInt64((det.Dtr_ConCreditoIDPCVoluntarioNoImp / factorActualizacion));
                            obj.DtrSinCreditoNoImp = Convert.ToInt64((det.Dtr_SinCreditoNoImp / factorActualizacion));
                            obj.DtrAcum01SinDevNoImp = Convert.ToInt64((det.Dtr_Acum01SinDevNoImp / factorActualizacion));
                            obj.DtrAcum01ConDevNoImp = Convert.ToInt64((det.Dtr_Acum01ConDevNoImp / factorActualizacion));
                            obj.DtrAcum31ConDevNoImp = Convert.ToInt64((det.Dtr_Acum31ConDevNoImp / factorActualizacion));
                            obj.DtrAcum31SinDevNoImp = Convert.ToInt64((det.Dtr_Acum31SinDevNoImp / factorActualizacion));
                            obj.DtrAcum31CreditoIPENoImp = Convert.ToInt64((det.Dtr_Acum31CreditoIPENoImp / factorActualizacion));
                            obj.DtrCreditoImpTasaEx21LirNoImp = Convert.ToInt64((det.Dtr_CreditoImpTasaEx21LirNoImp / factorActualizacion));

                            obj.DtrImputacionesRap = Convert.ToInt64((det.Dtr_ImputacionesRap / factorActualizacion));

                            // The restricted and non-restricted 01 Ddan breakdown is copied
                            // unscaled here. The excess branch instead scales three of these five
                            // columns, the two NoRest ones and CreditoIPE.
                            obj.Dtr_Acum01NoRestSinDevDdan = det.Dtr_Acum01NoRestSinDevDdan;
                            obj.Dtr_Acum01NoRestConDevDdan = det.Dtr_Acum01NoRestConDevDdan;
                            obj.Dtr_Acum01RestSinDevDdan = det.Dtr_Acum01RestSinDevDdan;
                            obj.Dtr_Acum01RestConDevDdan = det.Dtr_Acum01RestConDevDdan;
                            obj.Dtr_Acum01CreditoIPEDdan = det.Dtr_Acum01CreditoIPEDdan;

                            // These five NoImp breakdown columns are scaled and rounded in both
                            // branches.
                            obj.Dtr_Acum01NoRestSinDevNoImp = Convert.ToInt64(det.Dtr_Acum01NoRestSinDevNoImp / factorActualizacion);
                            obj.Dtr_Acum01NoRestConDevNoImp = Convert.ToInt64(det.Dtr_Acum01NoRestConDevNoImp / factorActualizacion);
                            obj.Dtr_Acum01RestSinDevNoImp = Convert.ToInt64(det.Dtr_Acum01RestSinDevNoImp / factorActualizacion);
                            obj.Dtr_Acum01RestConDevNoImp = Convert.ToInt64(det.Dtr_Acum01RestConDevNoImp / factorActualizacion);
                            obj.Dtr_Acum01CreditoIPENoImp = Convert.ToInt64(det.Dtr_Acum01CreditoIPENoImp / factorActualizacion);

                            // The Rai columns keep their stored values. Among the NoRai and Rai
                            // group that follows, only the two Acum01 NoRai columns are scaled.
                            obj.Dtr_ConCredito01Rai = det.Dtr_ConCredito01Rai;
                            obj.Dtr_ConCredito31Rai = det.Dtr_ConCredito31Rai;
                            obj.Dtr_ConCreditoIDPCVoluntarioRai = det.Dtr_ConCreditoIDPCVoluntarioRai;
                            obj.Dtr_SinCreditoRai = det.Dtr_SinCreditoRai;
                            obj.Dtr_Acum01NoRestSinDevRai = det.Dtr_Acum01NoRestSinDevRai;
                            obj.Dtr_Acum01NoRestConDevRai = det.Dtr_Acum01NoRestConDevRai;
                            obj.Dtr_Acum01RestSinDevRai = det.Dtr_Acum01RestSinDevRai;
                            obj.Dtr_Acum01RestConDevRai = det.Dtr_Acum01RestConDevRai;
                            obj.Dtr_Acum01CreditoIPERai = det.Dtr_Acum01CreditoIPERai;

                            obj.Dtr_Acum01SinDevNoRai = Convert.ToInt64(det.Dtr_Acum01SinDevNoRai / factorActualizacion);
                            obj.Dtr_Acum01ConDevNoRai = Convert.ToInt64(det.Dtr_Acum01ConDevNoRai / factorActualizacion);
                            obj.Dtr_Acum31ConDevNoRai = det.Dtr_Acum31ConDevNoRai;
                            obj.Dtr_Acum31SinDevNoRai = det.Dtr_Acum31SinDevNoRai;
                            obj.Dtr_Acum31CreditoIPERai = det.Dtr_Acum31CreditoIPERai;
                            obj.Dtr_CreditoImpTasaEx21LirRai = det.Dtr_CreditoImpTasaEx21LirRai;

                            // From here to the 2020 accumulations, every yearly Anio column is
                            // divided by the factor and rounded.
                            obj.Dtr_ConCredito01RaiAnio = Convert.ToInt64(det.Dtr_ConCredito01RaiAnio / factorActualizacion);
                            obj.Dtr_ConCredito31RaiAnio = Convert.ToInt64(det.Dtr_ConCredito31RaiAnio / factorActualizacion);
                            obj.Dtr_ConCreditoIDPCVoluntarioRaiAnio = Convert.ToInt64(det.Dtr_ConCreditoIDPCVoluntarioRaiAnio / factorActualizacion);
                            obj.Dtr_SinCreditoNoRaiAnio = Convert.ToInt64(det.Dtr_SinCreditoNoRaiAnio / factorActualizacion);
                            obj.Dtr_Acum01NoRestSinDevRaiAnio = Convert.ToInt64(det.Dtr_Acum01NoRestSinDevRaiAnio / factorActualizacion);
                            obj.Dtr_Acum01NoRestConDevRaiAnio = Convert.ToInt64(det.Dtr_Acum01NoRestConDevRaiAnio / factorActualizacion);
                            obj.Dtr_Acum01RestSinDevRaiAnio = Convert.ToInt64(det.Dtr_Acum01RestSinDevRaiAnio / factorActualizacion);
                            obj.Dtr_Acum01RestConDevRaiAnio = Convert.ToInt64(det.Dtr_Acum01RestConDevRaiAnio / factorActualizacion);
                            obj.Dtr_Acum01CreditoIPERaiAnio = Convert.ToInt64(det.Dtr_Acum01CreditoIPERaiAnio / factorActualizacion);
                            obj.Dtr_Acum01SinDevRaiAnio = Convert.ToInt64(det.Dtr_Acum01SinDevRaiAnio / factorActualizacion);
                            obj.Dtr_Acum01ConDevRaiAnio = Convert.ToInt64(det.Dtr_Acum01ConDevRaiAnio / factorActualizacion);
                            obj.Dtr_Acum31ConDevRaiAnio = Convert.ToInt64(det.Dtr_Acum31ConDevRaiAnio / factorActualizacion);
                            obj.Dtr_Acum31SinDevRaiAnio = Convert.ToInt64(det.Dtr_Acum31SinDevRaiAnio / factorActualizacion);
                            obj.Dtr_Acum31CreditoIPERaiAnio = Convert.ToInt64(det.Dtr_Acum31CreditoIPERaiAnio / factorActualizacion);
                            obj.Dtr_CreditoImpTasaEx21LirRaiAnio = Convert.ToInt64(det.Dtr_CreditoImpTasaEx21LirRaiAnio / factorActualizacion);

                            obj.Dtr_ConCredito01DdanAnio = Convert.ToInt64(det.Dtr_ConCredito01DdanAnio / factorActualizacion);
                            obj.Dtr_ConCredito31DdanAnio = Convert.ToInt64(det.Dtr_ConCredito31DdanAnio / factorActualizacion);
                            obj.Dtr_ConCreditoIDPCVoluntarioDdanAnio = Convert.ToInt64(det.Dtr_ConCreditoIDPCVoluntarioDdanAnio / factorActualizacion);
                            obj.Dtr_SinCreditoDdanAnio = Convert.ToInt64(det.Dtr_SinCreditoDdanAnio / factorActualizacion);
                            obj.Dtr_Acum01NoRestSinDevDdanAnio = Convert.ToInt64(det.Dtr_Acum01NoRestSinDevDdanAnio / factorActualizacion);
                            obj.Dtr_Acum01NoRestConDevDdanAnio = Convert.ToInt64(det.Dtr_Acum01NoRestConDevDdanAnio / factorActualizacion);
                            obj.Dtr_Acum01RestSinDevDdanAnio = Convert.ToInt64(det.Dtr_Acum01RestSinDevDdanAnio / factorActualizacion);
                            obj.Dtr_Acum01RestConDevDdanAnio = Convert.ToInt64(det.Dtr_Acum01RestConDevDdanAnio / factorActualizacion);
                            obj.Dtr_Acum01CreditoIPEDdanAnio = Convert.ToInt64(det.Dtr_Acum01CreditoIPEDdanAnio / factorActualizacion);
                            obj.Dtr_Acum01SinDevDdanAnio = Convert.ToInt64(det.Dtr_Acum01SinDevDdanAnio / factorActualizacion);
                            obj.Dtr_Acum31ConDevDdanAnio = Convert.ToInt64(det.Dtr_Acum31ConDevDdanAnio / factorActualizacion);
                            obj.Dtr_Acum31SinDevDdanAnio = Convert.ToInt64(det.Dtr_Acum31SinDevDdanAnio / factorActualizacion);
                            obj.Dtr_Acum31CreditoIPEDdanAnio = Convert.ToInt64(det.Dtr_Acum31CreditoIPEDdanAnio / factorActualizacion);
                            obj.Dtr_CreditoImpTasaEx21LirDdanAnio = Convert.ToInt64(det.Dtr_CreditoImpTasaEx21LirDdanAnio / factorActualizacion);

                            obj.Dtr_RentasExentasAnio = Convert.ToInt64(det.Dtr_RentasExentasAnio / factorActualizacion);
                            obj.Dtr_INRAnio = Convert.ToInt64(det.Dtr_INRAnio / factorActualizacion);
                            obj.Dtr_OtrasRentasAnio = Convert.ToInt64(det.Dtr_OtrasRentasAnio / factorActualizacion);
                            obj.Dtr_RentasRAPAnio = Convert.ToInt64(det.Dtr_RentasRAPAnio / factorActualizacion);
                            obj.Dtr_RentasIsFutAnio = Convert.ToInt64(det.Dtr_RentasIsFutAnio / factorActualizacion);
                            // The yearly versions of the renamed income fields read the same
                            // source columns as their non-yearly counterparts, but unlike those
                            // they are scaled and rounded.
                            obj.Dtr_ExeDisDesproAnio = Convert.ToInt64(det.Dtr_RentasExcesoDistrDAnio / factorActualizacion);
                            obj.Dtr_Ren1983AfecISFUTAnio = Convert.ToInt64(det.Dtr_RentasG31121983Anio / factorActualizacion);
                            obj.Dtr_RenExeIGCAnio = Convert.ToInt64(det.Dtr_RentasCapPopuAnio / factorActualizacion);

                            obj.Dtr_AcumNoRes2020SinDev = Convert.ToInt64(det.Dtr_AcumNoRes2020SinDev / factorActualizacion);
                            obj.Dtr_AcumNoRes2020ConDev = Convert.ToInt64(det.Dtr_AcumNoRes2020ConDev / factorActualizacion);
                            obj.Dtr_AcumNoRes2020SinDevNoImp = Convert.ToInt64(det.Dtr_AcumNoRes2020SinDevNoImp / factorActualizacion);
                            obj.Dtr_AcumNoRes2020ConDevNoImp = Convert.ToInt64(det.Dtr_AcumNoRes2020ConDevNoImp / factorActualizacion);
                            obj.Dtr_AcumNoRes2020SinDevRaiAnio = Convert.ToInt64(det.Dtr_AcumNoRes2020SinDevRaiAnio / factorActualizacion);
                            obj.Dtr_AcumNoRes2020ConDevRaiAnio = Convert.ToInt64(det.Dtr_AcumNoRes2020ConDevRaiAnio / factorActualizacion);
                            obj.Dtr_AcumNoRes2020SinDevDdanAnio = Convert.ToInt64(det.Dtr_AcumNoRes2020SinDevDdanAnio / factorActualizacion);
                            obj.Dtr_AcumNoRes2020ConDevDdanAnio = Convert.ToInt64(det.Dtr_AcumNoRes2020ConDevDdanAnio / factorActualizacion);

                            // Only withdrawal rows are labelled "Retiro". Excess rows leave
                            // GlsTipoTabla at its default, so after the join the two kinds of row
                            // differ in this field.
                            obj.GlsTipoTabla = "Retiro";
                            // Context variables 4 and 5 are fetched again for every row of both
                            // loops. Their ValorDecimal values are stored on each row unchanged.
                            obj.TasaTefInicial = VariableContextoDal.ObtenerVariableContexto(4).ValorDecimal;
                            obj.TasaTefFinal = VariableContextoDal.ObtenerVariableContexto(5).ValorDecimal;

                            listadoAux.Add(obj);
                        }
                    }

                    // The factor is reset between phases. Each excess row assigns it again before
                    // dividing, so this 0 is never used as a divisor.
                    factorActualizacion = 0;

                    //Traemos los datos del Saldo Exceso Retiro
                    IEnumerable<ShrT_SaldoExcesoRetiro> excesoRetiroBD;
                    // For excess balances the -1 sentinel keeps only the taxpayer filter. Any
                    // other IdSocio adds a match of Exc_Rut against the Rut parameter, and IdSocio
                    // itself is never compared here.
                    if (IdSocio == -1)
                    {
                        excesoRetiroBD = unitOfWork.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == IdContribuyente);
                    }
                    else
                    {
                        excesoRetiroBD = unitOfWork.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == IdContribuyente && p.Exc_Rut == Rut);
                    }

                    // annioExceso and fechaExceso are computed only when at least one excess row
                    // exists, and then only once.
                    if (excesoRetiroBD.Any())
                    {
                        // Every excess row is dated 31 December of AnnioTributario minus 2, so a
                        // tax year T yields year T-2. A tax year of 2 or less makes the DateTime
                        // constructor throw ArgumentOutOfRangeException, which ends in the catch.
                        int annioExceso = AnnioTributario - 2;
                        // The date is built from its parts, so the current culture does not affect it.
                        DateTime fechaExceso = new DateTime(annioExceso, 12, 31);

                        foreach (var objEnt in excesoRetiroBD)
                        {
                            // The gate sums 27 columns, each rounded to a whole number first. They
                            // are the plain income fields, the four Ddan and four Rai credit
                            // columns with their Anio versions, the RAP imputations and the yearly
                            // income fields. The unsuffixed credit columns and the accumulations
                            // are left out, so a row whose only amount is in Exc_ConCredito01 is
                            // skipped.
                            long checkTotalExceso = Convert.ToInt64(objEnt.Exc_RentasExentas) +
                                                             Convert.ToInt64(objEnt.Exc_INR) +
                                                             Convert.ToInt64(objEnt.Exc_OtrasRentas) +
                                                             Convert.ToInt64(objEnt.Exc_RentasRAP) +
                                                             Convert.ToInt64(objEnt.Exc_RentasIsFut) +
                                                             Convert.ToInt64(objEnt.Exc_ConCredito01Ddan) +
                                                             Convert.ToInt64(objEnt.Exc_ConCredito31Ddan) +
                                                             Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioDdan) +
                                                             Convert.ToInt64(objEnt.Exc_SinCreditoDdan) +
                                                             Convert.ToInt64(objEnt.Exc_ImputacionesRap) +
                                                             Convert.ToInt64(objEnt.Exc_ConCredito01DdanAnio) +
                                                             Convert.ToInt64(objEnt.Exc_ConCredito31DdanAnio) +
                                                             Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioDdanAnio) +
                                                             Convert.ToInt64(objEnt.Exc_SinCreditoDdanAnio) +
                                                             Convert.ToInt64(objEnt.Exc_ConCredito01Rai) +
                                                             Convert.ToInt64(objEnt.Exc_ConCredito31Rai) +
                                                             Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioRai) +
                                                             Convert.ToInt64(objEnt.Exc_SinCreditoRai) +
                                                             Convert.ToInt64(objEnt.Exc_ConCredito01RaiAnio) +
                                                             Convert.ToInt64(objEnt.Exc_ConCredito31RaiAnio) +
                                                             Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioRaiAnio) +
                                                             Convert.ToInt64(objEnt.Exc_SinCreditoNoRaiAnio) +
                                                             Convert.ToInt64(objEnt.Exc_RentasExentasAnio) +
                                                             Convert.ToInt64(objEnt.Exc_INRAnio) +
                                                             Convert.ToInt64(objEnt.Exc_OtrasRentasAnio) +
                                                             Convert.ToInt64(objEnt.Exc_RentasRAPAnio) +
                                                             Convert.ToInt64(objEnt.Exc_RentasIsFutAnio);

                            // Only a strictly positive sum lets the row in. Values of +100 and
                            // -100 cancel to 0 and drop the row, and so does an all-zero row.
                            if (checkTotalExceso > 0)
                            {
                                // This is the counter shared with the withdrawal loop, so excess
                                // rows continue its numbering. Rows that fail the gate do not use
                                // up a number.
                                orden++;

                                // DtrId carries the excess row's Exc_Id. SacId, DtrConcepto and
                                // GlsConcepto are not set, so they stay at their defaults through
                                // the join and in the final SacId sort.
                                DistribucionRetiroAnexoDto obj = new DistribucionRetiroAnexoDto()
                                {
                                    Orden = orden,
                                    DtrId = objEnt.Exc_Id,
                                    DtrFecha = fechaExceso,
                                    DtrTotal = objEnt.Exc_Total
                                };

                                int month = fechaExceso.Month;

                                // This lookup uses month 0 instead of a calendar month, with the
                                // same AnnioComercial. The regime check that forces 1 for
                                // withdrawals is not applied here, and the lookup is repeated for
                                // every excess row.
                                FactorDto factorOrigen = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, 0).SingleOrDefault();
                                factorActualizacion = factorOrigen.Valor;

                                // These amounts follow the same divide-then-round rule as
                                // withdrawals, using the month-0 factor.
                                obj.DtrConCredito01 = Convert.ToInt64((objEnt.Exc_ConCredito01 / factorActualizacion));
                                obj.DtrConCredito31 = Convert.ToInt64((objEnt.Exc_ConCredito31 / factorActualizacion));
                                obj.DtrConCreditoIDPCVoluntario = Convert.ToInt64((objEnt.Exc_ConCreditoIDPCVoluntario / factorActualizacion));
                                obj.DtrSinCredito = Convert.ToInt64((objEnt.Exc_SinCredito / factorActualizacion));
                                obj.DtrRentasExentas = (objEnt.Exc_RentasExentas ?? 0);
                                obj.DtrINR = (objEnt.Exc_INR ?? 0);
                                obj.DtrOtrasRentas = (objEnt.Exc_OtrasRentas ?? 0);
                                // For excess rows, these output income fields are filled from the
                                // matching source columns, as in the withdrawal branch.
                                // Dtr_Ren1983AfecISFUT takes Exc_RentasG31121983, Dtr_RenExeIGC takes
                                // Exc_RentasCapPopu, and Dtr_ExeDisDespro takes Exc_RentasExcesoDistrD.
                                obj.Dtr_Ren1983AfecISFUT = (objEnt.Exc_RentasG31121983 ?? 0);
                                obj.Dtr_RenExeIGC = (objEnt.Exc_RentasCapPopu ?? 0);
                                obj.Dtr_ExeDisDespro = (objEnt.Exc_RentasExcesoDistrD ?? 0);
                                obj.DtrRentasRAP = (objEnt.Exc_RentasRAP);
                                obj.DtrRentasIsFut = (objEnt.Exc_RentasIsFut ?? 0);

                                // Two accumulated 01 outputs read columns with different names:
                                // DtrAcum01SinDev takes Exc_AcumNoRestSinDev01, and
                                // DtrAcum01ConDev takes Exc_AcumNoRestConDev01.
                                obj.DtrAcum01SinDev = Convert.ToInt64((objEnt.Exc_AcumNoRestSinDev01 / factorActualizacion));
                                obj.DtrAcum01ConDev = Convert.ToInt64((objEnt.Exc_AcumNoRestConDev01 / factorActualizacion));
                                obj.DtrAcum01CreditoIPE = Convert.ToInt64((objEnt.Exc_Acum01CreditoIPE / factorActualizacion));
                                obj.DtrAcum31ConDev = Convert.ToInt64((objEnt.Exc_Acum31ConDev / factorActualizacion));
                                obj.DtrAcum31SinDev = Convert.ToInt64((objEnt.Exc_Acum31SinDev / factorActualizacion));
                                obj.DtrAcum31CreditoIPE = Convert.ToInt64((objEnt.Exc_Acum31CreditoIPE / factorActualizacion));
                                obj.DtrCreditoImpTasaEx21Lir = Convert.ToInt64((objEnt.Exc_CreditoImpTasaEx21Lir / factorActualizacion));
                                obj.DtrDevCapitalArt17 = Convert.ToInt64((objEnt.Exc_DevCapitalArt17 / factorActualizacion));

                                // A separate unit of work is opened and disposed for every excess
                                // row. It resolves the person by matching Per_Rut to the row's
                                // Exc_Rut.
                                using (UoWBdRabCc unitOfWorkAbc = new UoWBdRabCc())
                                {
                                    // SingleOrDefault throws when two persons share the RUT, which
                                    // ends the call through the catch. With no match, IdPersona
                                    // keeps its default, and the row survives the join only if
                                    // some person's Id equals that default.
                                    var objEntCrossCut = unitOfWorkAbc.ShrT_Persona.GetAll().Where(p => p.Per_Rut == objEnt.Exc_Rut).SingleOrDefault();
                                    if(objEntCrossCut != null)
                                    {
                                        obj.IdPersona = objEntCrossCut.Per_Id;
                                    }
                                }

                                obj.DtrConCredito01Ddan = objEnt.Exc_ConCredito01Ddan;
                                obj.DtrConCredito31Ddan = objEnt.Exc_ConCredito31Ddan;
                                obj.DtrConCreditoIDPCVoluntarioDdan = objEnt.Exc_ConCreditoIDPCVoluntarioDdan;
                                obj.DtrSinCreditoDdan = objEnt.Exc_SinCreditoDdan;

                                // In this block only the two Acum01 Ddan columns are scaled. The
                                // Acum31 and 21 Lir Ddan columns are copied as stored, as in the
                                // withdrawal branch.
                                obj.DtrAcum01SinDevDdan = Convert.ToInt64((objEnt.Exc_Acum01SinDevDdan / factorActualizacion));
                                obj.DtrAcum01ConDevDdan = Convert.ToInt64((objEnt.Exc_Acum01ConDevDdan / factorActualizacion));
                                obj.DtrAcum31ConDevDdan = objEnt.Exc_Acum31ConDevDdan;
                                obj.DtrAcum31SinDevDdan = objEnt.Exc_Acum31SinDevDdan;
                                obj.DtrAcum31CreditoIPEDdan = objEnt.Exc_Acum31CreditoIPEDdan;
                                obj.DtrCreditoImpTasaEx21LirDdan = objEnt.Exc_CreditoImpTasaEx21LirDdan;

                                // Excess rows always report 0 for these ten NoImp columns,
                                // whatever the source row holds. The five Acum01 NoImp breakdown
                                // columns further down are still filled and scaled from the
                                // source.
                                obj.DtrConCredito01NoImp = 0;
                                obj.DtrConCredito31NoImp = 0;
                                obj.DtrConCreditoIDPCVoluntarioNoImp = 0;
                                obj.DtrSinCreditoNoImp = 0;
                                obj.DtrAcum01SinDevNoImp = 0;
                                obj.DtrAcum01ConDevNoImp = 0;
                                obj.DtrAcum31ConDevNoImp = 0;
                                obj.DtrAcum31SinDevNoImp = 0;
                                obj.DtrAcum31CreditoIPENoImp = 0;
                                obj.DtrCreditoImpTasaEx21LirNoImp = 0;

                                obj.DtrImputacionesRap = Convert.ToInt64((objEnt.Exc_ImputacionesRap / factorActualizacion));

                                // Unlike the withdrawal branch, the NoRest and CreditoIPE Ddan
                                // columns are scaled here, while the two Rest columns are copied.
                                obj.Dtr_Acum01NoRestSinDevDdan = Convert.ToInt64(objEnt.Exc_Acum01NoRestSinDevDdan / factorActualizacion);
                                obj.Dtr_Acum01NoRestConDevDdan = Convert.ToInt64(objEnt.Exc_Acum01NoRestConDevDdan / factorActualizacion);
                                obj.Dtr_Acum01RestSinDevDdan = objEnt.Exc_Acum01RestSinDevDdan;
                                obj.Dtr_Acum01RestConDevDdan = objEnt.Exc_Acum01RestConDevDdan;
                                obj.Dtr_Acum01CreditoIPEDdan = Convert.ToInt64(objEnt.Exc_Acum01CreditoIPEDdan / factorActualizacion);

                                obj.Dtr_Acum01NoRestSinDevNoImp = Convert.ToInt64(objEnt.Exc_Acum01NoRestSinDevNoImp / factorActualizacion);
                                obj.Dtr_Acum01NoRestConDevNoImp = Convert.ToInt64(objEnt.Exc_Acum01NoRestConDevNoImp / factorActualizacion);
                                obj.Dtr_Acum01RestSinDevNoImp = Convert.ToInt64(objEnt.Exc_Acum01RestSinDevNoImp / factorActualizacion);
                                obj.Dtr_Acum01RestConDevNoImp = Convert.ToInt64(objEnt.Exc_Acum01RestConDevNoImp / factorActualizacion);
                                obj.Dtr_Acum01CreditoIPENoImp = Convert.ToInt64(objEnt.Exc_Acum01CreditoIPENoImp / factorActualizacion);

                                // The Rai block mirrors the withdrawal branch: values are copied
                                // as stored, and only the two Acum01 NoRai columns below are
                                // scaled.
                                obj.Dtr_ConCredito01Rai = objEnt.Exc_ConCredito01Rai;
                                obj.Dtr_ConCredito31Rai = objEnt.Exc_ConCredito31Rai;
                                obj.Dtr_ConCreditoIDPCVoluntarioRai = objEnt.Exc_ConCreditoIDPCVoluntarioRai;
                                obj.Dtr_SinCreditoRai = objEnt.Exc_SinCreditoRai;
                                obj.Dtr_Acum01NoRestSinDevRai = objEnt.Exc_Acum01NoRestSinDevRai;
                                obj.Dtr_Acum01NoRestConDevRai = objEnt.Exc_Acum01NoRestConDevRai;
                                obj.Dtr_Acum01RestSinDevRai = objEnt.Exc_Acum01RestSinDevRai;
                                obj.Dtr_Acum01RestConDevRai = objEnt.Exc_Acum01RestConDevRai;
                                obj.Dtr_Acum01CreditoIPERai = objEnt.Exc_Acum01CreditoIPERai;

                                obj.Dtr_Acum01SinDevNoRai = Convert.ToInt64(objEnt.Exc_Acum01SinDevNoRai / factorActualizacion);
                                obj.Dtr_Acum01ConDevNoRai = Convert.ToInt64(objEnt.Exc_Acum01ConDevNoRai / factorActualizacion);
                                obj.Dtr_Acum31ConDevNoRai = objEnt.Exc_Acum31ConDevNoRai;
                                obj.Dtr_Acum31SinDevNoRai = objEnt.Exc_Acum31SinDevNoRai;
                                obj.Dtr_Acum31CreditoIPERai = objEnt.Exc_Acum31CreditoIPERai;
                                obj.Dtr_CreditoImpTasaEx21LirRai = objEnt.Exc_CreditoImpTasaEx21LirRai;

                                // From here on, all yearly Anio columns and the 2020 accumulations
                                // are scaled and rounded, as in the withdrawal branch.
                                obj.Dtr_ConCredito01RaiAnio = Convert.ToInt64(objEnt.Exc_ConCredito01RaiAnio / factorActualizacion);
                                obj.Dtr_ConCredito31RaiAnio = Convert.ToInt64(objEnt.Exc_ConCredito31RaiAnio / factorActualizacion);
                                obj.Dtr_ConCreditoIDPCVoluntarioRaiAnio = Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioRaiAnio / factorActualizacion);
                                obj.Dtr_SinCreditoNoRaiAnio = Convert.ToInt64(objEnt.Exc_SinCreditoNoRaiAnio / factorActualizacion);
                                obj.Dtr_Acum01NoRestSinDevRaiAnio = Convert.ToInt64(objEnt.Exc_Acum01NoRestSinDevRaiAnio / factorActualizacion);
                                obj.Dtr_Acum01NoRestConDevRaiAnio = Convert.ToInt64(objEnt.Exc_Acum01NoRestConDevRaiAnio / factorActualizacion);
                                obj.Dtr_Acum01RestSinDevRaiAnio = Convert.ToInt64(objEnt.Exc_Acum01RestSinDevRaiAnio / factorActualizacion);
                                obj.Dtr_Acum01RestConDevRaiAnio = Convert.ToInt64(objEnt.Exc_Acum01RestConDevRaiAnio / factorActualizacion);
                                obj.Dtr_Acum01CreditoIPERaiAnio = Convert.ToInt64(objEnt.Exc_Acum01CreditoIPERaiAnio / factorActualizacion);
                                obj.Dtr_Acum01SinDevRaiAnio = Convert.ToInt64(objEnt.Exc_Acum01SinDevRaiAnio / factorActualizacion);
                                obj.Dtr_Acum01ConDevRaiAnio = Convert.ToInt64(objEnt.Exc_Acum01ConDevRaiAnio / factorActualizacion);
                                obj.Dtr_Acum31ConDevRaiAnio = Convert.ToInt64(objEnt.Exc_Acum31ConDevRaiAnio / factorActualizacion);
                                obj.Dtr_Acum31SinDevRaiAnio = Convert.ToInt64(objEnt.Exc_Acum31SinDevRaiAnio / factorActualizacion);
                                obj.Dtr_Acum31CreditoIPERaiAnio = Convert.ToInt64(objEnt.Exc_Acum31CreditoIPERaiAnio / factorActualizacion);
                                obj.Dtr_CreditoImpTasaEx21LirRaiAnio = Convert.ToInt64(objEnt.Exc_CreditoImpTasaEx21LirRaiAnio / factorActualizacion);

                                obj.Dtr_ConCredito01DdanAnio = Convert.ToInt64(objEnt.Exc_ConCredito01DdanAnio / factorActualizacion);
                                obj.Dtr_ConCredito31DdanAnio = Convert.ToInt64(objEnt.Exc_ConCredito31DdanAnio / factorActualizacion);
                                obj.Dtr_ConCreditoIDPCVoluntarioDdanAnio = Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioDdanAnio / factorActualizacion);
                                obj.Dtr_SinCreditoDdanAnio = Convert.ToInt64(objEnt.Exc_SinCreditoDdanAnio / factorActualizacion);
                                obj.Dtr_Acum01NoRestSinDevDdanAnio = Convert.ToInt64(objEnt.Exc_Acum01NoRestSinDevDdanAnio / factorActualizacion);
                                obj.Dtr_Acum01NoRestConDevDdanAnio = Convert.ToInt64(objEnt.Exc_Acum01NoRestConDevDdanAnio / factorActualizacion);
                                obj.Dtr_Acum01RestSinDevDdanAnio = Convert.ToInt64(objEnt.Exc_Acum01RestSinDevDdanAnio / factorActualizacion);
                                obj.Dtr_Acum01RestConDevDdanAnio = Convert.ToInt64(objEnt.Exc_Acum01RestConDevDdanAnio / factorActualizacion);
                                obj.Dtr_Acum01CreditoIPEDdanAnio = Convert.ToInt64(objEnt.Exc_Acum01CreditoIPEDdanAnio / factorActualizacion);
                                obj.Dtr_Acum01SinDevDdanAnio = Convert.ToInt64(objEnt.Exc_Acum01SinDevDdanAnio / factorActualizacion);
                                obj.Dtr_Acum31ConDevDdanAnio = Convert.ToInt64(objEnt.Exc_Acum31ConDevDdanAnio / factorActualizacion);
                                obj.Dtr_Acum31SinDevDdanAnio = Convert.ToInt64(objEnt.Exc_Acum31SinDevDdanAnio / factorActualizacion);
                                obj.Dtr_Acum31CreditoIPEDdanAnio = Convert.ToInt64(objEnt.Exc_Acum31CreditoIPEDdanAnio / factorActualizacion);
                                obj.Dtr_CreditoImpTasaEx21LirDdanAnio = Convert.ToInt64(objEnt.Exc_CreditoImpTasaEx21LirDdanAnio / factorActualizacion);

                                obj.Dtr_RentasExentasAnio = Convert.ToInt64(objEnt.Exc_RentasExentasAnio / factorActualizacion);
                                obj.Dtr_INRAnio = Convert.ToInt64(objEnt.Exc_INRAnio / factorActualizacion);
                                obj.Dtr_OtrasRentasAnio = Convert.ToInt64(objEnt.Exc_OtrasRentasAnio / factorActualizacion);
                                obj.Dtr_RentasRAPAnio = Convert.ToInt64(objEnt.Exc_RentasRAPAnio / factorActualizacion);
                                obj.Dtr_RentasIsFutAnio = Convert.ToInt64(objEnt.Exc_RentasIsFutAnio / factorActualizacion);
                                obj.Dtr_ExeDisDesproAnio = Convert.ToInt64(objEnt.Exc_RentasExcesoDistrDAnio / factorActualizacion);
                                obj.Dtr_Ren1983AfecISFUTAnio = Convert.ToInt64(objEnt.Exc_RentasG31121983Anio / factorActualizacion);
                                obj.Dtr_RenExeIGCAnio = Convert.ToInt64(objEnt.Exc_RentasCapPopuAnio / factorActualizacion);

                                obj.Dtr_AcumNoRes2020SinDev = Convert.ToInt64(objEnt.Exc_AcumNoRes2020SinDev / factorActualizacion);
                                obj.Dtr_AcumNoRes2020ConDev = Convert.ToInt64(objEnt.Exc_AcumNoRes2020ConDev / factorActualizacion);
                                obj.Dtr_AcumNoRes2020SinDevNoImp = Convert.ToInt64(objEnt.Exc_AcumNoRes2020SinDevNoImp / factorActualizacion);
                                obj.Dtr_AcumNoRes2020ConDevNoImp = Convert.ToInt64(objEnt.Exc_AcumNoRes2020ConDevNoImp / factorActualizacion);
                                obj.Dtr_AcumNoRes2020SinDevRaiAnio = Convert.ToInt64(objEnt.Exc_AcumNoRes2020SinDevRaiAnio / factorActualizacion);
                                obj.Dtr_AcumNoRes2020ConDevRaiAnio = Convert.ToInt64(objEnt.Exc_AcumNoRes2020ConDevRaiAnio / factorActualizacion);
                                obj.Dtr_AcumNoRes2020SinDevDdanAnio = Convert.ToInt64(objEnt.Exc_AcumNoRes2020SinDevDdanAnio / factorActualizacion);
                                obj.Dtr_AcumNoRes2020ConDevDdanAnio = Convert.ToInt64(objEnt.Exc_AcumNoRes2020ConDevDdanAnio / factorActualizacion);

                                // These are the same context variables as for withdrawal rows, and
                                // GlsTipoTabla stays unset for excess rows.
                                obj.TasaTefInicial = VariableContextoDal.ObtenerVariableContexto(4).ValorDecimal;
                                obj.TasaTefFinal = VariableContextoDal.ObtenerVariableContexto(5).ValorDecimal;

                                // Only rows that passed the positive-sum gate reach the list.
                                listadoAux.Add(obj);
                            }
                        }
                    }

                    // This is an inner join on IdPersona = Id. A row with no matching person is
                    // dropped, and a row matching several persons is emitted once per match.
                    // listadoAux is an in-memory list, so Enumerable.Join keeps its order,
                    // withdrawals before excess rows. Each output is a new DTO built only from the
                    // properties listed here, so a new field must also be added here or it is
                    // lost.
                    listado = listadoAux.Join(personas, com => com.IdPersona, per => per.Id, (com, per) => new DistribucionRetiroAnexoDto
                    {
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
                        DtrRentasExentas = (com.DtrRentasExentas ?? 0),
                        DtrINR = (com.DtrINR ?? 0),
                        DtrOtrasRentas = (com.DtrOtrasRentas ?? 0),
                        DtrRentasRAP = com.DtrRentasRAP,
                        DtrRentasIsFut = (com.DtrRentasIsFut ?? 0),
                        Dtr_ExeDisDespro = (com.Dtr_ExeDisDespro ?? 0),
                        Dtr_Ren1983AfecISFUT = com.Dtr_Ren1983AfecISFUT,
                        Dtr_RenExeIGC = (com.Dtr_RenExeIGC ?? 0),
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

                // OrderBy is stable, so the second call sorts by SacId and keeps date order within
                // equal SacId values. For rows with SacId 5 in March, 3 in January and 5 in
                // February, the result is 3-January, 5-February, 5-March. Excess rows share the
                // default SacId and form one group, so Orden no longer matches list position.
                List<DistribucionRetiroAnexoDto> listaFinal = listado.OrderBy(p => p.DtrFecha).OrderBy(p => p.SacId).ToList();

                return listaFinal;
            }
            catch (Exception ex)
            {
                // The "DAL" policy handles the exception first. The exception is then always
                // rethrown, wrapped as SelnoRixException with the original as the inner exception, so
                // callers never receive a partial list.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new CrossCutting.SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
