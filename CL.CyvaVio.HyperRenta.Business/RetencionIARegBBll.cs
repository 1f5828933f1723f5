/*
 * Computes monthly dividend withholding rows for a taxpayer's foreign partners or shareholders. It
 * also builds a per-month summary of those rows and an annual recalculation that compares
 * recomputed withholding with what the monthly rows already charged. ObtenerRetencionF50 is the
 * core: it gathers partners, IPC factors, regime rates and dividend dates from other business and
 * data classes, reads stored amounts per partner and date through RetenciónIA, and applies a 35%
 * rate. ObtenerRetencionResumenF50 and ObtenerDiferenciaIA each rerun it and reuse its rows, and
 * ObtenerDiferenciaIATotal sums the difference rows. Month names from ObtieneMes serve both as row
 * labels and as a lookup key for user-entered values, which the last four methods save, delete,
 * read or check through RetencionIARegBDal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Business
{
    /// <summary>
    /// Static helpers with no fields; inputs arrive as parameters, and the only shared state read
    /// is VarGlobal.TipoRegimenContribuyente in the 14 D3 check.
    /// </summary>
    public class RetencionIARegBBll
    {
        /// <summary>
        /// Returns detail rows (Orden 2) for each foreign partner and each month 1 to 12. A month
        /// gets one row per distinct dividend date, or one all-zero row when it has none, so each
        /// partner yields at least 12 rows and an empty partner list yields an empty list. With
        /// ingManual false the amount to pay comes from the calculation; with it true it comes from
        /// a stored user value. In both modes that amount is then scaled by the month's IPC factor.
        /// </summary>
        public static List<RetencionF50Dto> ObtenerRetencionF50(int tipoContribuyente, int rut, int idContribuyente, int annioTributario, int annioComercial, bool ingManual)
        {
            string mes = "No definido";
            List<RetencionF50Dto> listRetencionF50 = new List<RetencionF50Dto>();
            RetencionF50Dto retencionF50 = null;
            // tipoContribuyente 2, 4, 5 or 9 switches the dividend history source from the
            // distribution annex to the shareholder dividend annex; ObtenerDiferenciaIA applies
            // the same test, so both methods read from the same source.
            bool ReliquidacionCdTI20172019 = false;
            if (tipoContribuyente == 2 || tipoContribuyente == 4 || tipoContribuyente == 5 || tipoContribuyente == 9)
            {
                ReliquidacionCdTI20172019 = true;
            }
            DateTime fechaBalance = new DateTime(annioTributario, 12, 31);
            decimal TasaActualizacion = 0;

            //Se obtienen datos de Accionistas y/o Socios
            List<CompSocietDto> listCompSociet = CompSocietBll.ObtenerSocioAccionistasExtranjeros(idContribuyente);

            // IPC factors for the commercial year; the list must hold at most one entry per month,
            // because SingleOrDefault below throws when a month appears twice.
            List<FactorDto> FactorDto = FactorDal.ObtenerFactor((int)Constantes.TipoFactor.FactorIPC, annioComercial);

            decimal tasaUtilidadesAtribuidas = 0;

            List<Entity.MotorCalculo.TasaDto> limiteTasa = TasaDal.ObtieneTasa();

            ContribuyenteDto contribuyenteDto = ContribuyenteBll.ObtenerContribuyente(idContribuyente);

            int _TipoRegimen = Gen.TipoRegimenInt(contribuyenteDto.TipoRegimen);
            // Both branches compute the rate the same way. Every matching rate for the regime and
            // commercial year is summed (zero when none match), grossed up as t/(1-t) and
            // truncated to six decimals: t = 0.27 gives 0.27/0.73 = 0.369863. A summed rate of
            // exactly 1 throws on the division.
            if (_TipoRegimen == (int)Constantes.TipoRegimen.General_No_Atribuido)
            {
                tasaUtilidadesAtribuidas = limiteTasa.Where(x => x.TipoRegimen == _TipoRegimen && x.Tipo == (int)Constantes.TipoLimiteTasa.Tasa && x.AnnioComercial == annioComercial).Sum(x => x.Tasa.GetValueOrDefault());
                tasaUtilidadesAtribuidas = Funciones.Truncate(tasaUtilidadesAtribuidas / (1 - tasaUtilidadesAtribuidas), 6);
            }
            else
            {
                tasaUtilidadesAtribuidas = limiteTasa.Where(x => x.TipoRegimen == _TipoRegimen
                    && x.Tipo == (int)Constantes.TipoLimiteTasa.Tasa && x.AnnioComercial == annioComercial).Sum(x => x.Tasa.GetValueOrDefault());
                tasaUtilidadesAtribuidas = Funciones.Truncate(tasaUtilidadesAtribuidas / (1 - tasaUtilidadesAtribuidas), 6);
            }

            List<SituacionTributaria> listSituacionTributaria = null;

            // Without partners nothing more is queried and the empty list is returned.
            if (listCompSociet.Any())
            {
                foreach (var varSoc in listCompSociet)
                {
                    // The history list is replaced for each partner, so the month loop only sees
                    // the current partner's entries.
                    if (ReliquidacionCdTI20172019)
                    {
                        listSituacionTributaria = DistribucionRetiroAnexoBll.ObtenerDividendoAccionistaAnexoRegBHistST(varSoc.IdPersona, annioComercial);
                    }
                    else
                    {
                        listSituacionTributaria = DistribucionRetiroAnexoBll.ObtenerDistribucionRetiroAnexoRegBHistST(varSoc.IdPersona, 0, idContribuyente, annioTributario, annioComercial);
                    }

                    for (int mesConteo = 1; mesConteo <= 12; mesConteo++)
                    {
                        mes = ObtieneMes(mesConteo);
                        // Null when the year has no factor for this month; every row of that month
                        // then leaves RetencionIAPagarTotal unset.
                        var TasaActualizacionDto = FactorDto.SingleOrDefault(x => x.Mes == mesConteo);

                        // Keeps this partner's dated entries of the three dividend row kinds that
                        // fall in the current month. It then groups them by exact Fecha value, so
                        // payments sharing a Fecha merge into one row while different dates in the
                        // month give separate rows.
                        var listSituacionTributariaPorMes = listSituacionTributaria.Where(p => p.Fecha.HasValue
                            && p.IdPersona == varSoc.IdPersona && (p.IdFila == (int)Constantes.SituacionTributariaFila.Dividendo_a_Honorarios || p.IdFila == (int)Constantes.SituacionTributariaFila.Dividendo_como_TI || p.IdFila == (int)Constantes.SituacionTributariaFila.Dividendo_a_TR) && p.Fecha.Value.Month == mesConteo)
                            .GroupBy(x => x.Fecha);

                        if (listSituacionTributariaPorMes.Any())
                        {
                            foreach (var listDividendos in listSituacionTributariaPorMes)
                            {

                                retencionF50 = new RetencionF50Dto();
                                retencionF50.Mes = mes;
                                retencionF50.OrdenMes = mesConteo;
                                // A group is never empty, so FirstOrDefault always returns an
                                // entry carrying the group's shared date.
                                retencionF50.Fecha = listDividendos.FirstOrDefault().Fecha;
                                retencionF50.Nombre = varSoc.NombrePersona;
                                retencionF50.Rut = varSoc.Rut;
                                retencionF50.IdPersona = varSoc.IdPersona;
                                retencionF50.DvRut = varSoc.RutDv;
                                retencionF50.ResidenteCDTI = varSoc.ResideCDTIGlosa;
                                retencionF50.Orden = 2;
                                // Uses the first ten characters of the date's string form, which
                                // depends on the current culture's date format. This text is both
                                // the date key compared with fechaMovimie in RetenciónIA and the
                                // column key for the user value lookup.
                                retencionF50.GlosaColumna = retencionF50.Fecha.ToString().Substring(0, 10);
                                int rutSocio = retencionF50.Rut;
                                // "N0" inserts the current culture's group separators, so rut
                                // 12345678 with check digit 9 becomes "12,345,678-9" or
                                // "12.345.678-9". This text is the rut key in RetenciónIA and
                                // ObtenerValorRetUsuario.
                                var rutdvContrib = rutSocio.ToString("N0") + "-" + retencionF50.DvRut;

                                // Stored amounts for this partner and date; all four come back as
                                // 0 when no stored row matches.
                                var obtenerret = RetenciónIA(rutdvContrib, retencionF50.GlosaColumna);
                                retencionF50.ColConCredito01 = obtenerret.ColConCredito01;
                                retencionF50.ColConCredito31 = obtenerret.ColConCredito31;
                                retencionF50.ColCreditoIDPC = obtenerret.ColCreditoIDPC;
                                // ColMontototal feeds none of the steps below, which use only
                                // ColConCredito01 and ColCreditoTotalDisp01.
                                retencionF50.ColMontototal = retencionF50.ColConCredito01.GetValueOrDefault() + retencionF50.ColConCredito31.GetValueOrDefault() + retencionF50.ColCreditoIDPC.GetValueOrDefault();
                                retencionF50.ColCreditoTotalDisp01 = obtenerret.ColCreditoTotalDisp01;
                                // Worked example with gross-up 0.369863, ColConCredito01 = 1000
                                // and ColCreditoTotalDisp01 = 0: ResrConDev = round(369.863) =
                                // 370, base = 1370, TasaRetencion = round(479.5) = 480,
                                // CreditoIDPCoIPE = 370. DebitoFiscal for a "NO" resident =
                                // round(129.5) = 130, and the amount to pay = max(0, 480 + 130 -
                                // 370) = 240. Math.Round on decimal rounds halves to even.
                                retencionF50.ColCredito01ResrConDev = (long)Math.Round((((retencionF50.ColConCredito01.GetValueOrDefault() + retencionF50.ColCreditoTotalDisp01.GetValueOrDefault()) * tasaUtilidadesAtribuidas)), 0);
                                retencionF50.BaseImponibleIA = retencionF50.ColConCredito01.GetValueOrDefault() + retencionF50.ColCredito01ResrConDev.GetValueOrDefault() + retencionF50.ColCreditoTotalDisp01.GetValueOrDefault();
                                retencionF50.TasaRetencion = (long)Math.Round((retencionF50.BaseImponibleIA.GetValueOrDefault() * .35m), 0);
                                retencionF50.CreditoIDPCoIPE = (retencionF50.ColCreditoTotalDisp01.GetValueOrDefault() + retencionF50.ColCredito01ResrConDev.GetValueOrDefault());
                                // The debit applies only when the residence text is exactly "NO";
                                // any other text, including a different letter case, gives 0.
                                retencionF50.DebitoFiscal = retencionF50.ResidenteCDTI == "NO" ? (long)Math.Round((retencionF50.ColCredito01ResrConDev.GetValueOrDefault() * .35m), 0) : 0;
                                // The global regime "14 D3" forces the debit to zero whatever the
                                // residence. The Math.Max that follows keeps the amount to pay at
                                // zero when the credit exceeds tax plus debit.
                                if (VarGlobal.TipoRegimenContribuyente == "14 D3") retencionF50.DebitoFiscal = 0;

                                //lógica para obtener RetenciónIAPagarHrRab
                                retencionF50.RetencionIAPagarHrRab = Math.Max(0, retencionF50.TasaRetencion.GetValueOrDefault() + retencionF50.DebitoFiscal.GetValueOrDefault() - retencionF50.CreditoIDPCoIPE.GetValueOrDefault());

                                // Calculated mode: total = round(RetencionIAPagarHrRab × month
                                // factor). For example, 240 × 1.015 = 243.6, which rounds to 244.
                                if (!ingManual)
                                {
                                    if (TasaActualizacionDto != null) retencionF50.RetencionIAPagarTotal = (long)Math.Round((retencionF50.RetencionIAPagarHrRab.GetValueOrDefault() * TasaActualizacionDto.Valor), 0);
                                }

                                else
                                {
                                    // Manual mode ignores the calculated amount for the total and
                                    // uses the user's value, matched by formatted rut, month name
                                    // and date text; any change to those three formats changes
                                    // which stored value is found.
                                    retencionF50.RetencionIAPagarUsuario = ObtenerValorRetUsuario(rutdvContrib, mes, retencionF50.GlosaColumna);
                                    if (TasaActualizacionDto != null) retencionF50.RetencionIAPagarTotal = (long)Math.Round((retencionF50.RetencionIAPagarUsuario.GetValueOrDefault() * TasaActualizacionDto.Valor), 0);
                                }

                                listRetencionF50.Add(retencionF50);
                            }
                        }

                        else
                        {
                            // A month without dividends still gets a row, so every month appears.
                            // With all inputs set to zero, every derived amount below is zero as
                            // well.
                            retencionF50 = new RetencionF50Dto();
                            retencionF50.Mes = mes;
                            retencionF50.OrdenMes = mesConteo;
                            retencionF50.Nombre = varSoc.NombrePersona;
                            retencionF50.Rut = varSoc.Rut;
                            retencionF50.IdPersona = varSoc.IdPersona;
                            retencionF50.DvRut = varSoc.RutDv;
                            retencionF50.ResidenteCDTI = varSoc.ResideCDTIGlosa;
                            retencionF50.Orden = 2;
                            // Fecha is never assigned in this branch, so GlosaColumna holds the
                            // string form of its default value rather than a ten-character date.
                            retencionF50.GlosaColumna = retencionF50.Fecha.ToString();
                            retencionF50.ColConCredito01 = 0;
                            retencionF50.ColConCredito31 = 0;
                            retencionF50.ColCreditoIDPC = 0;
                            retencionF50.ColMontototal = retencionF50.ColConCredito01.GetValueOrDefault() + retencionF50.ColConCredito31.GetValueOrDefault() + retencionF50.ColCreditoIDPC.GetValueOrDefault();
                            retencionF50.ColCreditoTotalDisp01 = 0;
                            retencionF50.ColCredito01ResrConDev = (long)Math.Round(((retencionF50.ColConCredito01.GetValueOrDefault() + retencionF50.ColCreditoTotalDisp01.GetValueOrDefault()) * tasaUtilidadesAtribuidas), 0);
                            retencionF50.BaseImponibleIA = retencionF50.ColConCredito01.GetValueOrDefault() + retencionF50.ColCredito01ResrConDev.GetValueOrDefault() + retencionF50.ColCreditoTotalDisp01.GetValueOrDefault();
                            retencionF50.TasaRetencion = (long)Math.Round((retencionF50.BaseImponibleIA.GetValueOrDefault() * .35m), 0);
                            retencionF50.CreditoIDPCoIPE = retencionF50.ColCreditoTotalDisp01.GetValueOrDefault() + retencionF50.ColCredito01ResrConDev.GetValueOrDefault();
                            retencionF50.DebitoFiscal = retencionF50.ResidenteCDTI == "NO" ? (long)Math.Round((retencionF50.ColCredito01ResrConDev.GetValueOrDefault() * .35m), 0) : 0;

                            //lógica para obtener RetenciónIAPagarHrRab
                            retencionF50.RetencionIAPagarHrRab = Math.Max(0, retencionF50.TasaRetencion.GetValueOrDefault() + retencionF50.DebitoFiscal.GetValueOrDefault() - retencionF50.CreditoIDPCoIPE.GetValueOrDefault());
                            if (!ingManual)
                            {
                                if (TasaActualizacionDto != null) retencionF50.RetencionIAPagarTotal = (long)Math.Round((retencionF50.RetencionIAPagarHrRab.GetValueOrDefault() * TasaActualizacionDto.Valor), 0);
                            }

                            else
                            {
                                // The manual lookup here keys on the row's RutFormat property
                                // instead of a locally built rut-and-digit string.
                                retencionF50.RetencionIAPagarUsuario = ObtenerValorRetUsuario(retencionF50.RutFormat, mes, retencionF50.GlosaColumna);
                                if (TasaActualizacionDto != null) retencionF50.RetencionIAPagarTotal = (long)Math.Round((retencionF50.RetencionIAPagarUsuario.GetValueOrDefault() * TasaActualizacionDto.Valor), 0);
                            }
                            listRetencionF50.Add(retencionF50);
                        }
                    }
                }
            }

            // Rows are ordered by partner-list order, then month, then the order in which each
            // date group first appears within the month.
            return listRetencionF50;
        }


        /// <summary>
        /// Reads stored movement amounts for one formatted rut and one date text. Both inputs have
        /// single quotes doubled before being concatenated into the query, and null inputs become
        /// empty strings. Returns a new row whose four amounts default to 0; null columns also
        /// become 0, and when several rows match, the last one read wins because each overwrites
        /// the same fields.
        /// </summary>
        public static RetencionF50Dto RetenciónIA(string rutdvContrib, string fechaMovimie)
        {

            RetencionF50Dto obtenerRetencion = new RetencionF50Dto();
            string qry = "select monAfeImpFin, renAfe899Sal, renAfe210Sal, renImpRapSal, creIpeProSal     from ShrT_RenLibRetIA where codigMovimie = 'retDiv'";
            qry += "and rutdvContrib = '" + (rutdvContrib ?? "").Replace("'", "''") + "' and fechaMovimie = '" + (fechaMovimie ?? "").Replace("'", "''") + "'";

            obtenerRetencion.ColConCredito01 = 0;
            obtenerRetencion.ColConCredito31 = 0;
            obtenerRetencion.ColCreditoIDPC = 0;
            obtenerRetencion.ColCreditoTotalDisp01 = 0;
            // A null result leaves all four amounts at 0.
            SqlRows rows = SqlZ.ExcQry(qry, true);
            if (rows != null)
            {
                foreach (SqlRow r in rows)
                {
                    obtenerRetencion.ColConCredito01 = r.GetLngN("monAfeImpFin").GetValueOrDefault();
                    // Two separate stored columns add up to ColConCredito31.
                    obtenerRetencion.ColConCredito31 = r.GetLngN("renAfe899Sal").GetValueOrDefault() + r.GetLngN("renAfe210Sal").GetValueOrDefault();
                    obtenerRetencion.ColCreditoIDPC = r.GetLngN("renImpRapSal").GetValueOrDefault();
                    obtenerRetencion.ColCreditoTotalDisp01 = r.GetLngN("creIpeProSal").GetValueOrDefault();
                }
            }

            return obtenerRetencion;
        }

        /// <summary>
        /// Builds exactly twelve summary rows (Orden 1, labelled "Retención Provisoria"), one per
        /// month. Each sums the Orden 2 detail rows for that month across all partners, so months
        /// without detail sum to 0. RetencionIAPagarTotal and the user value are not carried into
        /// the summary. The detail comes from a full rerun of ObtenerRetencionF50, including its
        /// database reads.
        /// </summary>
        public static List<RetencionF50Dto> ObtenerRetencionResumenF50(int tipoContribuyente, int rut, int idContribuyente, int annioTributario, int annioComercial, bool ingManual)
        {
            List<RetencionF50Dto> listDetalle = ObtenerRetencionF50(tipoContribuyente, rut, idContribuyente, annioTributario, annioComercial, ingManual);
            List<RetencionF50Dto> listRetencionF50 = new List<RetencionF50Dto>();
            RetencionF50Dto retencionF50 = null;
            for (int mesConteo = 1; mesConteo <= 12; mesConteo++)
            {
                retencionF50 = new RetencionF50Dto();
                retencionF50.Mes = ObtieneMes(mesConteo);
                retencionF50.OrdenMes = mesConteo;
                retencionF50.Orden = 1;
                retencionF50.GlosaColumna = "Retención Provisoria";
                retencionF50.BaseImponibleIA = listDetalle.Where(x => x.OrdenMes == mesConteo && x.Orden == 2).Sum(x => x.BaseImponibleIA.GetValueOrDefault());
                retencionF50.TasaRetencion = listDetalle.Where(x => x.OrdenMes == mesConteo && x.Orden == 2).Sum(x => x.TasaRetencion.GetValueOrDefault());
                retencionF50.CreditoIDPCoIPE = listDetalle.Where(x => x.OrdenMes == mesConteo && x.Orden == 2).Sum(x => x.CreditoIDPCoIPE.GetValueOrDefault());
                retencionF50.DebitoFiscal = listDetalle.Where(x => x.OrdenMes == mesConteo && x.Orden == 2).Sum(x => x.DebitoFiscal.GetValueOrDefault());
                retencionF50.RetencionIAPagarHrRab = listDetalle.Where(x => x.OrdenMes == mesConteo && x.Orden == 2).Sum(x => x.RetencionIAPagarHrRab.GetValueOrDefault());

                listRetencionF50.Add(retencionF50);
            }
            return listRetencionF50;
        }

        /// <summary>
        /// Recalculates each partner's annual withholding from the current annex data and compares
        /// it with what the monthly rows charged. Partners without matching entries get no row, so
        /// the result can be shorter than the partner list and is empty when there are no partners.
        /// Unlike the monthly rows, these rows do not set IdPersona.
        /// </summary>
        public static List<RetencionF50Dto> ObtenerDiferenciaIA(int tipoContribuyente, int rut, int idContribuyente, int annioTributario, int annioComercial, bool ingManual)
        {
            List<RetencionF50Dto> listRetencionF50 = new List<RetencionF50Dto>();
            RetencionF50Dto retencionF50 = null;

            bool ReliquidacionCdTI20172019 = false;
            if (tipoContribuyente == 2 || tipoContribuyente == 4 || tipoContribuyente == 5 || tipoContribuyente == 9)
            {
                ReliquidacionCdTI20172019 = true;
            }
            DateTime fechaBalance = new DateTime(annioTributario, 12, 31);

            //Se obtienen datos de Accionistas y/o Socios
            List<CompSocietDto> listCompSociet = CompSocietBll.ObtenerSocioAccionistasExtranjeros(idContribuyente);
            List<SituacionTributaria> listSituacionTributaria = null;

            if (listCompSociet.Any())
            {
                // The monthly rows are computed once, before the partner loop and only when
                // partners exist; their RetencionIAPagarTotal values are what each partner was
                // already charged in F50.
                List<RetencionF50Dto> listRetencionF50Total = ObtenerRetencionF50(tipoContribuyente, rut, idContribuyente, annioTributario, annioComercial, ingManual);

                if (ReliquidacionCdTI20172019)
                {
                    foreach (var varSoc in listCompSociet)
                    {
                        // Only entries whose GlsTipoTabla is exactly "Dividendo" count.
                        listSituacionTributaria = DistribucionRetiroAnexoBll.ObtenerDividendoAccionistaAnexoRegBActST(varSoc.IdPersona, annioComercial).Where(x => x.GlsTipoTabla == "Dividendo").ToList();

                        if (listSituacionTributaria.Any())
                        {
                            retencionF50 = new RetencionF50Dto();
                            retencionF50.Nombre = varSoc.NombrePersona;
                            retencionF50.Rut = varSoc.Rut;
                            retencionF50.DvRut = varSoc.RutDv;
                            retencionF50.ResidenteCDTI = varSoc.ResideCDTIGlosa;
                            // Each column is the sum over the partner's entries, with nulls
                            // counted as 0.
                            retencionF50.ColConCredito01 = listSituacionTributaria.Sum(x => x.ColConCredito01.GetValueOrDefault());
                            retencionF50.ColConCredito31 = listSituacionTributaria.Sum(x => x.ColConCredito31.GetValueOrDefault());
                            retencionF50.ColCreditoIDPC = listSituacionTributaria.Sum(x => x.ColCreditoIDPC.GetValueOrDefault());
                            // ColRentaExente is folded into ColSinDerechoCredito, so it enters the
                            // taxable base but not the credit.
                            retencionF50.ColSinDerechoCredito = listSituacionTributaria.Sum(x => x.ColSinDerechoCredito.GetValueOrDefault() + x.ColRentaExente.GetValueOrDefault());
                            retencionF50.ColCredito01NoRestSinDev = listSituacionTributaria.Sum(x => x.ColCredito01NoRestSinDev.GetValueOrDefault());
                            retencionF50.ColCredito01NoRestConDev = listSituacionTributaria.Sum(x => x.ColCredito01NoRestConDev.GetValueOrDefault());
                            retencionF50.ColCredito01NoRestSinDev2020 = listSituacionTributaria.Sum(x => x.ColCredito01NoRestSinDev2020.GetValueOrDefault());
                            retencionF50.ColCredito01NoRestConDev2020 = listSituacionTributaria.Sum(x => x.ColCredito01NoRestConDev2020.GetValueOrDefault());
                            retencionF50.ColCredito01RestSinDev = listSituacionTributaria.Sum(x => x.ColCredito01RestSinDev.GetValueOrDefault());
                            retencionF50.ColCredito01ResrConDev = listSituacionTributaria.Sum(x => x.ColCredito01ResrConDev.GetValueOrDefault());
                            retencionF50.ColCreditoTotalDisp01 = listSituacionTributaria.Sum(x => x.ColCreditoTotalDisp01.GetValueOrDefault());
                            retencionF50.ColCredito31SinDev = listSituacionTributaria.Sum(x => x.ColCredito31SinDev.GetValueOrDefault());
                            retencionF50.ColCredito31ConDev = listSituacionTributaria.Sum(x => x.ColCredito31ConDev.GetValueOrDefault());
                            retencionF50.ColCreditoTotalDisp31 = listSituacionTributaria.Sum(x => x.ColCreditoTotalDisp31.GetValueOrDefault());
                            // The base adds all fourteen amount columns, while the credit below
                            // adds only ten of them. The other four (ColConCredito01,
                            // ColConCredito31, ColCreditoIDPC and ColSinDerechoCredito) are taxed
                            // at 35% with nothing offsetting them.
                            retencionF50.BaseImponibleIA =
                                retencionF50.ColConCredito01.GetValueOrDefault() +
                                retencionF50.ColConCredito31.GetValueOrDefault() +
                                retencionF50.ColCreditoIDPC.GetValueOrDefault() +
                                retencionF50.ColSinDerechoCredito.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestSinDev.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestConDev.GetValueOrDefault() +
                                retencionF50.ColCredito01RestSinDev.GetValueOrDefault() +
                                retencionF50.ColCredito01ResrConDev.GetValueOrDefault() +
                                retencionF50.ColCreditoTotalDisp01.GetValueOrDefault() +
                                retencionF50.ColCredito31ConDev.GetValueOrDefault() +
                                retencionF50.ColCredito31SinDev.GetValueOrDefault() +
                                retencionF50.ColCreditoTotalDisp31.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestSinDev2020.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestConDev2020.GetValueOrDefault();
                            retencionF50.TasaRetencion = (long)Math.Round((retencionF50.BaseImponibleIA.GetValueOrDefault() * .35m), 0);
                            retencionF50.CreditoIDPCoIPE =
                                retencionF50.ColCredito01NoRestSinDev.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestConDev.GetValueOrDefault() +
                                retencionF50.ColCredito01RestSinDev.GetValueOrDefault() +
                                retencionF50.ColCredito01ResrConDev.GetValueOrDefault() +
                                retencionF50.ColCreditoTotalDisp01.GetValueOrDefault() +
                                retencionF50.ColCredito31ConDev.GetValueOrDefault() +
                                retencionF50.ColCredito31SinDev.GetValueOrDefault() +
                                retencionF50.ColCreditoTotalDisp31.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestSinDev2020.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestConDev2020.GetValueOrDefault();
                            // Unlike the monthly rows, this debit covers both
                            // ColCredito01ResrConDev and ColCredito01RestSinDev. It still applies
                            // only to the exact text "NO", and this method has no 14 D3 override.
                            retencionF50.DebitoFiscal = retencionF50.ResidenteCDTI == "NO" ? (long)Math.Round(((retencionF50.ColCredito01ResrConDev.GetValueOrDefault() + retencionF50.ColCredito01RestSinDev.GetValueOrDefault()) * .35m), 0) : 0;
                            // The recalculated withholding is clamped at zero when the credit
                            // exceeds tax plus debit.
                            retencionF50.RetIARecal = Math.Max(0, retencionF50.TasaRetencion.GetValueOrDefault() + retencionF50.DebitoFiscal.GetValueOrDefault() - retencionF50.CreditoIDPCoIPE.GetValueOrDefault());
                            // Sums this partner's F50 totals over all months; months whose IPC
                            // factor was missing left the total unset, so they count as 0. Summing
                            // longs in parallel gives the same total as a sequential sum.
                            retencionF50.RetIAActenF50 = listRetencionF50Total.AsParallel().Where(x => x.IdPersona == varSoc.IdPersona).Sum(x => x.RetencionIAPagarTotal.GetValueOrDefault());
                            // At most one of the two differences is positive: with RetIARecal 500
                            // and RetIAActenF50 420, DifIAenF22porIDPC is 80 and
                            // ColDiferenciaFavorIA is 0; with the two values swapped they are 0
                            // and 80.
                            retencionF50.DifIAenF22porIDPC = Math.Max(0, (retencionF50.RetIARecal.GetValueOrDefault() - retencionF50.RetIAActenF50.GetValueOrDefault()));
                            retencionF50.ColDiferenciaFavorIA = Math.Max(0, (retencionF50.RetIAActenF50.GetValueOrDefault() - retencionF50.RetIARecal.GetValueOrDefault()));

                            listRetencionF50.Add(retencionF50);
                        }
                    }
                }

                else
                {
                    foreach (var varSoc in listCompSociet)
                    {
                        // Same calculation as the branch above, but the entries come from the
                        // distribution annex and only those with DtrConcepto 1 count.
                        listSituacionTributaria = DistribucionRetiroAnexoBll.ObtenerDistribucionRetiroAnexoRegBActST(varSoc.IdPersona, 0, idContribuyente, annioTributario, annioComercial).Where(x => x.DtrConcepto == 1).ToList();

                        if (listSituacionTributaria.Any())
                        {
                            retencionF50 = new RetencionF50Dto();
                            retencionF50.Nombre = varSoc.NombrePersona;
                            retencionF50.Rut = varSoc.Rut;
                            retencionF50.DvRut = varSoc.RutDv;
                            retencionF50.ResidenteCDTI = varSoc.ResideCDTIGlosa;
                            retencionF50.ColConCredito01 = listSituacionTributaria.Sum(x => x.ColConCredito01.GetValueOrDefault());
                            retencionF50.ColConCredito31 = listSituacionTributaria.Sum(x => x.ColConCredito31.GetValueOrDefault());
                            retencionF50.ColCreditoIDPC = listSituacionTributaria.Sum(x => x.ColCreditoIDPC.GetValueOrDefault());
                            retencionF50.ColSinDerechoCredito = listSituacionTributaria.Sum(x => x.ColSinDerechoCredito.GetValueOrDefault() + x.ColRentaExente.GetValueOrDefault());
                            retencionF50.ColCredito01NoRestSinDev = listSituacionTributaria.Sum(x => x.ColCredito01NoRestSinDev.GetValueOrDefault());
                            retencionF50.ColCredito01NoRestConDev = listSituacionTributaria.Sum(x => x.ColCredito01NoRestConDev.GetValueOrDefault());
                            retencionF50.ColCredito01NoRestSinDev2020 = listSituacionTributaria.Sum(x => x.ColCredito01NoRestSinDev2020.GetValueOrDefault());
                            retencionF50.ColCredito01NoRestConDev2020 = listSituacionTributaria.Sum(x => x.ColCredito01NoRestConDev2020.GetValueOrDefault());
                            retencionF50.ColCredito01RestSinDev = listSituacionTributaria.Sum(x => x.ColCredito01RestSinDev.GetValueOrDefault());
                            retencionF50.ColCredito01ResrConDev = listSituacionTributaria.Sum(x => x.ColCredito01ResrConDev.GetValueOrDefault());
                            retencionF50.ColCreditoTotalDisp01 = listSituacionTributaria.Sum(x => x.ColCreditoTotalDisp01.GetValueOrDefault());
                            retencionF50.ColCredito31SinDev = listSituacionTributaria.Sum(x => x.ColCredito31SinDev.GetValueOrDefault());
                            retencionF50.ColCredito31ConDev = listSituacionTributaria.Sum(x => x.ColCredito31ConDev.GetValueOrDefault());
                            retencionF50.ColCreditoTotalDisp31 = listSituacionTributaria.Sum(x => x.ColCreditoTotalDisp31.GetValueOrDefault());
                            retencionF50.BaseImponibleIA =
                                retencionF50.ColConCredito01.GetValueOrDefault() +
                                retencionF50.ColConCredito31.GetValueOrDefault() +
                                retencionF50.ColCreditoIDPC.GetValueOrDefault() +
                                retencionF50.ColSinDerechoCredito.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestSinDev.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestConDev.GetValueOrDefault() +
                                retencionF50.ColCredito01RestSinDev.GetValueOrDefault() +
                                retencionF50.ColCredito01ResrConDev.GetValueOrDefault() +
                                retencionF50.ColCreditoTotalDisp01.GetValueOrDefault() +
                                retencionF50.ColCredito31ConDev.GetValueOrDefault() +
                                retencionF50.ColCredito31SinDev.GetValueOrDefault() +
                                retencionF50.ColCreditoTotalDisp31.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestSinDev2020.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestConDev2020.GetValueOrDefault();
                            retencionF50.TasaRetencion = (long)Math.Round((retencionF50.BaseImponibleIA.GetValueOrDefault() * .35m), 0);
                            retencionF50.CreditoIDPCoIPE =
                                retencionF50.ColCredito01NoRestSinDev.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestConDev.GetValueOrDefault() +
                                retencionF50.ColCredito01RestSinDev.GetValueOrDefault() +
                                retencionF50.ColCredito01ResrConDev.GetValueOrDefault() +
                                retencionF50.ColCreditoTotalDisp01.GetValueOrDefault() +
                                retencionF50.ColCredito31ConDev.GetValueOrDefault() +
                                retencionF50.ColCredito31SinDev.GetValueOrDefault() +
                                retencionF50.ColCreditoTotalDisp31.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestSinDev2020.GetValueOrDefault() +
                                retencionF50.ColCredito01NoRestConDev2020.GetValueOrDefault();
                            retencionF50.DebitoFiscal = retencionF50.ResidenteCDTI == "NO" ? (long)Math.Round(((retencionF50.ColCredito01ResrConDev.GetValueOrDefault() + retencionF50.ColCredito01RestSinDev.GetValueOrDefault()) * .35m), 0) : 0;
                            retencionF50.RetIARecal = Math.Max(0, retencionF50.TasaRetencion.GetValueOrDefault() + retencionF50.DebitoFiscal.GetValueOrDefault() - retencionF50.CreditoIDPCoIPE.GetValueOrDefault());
                            // This branch sums sequentially; the result matches the parallel sum
                            // used in the other branch.
                            retencionF50.RetIAActenF50 = listRetencionF50Total.Where(x => x.IdPersona == varSoc.IdPersona).Sum(x => x.RetencionIAPagarTotal.GetValueOrDefault());
                            retencionF50.DifIAenF22porIDPC = Math.Max(0, (retencionF50.RetIARecal.GetValueOrDefault() - retencionF50.RetIAActenF50.GetValueOrDefault()));
                            retencionF50.ColDiferenciaFavorIA = Math.Max(0, (retencionF50.RetIAActenF50.GetValueOrDefault() - retencionF50.RetIARecal.GetValueOrDefault()));

                            listRetencionF50.Add(retencionF50);
                        }
                    }
                }
            }

            return listRetencionF50;
        }
        /// <summary>
        /// Total still owed across partners: only DifIAenF22porIDPC is summed, so amounts in a
        /// partner's favour never offset another partner's debt. The result is 0 when there are no
        /// partners. Each call reruns the whole chain, including ObtenerRetencionF50.
        /// </summary>
        public static long ObtenerDiferenciaIATotal(int tipoContribuyente, int rut, int idContribuyente, int annioTributario, int annioComercial, bool ingManual)
        {
            long result = 0;
            List<RetencionF50Dto> listRetencionF50 = ObtenerDiferenciaIA(tipoContribuyente, rut, idContribuyente, annioTributario, annioComercial, ingManual);
            result = listRetencionF50.Sum(x => x.DifIAenF22porIDPC.GetValueOrDefault());

            return result;
        }
        /// <summary>
        /// Spanish month name for 1 to 12; any other number returns an empty string. The names are
        /// written to Mes and used as a key in ObtenerValorRetUsuario, so changing a spelling
        /// changes which stored user values match.
        /// </summary>
        public static string ObtieneMes(int mes)
        {
            string result = "";
            switch (mes)
            {
                case 1:
                    result = "Enero";
                    break;
                case 2:
                    result = "Febrero";
                    break;
                case 3:
                    result = "Marzo";
                    break;
                case 4:
                    result = "Abril";
                    break;
                case 5:
                    result = "Mayo";
                    break;
                case 6:
                    result = "Junio";
                    break;
                case 7:
                    result = "Julio";
                    break;
                case 8:
                    result = "Agosto";
                    break;
                case 9:
                    result = "Septiembre";
                    break;
                case 10:
                    result = "Octubre";
                    break;
                case 11:
                    result = "Noviembre";
                    break;
                case 12:
                    result = "Diciembre";
                    break;
            }

            return result;
        }
        /// <summary>
        /// Passes the whole list to RetencionIARegBDal to be saved; this method performs no checks
        /// of its own.
        /// </summary>
        public static void GuardarRetF50(List<RetencionF50Dto> listDto)
        {
            RetencionIARegBDal.GuardarRetF50(listDto);
        }
        /// <summary>
        /// Delegates the deletion of saved rows to RetencionIARegBDal; it takes no filter
        /// parameters.
        /// </summary>
        public static void EliminarRetF50()
        {
            RetencionIARegBDal.EliminarRetF50();
        }

        /// <summary>
        /// Returns the user-entered amount matched by rut text, month name and date text;
        /// ObtenerRetencionF50 calls it for each row in manual mode.
        /// </summary>
        public static long ObtenerValorRetUsuario(string rutFormat, string mes, string glosaColumna)
        {
            return RetencionIARegBDal.ObtenerValorRetUsuario(rutFormat, mes, glosaColumna);
        }

        /// <summary>
        /// Tells whether user-entered values exist, as reported by RetencionIARegBDal.
        /// </summary>
        public static bool ExisteRetUsuario()
        {
            return RetencionIARegBDal.ExisteRetUsuario();
        }

    }
}
