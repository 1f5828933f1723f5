/*
 * Reads reinvestment, disposal, adjustment and capital-return amounts for a partner, and for some
 * queries also a contributor, and totals them into one long or a list of DTOs. The first method
 * builds three raw SQL aggregate queries over the detail totals table joined to its afecto, exento
 * and no-renta detail tables, passes every quoted value through EscaparValorSql, and adds the
 * three results. The other methods open a UnitOfWork, filter repositories by fields of the filter
 * DTO, map each matching row to a DTO whose total is a sum of row amounts, and call Save before
 * the unit of work is disposed. Every public method sends failures to the "DAL" exception policy
 * and rethrows them wrapped in SelnoRixException.
 */
using System;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class FurPrincipalDal
    {
        /// <summary>
        /// Obtener el remanente anterior.
        /// </summary>
        /// <param name="dtoAnnioAnt"></param>
        /// <returns></returns>
        public static long ObtenerRemanenteFurAnnioAntRea(FiltroPrincFurDto dtoAnnioAnt)
        {
            try
            {
                // Starts at zero so that a query whose sum comes back NULL or with no row adds
                // nothing to the result.
                long totalReinversionDt = 0;
                var consultaDt = "";

                // First of three aggregates: net profit with and without credit from the afecto
                // detail rows. In SQL, if either SUM is NULL (no joined rows, or only NULLs in
                // that column), the whole added expression is NULL and this part contributes 0
                // through the HasValue check below.
                consultaDt = " select sum(ShrT_FurReinversionDetalleAfectoRea.Rea_DblUtilidadNetaConCredito) + sum(ShrT_FurReinversionDetalleAfectoRea.Rea_DblUtilidadNetaSinCredito) as valor";
                consultaDt = consultaDt + "  from ShrT_FurReinversionDetalleTotales inner join ShrT_FurReinversionDetalleAfectoRea";
                consultaDt = consultaDt + "  on ShrT_FurReinversionDetalleTotales.Rdt_IdDetalleTotales = ShrT_FurReinversionDetalleAfectoRea.Rdt_IdDetalleTotales";
                // The RUTs are spliced into single-quoted literals after their quotes are doubled.
                // A null RUT concatenates as an empty string in C#, so the condition becomes a
                // comparison with ''.
                consultaDt = consultaDt + "  where ShrT_FurReinversionDetalleTotales.Cnt_SRutContribuyente = '" + EscaparValorSql(dtoAnnioAnt.SRut) + "' and";
                consultaDt = consultaDt + "  ShrT_FurReinversionDetalleTotales.Sac_SRutSocioAccionista ='" + EscaparValorSql(dtoAnnioAnt.RutSoc) + "'";

                var dtConsultaDt = SqlZ.ExcQry(consultaDt, true);
                if (dtConsultaDt != null)
                {
                    // An aggregate without GROUP BY returns a single row, so this loop runs once
                    // when the query yields a result.
                    foreach (var dr in dtConsultaDt)
                    {
                        if (dr.GetLngN("valor").HasValue)
                        {
                            // Assigned rather than added because this is the first of the three
                            // terms; if the queries are reordered, only the first one may assign
                            // and the others must add.
                            totalReinversionDt = dr.GetLngN("valor").Value;
                        }
                    }

                }

                consultaDt = "";
                // Second aggregate: the gross profit of the exento detail rows for the same
                // contributor and partner, added to the running total.
                consultaDt = "select sum(ShrT_FurReinversionDetalleExentoRea.Rea_DblUtilidadBruta) as valor ";
                consultaDt = consultaDt + " from ShrT_FurReinversionDetalleTotales inner join ShrT_FurReinversionDetalleExentoRea";
                consultaDt = consultaDt + " on ShrT_FurReinversionDetalleTotales.Rdt_IdDetalleTotales = ShrT_FurReinversionDetalleExentoRea.Rdt_IdDetalleTotales";
                consultaDt = consultaDt + " where ShrT_FurReinversionDetalleTotales.Cnt_SRutContribuyente = '" + EscaparValorSql(dtoAnnioAnt.SRut) + "' and";
                consultaDt = consultaDt + " ShrT_FurReinversionDetalleTotales.Sac_SRutSocioAccionista ='" + EscaparValorSql(dtoAnnioAnt.RutSoc) + "'";

                dtConsultaDt = SqlZ.ExcQry(consultaDt, true);
                if (dtConsultaDt != null)
                {
                    foreach (var dr in dtConsultaDt)
                    {
                        if (dr.GetLngN("valor").HasValue)
                        {
                            totalReinversionDt += dr.GetLngN("valor").Value;
                        }
                    }

                }

                consultaDt = "";
                // Third aggregate: the no-renta income, the retired no-renta AIS amount and the
                // excess of withdrawals, with the same NULL rule as the first query (one NULL SUM
                // makes the whole value NULL).
                consultaDt = "select sum(ShrT_FurReinversionDetalleNoRentaRea.Rea_DbIngresoNoRenta) + sum(ShrT_FurReinversionDetalleNoRentaRea.Rea_DbMontoRetiroIngNoRtaAis) + sum(ShrT_FurReinversionDetalleNoRentaRea.Rea_DbIngresoExcesoRetiros)  as valor";
                consultaDt = consultaDt + " from ShrT_FurReinversionDetalleTotales inner join ShrT_FurReinversionDetalleNoRentaRea";
                consultaDt = consultaDt + " on ShrT_FurReinversionDetalleTotales.Rdt_IdDetalleTotales = ShrT_FurReinversionDetalleNoRentaRea.Rdt_IdDetalleTotales";
                consultaDt = consultaDt + " where ShrT_FurReinversionDetalleTotales.Cnt_SRutContribuyente = '" + EscaparValorSql(dtoAnnioAnt.SRut) + "' and";
                consultaDt = consultaDt + " ShrT_FurReinversionDetalleTotales.Sac_SRutSocioAccionista ='" + EscaparValorSql(dtoAnnioAnt.RutSoc) + "'";

                dtConsultaDt = SqlZ.ExcQry(consultaDt, true);
                if (dtConsultaDt != null)
                {
                    foreach (var dr in dtConsultaDt)
                    {
                        if (dr.GetLngN("valor").HasValue)
                        {
                            totalReinversionDt += dr.GetLngN("valor").Value;
                        }
                    }

                }

                // Worked example: afecto sums 100 and 50, exento 30, and no-renta 10, 5 and 5 give
                // 150 + 30 + 20 = 200. If the exento query returns NULL, the result is 170.
                return totalReinversionDt;
            }
            catch (Exception e)
            {
                // The exception goes to the "DAL" exception policy first. It is then rethrown
                // wrapped in a SelnoRixException, with the original kept as the inner exception, so
                // callers see a single exception type from this layer.
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        /// <summary>
        /// Escapa las comillas simples de un valor literal SQL.
        /// </summary>
        /// <param name="valor"></param>
        /// <returns></returns>
        private static string EscaparValorSql(string valor)
        {
            // Doubles each single quote so the value stays inside its SQL literal, for example d'a
            // becomes d''a. Null is passed through as null.
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Obtiene el nuevo remanente FUR.
        /// </summary>
        /// <param name="dtoAnnioAnt"></param>
        /// <returns></returns>
        public static List<FurRemanenteFurAnioAntDto> ObtenerRemanenteFurAnnioAnt(FiltroPrincFurDto dtoAnnioAnt)
        {
            try
            {
                // Returns an empty list when no totals row matches.
                var lstRemanenteFur = new List<FurRemanenteFurAnioAntDto>();

                using (var unitOfWork = new UnitOfWork())
                {
                    // Filters by contributor and partner RUT only, with no exercise year
                    // condition, so each matching totals row from every year becomes its own DTO,
                    // carrying its year.
                    var consulta = unitOfWork.ShrT_FurReinversionDetalleTotales.GetAll()
                        .Where(p => p.Cnt_SRutContribuyente == dtoAnnioAnt.SRut && p.Sac_SRutSocioAccionista == dtoAnnioAnt.RutSoc);

                    if (consulta.Any())
                    {
                        foreach (var item in consulta)
                        {
                            var remanenteAnnioAnt = new FurRemanenteFurAnioAntDto();
                            remanenteAnnioAnt.Com_IAnnioEjercicio = item.Com_IAnnioEjercicio;

                            remanenteAnnioAnt.Cld_SRutContribuyente = item.Cnt_SRutContribuyente;

                            // Each nullable amount counts as 0 when null. For example 100, null,
                            // 20, 0 and 5 give TotReinversion 125. These totals come from the
                            // totals row's own columns, not from the detail tables that
                            // ObtenerRemanenteFurAnnioAntRea sums.
                            remanenteAnnioAnt.TotReinversion = item.Rdt_DblMontoRtaAfectaIgc.GetValueOrDefault() + item.Rdt_DblMontoRtaExentaIgc.GetValueOrDefault() +
                                 item.Rdt_DblMontoRetiroIngNoRta.GetValueOrDefault() + item.Rdt_DblMontoRetiroIngNoRtaAis.GetValueOrDefault() + item.Rdt_DblExcesoDeRetiros.GetValueOrDefault();

                            lstRemanenteFur.Add(remanenteAnnioAnt);
                        }

                    }
                    unitOfWork.Save();
                }

                return lstRemanenteFur;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        /// <summary>
        /// Obtiene las enajenaciones (+) Doble Reajuste en Acciones para tabla Solicitada.
        /// </summary>
        /// <param name="dtoEnajDsReajAcc"></param>
        /// <returns></returns>
        public static List<FurEnajenacionesDsReajAccDto> ObtenerEnajenacionesDsReajAccSA(FiltroPrincFurDto dtoEnajDsReajAcc)
        {
            try
            {
                var lstEnajenacionesDsReaj = new List<FurEnajenacionesDsReajAccDto>();

                using (var unitOfWork = new UnitOfWork())
                {
                    // Rows from the Ds table are chosen by partner RUT and exercise year; the
                    // contributor RUT in the filter is not used here.
                    var consulta = unitOfWork.ShrT_FurEnajenacionesCalculadasDs.GetAll()
                        .Where(p => p.Sac_SRutSocioAccionista == dtoEnajDsReajAcc.RutSoc && p.Com_IAnnioEjercicio == dtoEnajDsReajAcc.IAnnioEjercicio);

                    if (consulta.Any())
                    {
                        foreach (var item in consulta)
                        {
                            var enajenaciones = new FurEnajenacionesDsReajAccDto();
                            enajenaciones.Com_IAnnioEjercicio = item.Com_IAnnioEjercicio;
                            enajenaciones.Ejc_SRutAccionista = item.Sac_SRutSocioAccionista;

                            // Tot_Enaj adds the five amounts of the Ds row: renta afecta, renta
                            // exenta, retiro of no-renta income, its AIS part, and excess of
                            // withdrawals.
                            enajenaciones.Tot_Enaj = item.Ecd_DblMontoRtaAfectaIgc + item.Ecd_DblMontoRtaExentaIgc +
                                    item.Ecd_DblMontoRetiroIngNoRta + item.Ecd_DblMontoRetiroIngNoRtaAis + item.Ecd_DblExcesoDeRetiros;

                            lstEnajenacionesDsReaj.Add(enajenaciones);
                        }
                    }
                    unitOfWork.Save();
                }

                return lstEnajenacionesDsReaj;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        /// <summary>
        /// Obtiene las enajenaciones (+) Doble Reajuste en Acciones para tabla Original y Solicitada.
        /// </summary>
        /// <param name="dtoEnajDsReajAcc"></param>
        /// <returns></returns>
        public static List<FurEnajenacionesDsReajAccDto> ObtenerEnajenacionesDsReajAccOS(FiltroPrincFurDto dtoEnajDsReajAcc)
        {
            try
            {
                // The list collects rows from two tables, the Ds table first and then the original
                // table, both filtered by the same partner and year.
                var lstEnajenacionesDsReaj = new List<FurEnajenacionesDsReajAccDto>();

                using (var unitOfWork = new UnitOfWork())
                {
                    var consultaSA = unitOfWork.ShrT_FurEnajenacionesCalculadasDs.GetAll()
                        .Where(p => p.Sac_SRutSocioAccionista == dtoEnajDsReajAcc.RutSoc && p.Com_IAnnioEjercicio == dtoEnajDsReajAcc.IAnnioEjercicio);

                    if (consultaSA.Any())
                    {
                        foreach (var item in consultaSA)
                        {
                            var enajenaciones = new FurEnajenacionesDsReajAccDto();
                            enajenaciones.Com_IAnnioEjercicio = item.Com_IAnnioEjercicio;
                            enajenaciones.Ejc_SRutAccionista = item.Sac_SRutSocioAccionista;

                            // Same five-amount total as in ObtenerEnajenacionesDsReajAccSA for
                            // each Ds row.
                            enajenaciones.Tot_Enaj = item.Ecd_DblMontoRtaAfectaIgc + item.Ecd_DblMontoRtaExentaIgc +
                                    item.Ecd_DblMontoRetiroIngNoRta + item.Ecd_DblMontoRetiroIngNoRtaAis + item.Ecd_DblExcesoDeRetiros;

                            lstEnajenacionesDsReaj.Add(enajenaciones);
                        }
                    }

                    // Original-table rows are appended after all Ds rows. The DTO has no field
                    // that records the source table, so only their position in the list separates
                    // the two groups.
                    var consultaOriginal = unitOfWork.ShrT_FurEnajenacionesCalculadas.GetAll()
                        .Where(p => p.Sac_SRutSocioAccionista == dtoEnajDsReajAcc.RutSoc && p.Com_IAnnioEjercicio == dtoEnajDsReajAcc.IAnnioEjercicio);

                    if (consultaOriginal.Any())
                    {
                        foreach (var acc in consultaOriginal)
                        {
                            var enajenaciones = new FurEnajenacionesDsReajAccDto();
                            enajenaciones.Com_IAnnioEjercicio = acc.Com_IAnnioEjercicio;
                            enajenaciones.Ejc_SRutAccionista = acc.Sac_SRutSocioAccionista;

                            // For the original table, each nullable amount counts as 0 when null
                            // before the five are added.
                            enajenaciones.Tot_Enaj = acc.Ejc_DblMontoRtaAfectaIgc.GetValueOrDefault() + acc.Ejc_DblMontoRtaExentaIgc.GetValueOrDefault() +
                                    acc.Ejc_DblMontoRetiroIngNoRta.GetValueOrDefault() + acc.Ejc_DblMontoRetiroIngNoRtaAis.GetValueOrDefault() + acc.Ejc_DblExcesoDeRetiros.GetValueOrDefault();
                            lstEnajenacionesDsReaj.Add(enajenaciones);
                        }
                    }

                    unitOfWork.Save();
                }

                return lstEnajenacionesDsReaj;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        /// <summary>
        /// Obtiene reajustes en acciones con enajenaciones descontadas.
        /// </summary>
        /// <param name="dtoReajAccDsEnaj"></param>
        /// <returns></returns>
        public static List<FurEnajenacionesDsReajAccDto> ObtenerReajAccDsEnajenados(FiltroPrincFurDto dtoReajAccDsEnaj)
        {
            try
            {
                // Collects one DTO per reajuste row, first for Ds disposals and then for original
                // disposals. Only the year and Tot_Reaj are set on each DTO.
                var lstReajAccDsEnaj = new List<FurEnajenacionesDsReajAccDto>();

                using (var unitOfWork = new UnitOfWork())
                {
                    var consultaSA = unitOfWork.ShrT_FurEnajenacionesCalculadasDs.GetAll()
                        .Where(p => p.Sac_SRutSocioAccionista == dtoReajAccDsEnaj.RutSoc && p.Com_IAnnioEjercicio == dtoReajAccDsEnaj.IAnnioEjercicio);

                    if (consultaSA.Any())
                    {
                        foreach (var item in consultaSA)
                        {
                            // For each Ds disposal, its reajuste rows are looked up by the
                            // disposal's id. A disposal with no reajuste rows adds no DTO to the
                            // list.
                            var consultaSAReajuste = unitOfWork.ShrT_FurReajusteEnajenacionesDs.GetAll()
                                .Where(p => p.Ecd_IdEnajenacionCalculadaDs == item.Ecd_IdEnajenacionCalculadaDs);

                            if (consultaSAReajuste.Any())
                            {
                                foreach (var reaj in consultaSAReajuste)
                                {
                                    var calculosDsReajAcc = new FurEnajenacionesDsReajAccDto();
                                    calculosDsReajAcc.Com_IAnnioEjercicio = item.Com_IAnnioEjercicio;

                                    // Three terms come from the reajuste row, while the no-renta
                                    // retiro and excess of withdrawals come from the parent
                                    // disposal row. A disposal with two reajustes therefore adds
                                    // those two parent amounts into both DTOs. Nulls count as 0.
                                    calculosDsReajAcc.Tot_Reaj = reaj.Rds_DblMontoRtaAfectaIgc.GetValueOrDefault() + reaj.Rds_DblMontoRtaExentaIgc.GetValueOrDefault() +
                                       item.Ecd_DblMontoRetiroIngNoRta.GetValueOrDefault() + reaj.Rds_DblMontoRetiroIngNoRtaAis.GetValueOrDefault() + item.Ecd_DblExcesoDeRetiros.GetValueOrDefault();

                                    lstReajAccDsEnaj.Add(calculosDsReajAcc);
                                }
                            }
                        }
                    }

                    // Second pass over the original disposal table, with the same partner and year
                    // filter as the Ds pass above.
                    var consulta = unitOfWork.ShrT_FurEnajenacionesCalculadas.GetAll()
                        .Where(p => p.Sac_SRutSocioAccionista == dtoReajAccDsEnaj.RutSoc && p.Com_IAnnioEjercicio == dtoReajAccDsEnaj.IAnnioEjercicio);

                    if (consulta.Any())
                    {
                        foreach (var item in consulta)
                        {
                            // Reajuste rows are matched to the original disposal by its own id
                            // column, just as the Ds pass matches by the Ds id.
                            var consultaReajuste = unitOfWork.ShrT_FurReajusteEnajenaciones.GetAll()
                                .Where(p => p.Ejc_IdEnajenacionCalculada == item.Ejc_IdEnajenacionCalculada);

                            if (consultaReajuste.Any())
                            {
                                foreach (var acc in consultaReajuste)
                                {
                                    var calculosReajAcc = new FurEnajenacionesDsReajAccDto();
                                    calculosReajAcc.Com_IAnnioEjercicio = item.Com_IAnnioEjercicio;

                                    // Mirrors the Ds total: renta afecta, renta exenta and the AIS
                                    // amount from the reajuste row, plus no-renta retiro and
                                    // excess of withdrawals from the parent row, with nulls as 0.
                                    calculosReajAcc.Tot_Reaj = acc.Rje_DblMontoRtaAfectaIgc.GetValueOrDefault() + acc.Rje_DblMontoRtaExentaIgc.GetValueOrDefault() +
                                       item.Ejc_DblMontoRetiroIngNoRta.GetValueOrDefault() + acc.Rje_DblMontoRetiroIngNoRtaAis.GetValueOrDefault() + item.Ejc_DblExcesoDeRetiros.GetValueOrDefault();

                                    lstReajAccDsEnaj.Add(calculosReajAcc);
                                }
                            }
                        }
                    }

                    unitOfWork.Save();
                }

                return lstReajAccDsEnaj;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        /// <summary>
        /// Obtiene las devoluciones de capital.
        /// </summary>
        /// <param name="dtoDevolCap"></param>
        /// <returns></returns>
        public static List<FurDevolucCapRepReaConsDto> ObtenerDevolucionCapital(FiltroPrincFurDto dtoDevolCap)
        {
            try
            {
                // Returns an empty list when no devolución row matches the partner.
                var lstDevolCapital = new List<FurDevolucCapRepReaConsDto>();

                using (var unitOfWork = new UnitOfWork())
                {
                    // Rows are selected by partner RUT alone, so devoluciones from every year and
                    // contributor of that partner are returned.
                    var consulta = unitOfWork.ShrT_FurDevolucionesCalculadas.GetAll()
                        .Where(p => p.XXX_SRutSocioAccionista == dtoDevolCap.RutSoc);

                    if (consulta.Any())
                    {
                        foreach (var item in consulta)
                        {
                            var calcDevCapital = new FurDevolucCapRepReaConsDto();
                            // Only Tot_Devol is filled on each DTO: afecta and exenta gross profit
                            // plus the two rebaja amounts, each null counted as 0. For example 40,
                            // null, 10 and 5 give 55.
                            calcDevCapital.Tot_Devol = item.Dlc_NutilidaAfectaBruta.GetValueOrDefault() + item.Dlc_NutilidadExentaBruta.GetValueOrDefault() +
                                item.Dlc_DblMontoRebajaRasIrNois.GetValueOrDefault() + item.Dlc_DblMontoRebajaRasIrNais.GetValueOrDefault();

                            lstDevolCapital.Add(calcDevCapital);
                        }
                    }
                    unitOfWork.Save();
                }
                return lstDevolCapital;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }
    }
}
