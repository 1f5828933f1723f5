/*
 * Builds the amounts for sections 6, 7 and 8 of the F22 data as DTOs whose properties are named
 * after numeric codes, and writes sections 6 and 7 to storage through MaTraspasoF22Dal.CargaF22.
 * Recuadro8 depends on the shared VarGlobal.TipoRegimenContribuyente: it picks the donation query
 * and the mapping of rows to codes, then adds fixed amounts and used tax credits. Recuadro7 and
 * Recuadro6 combine data from other business classes with derived totals. The Cargar methods must
 * call their builder first and only then persist the resulting list, so the stored values are
 * always the ones just computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    public static partial class MaTraspasoF22Bll
    {
        /// <summary>
        /// Fills the section 8 DTO in four stages: donation expenses, donation totals (a second
        /// pass over the same rows), fixed amounts from ShrT_Recuadro8F22 with two derived
        /// differences, and the used credits per credit id. The result is returned without being
        /// persisted here.
        /// </summary>
        public static Recuadro8Dto Recuadro8()
        {
            var cuadro = new Recuadro8Dto();
            // Shared by both donation passes. It stays null when the regime is none of "14 D3",
            // "14 A" or "14 G", and the second pass is guarded by the same conditions, so it is
            // only read after a query has filled it.
            SqlRows q = null;

            // This is an exact string comparison, so a regime value that differs only in spacing
            // or case falls through to the next branch.
            if (VarGlobal.TipoRegimenContribuyente == "14 D3")
            {
                // Rows come ordered by codigo. The branch assigns with "=", so if two rows share a
                // codigo, the later one replaces the earlier value instead of adding to it.
                q = SqlZ.ExcQry("SELECT * FROM ShrT_Donaciones14D3 ORDER BY codigo", true);
                foreach (SqlRow r in q)
                {
                    // The expense is the sum of the two columns. For example, parteDerecho 300 and
                    // gastoRechazado 200 give 500.
                    var gasto = r.GetLng("parteDerecho") + r.GetLng("gastoRechazado");
                    // Only codigo 1 to 11 have an expense code here; codigo 12 only contributes a
                    // total in the second pass, and any other codigo is ignored.
                    switch (r.GetInt("codigo"))
                    {
                        case 1:
                            cuadro.Cod876 = gasto;
                            break;
                        case 2:
                            cuadro.Cod990 = gasto;
                            break;
                        case 3:
                            cuadro.Cod991 = gasto;
                            break;
                        case 4:
                            cuadro.Cod1001 = gasto;
                            break;
                        case 5:
                            cuadro.Cod794 = gasto;
                            break;
                        case 6:
                            cuadro.Cod993 = gasto;
                            break;
                        case 7:
                            cuadro.Cod811 = gasto;
                            break;
                        case 8:
                            cuadro.Cod1002 = gasto;
                            break;
                        case 9:
                            cuadro.Cod1121 = gasto;
                            break;
                        case 10:
                            cuadro.Cod1124 = gasto;
                            break;
                        case 11:
                            cuadro.Cod1259 = gasto;
                            break;
                    }
                }
            }
            else if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
            {
                q = SqlZ.ExcQry(@"
          SELECT
            E.Est_Id,
            Est_Descripcion,
            Dnd_GastoNoAfectoAct,
            Dnd_GastoRechazadoAct,
            Dnd_TotalDonacionAct
          FROM ShrT_DonacionDetalle DD
          JOIN ShrT_DonacionEstructura DE
            ON DD.Dnn_Id = DE.Dnn_Id
          JOIN ShrT_Estructura E
            ON DE.Est_Id = E.Est_Id
          WHERE E.Tie_Id = 2
            AND DE.Dne_TipoGrupoDonacion = 1
          ORDER BY E.Est_Id
        ", true);
                foreach (SqlRow r in q)
                {
                    // The expense is the non-affected expense plus the rejected expense, both
                    // taken from the columns of the detail row.
                    var gasto = r.GetLng("Dnd_GastoNoAfectoAct") + r.GetLng("Dnd_GastoRechazadoAct");
                    // Several Est_Id values feed the same code and accumulate with "+=". For
                    // example, Est_Id 32 with 400 and Est_Id 33 with 100 leave Cod1001 at 500.
                    // Duplicate rows also add up, unlike the "14 D3" branch.
                    switch (r.GetInt("Est_Id"))
                    {
                        case 30:
                            cuadro.Cod876 += gasto;
                            break;
                        case 29:
                            cuadro.Cod990 += gasto;
                            break;
                        case 31:
                            cuadro.Cod991 += gasto;
                            break;
                        case 32:
                            cuadro.Cod1001 += gasto;
                            break;
                        case 33:
                            cuadro.Cod1001 += gasto;
                            break;
                        case 34:
                            cuadro.Cod794 += gasto;
                            break;
                        case 35:
                            cuadro.Cod794 += gasto;
                            break;
                        case 36:
                            cuadro.Cod993 += gasto;
                            break;
                        case 38:
                            cuadro.Cod811 += gasto;
                            break;
                        case 39:
                            cuadro.Cod811 += gasto;
                            break;
                        case 40:
                            cuadro.Cod811 += gasto;
                            break;
                        case 41:
                            cuadro.Cod811 += gasto;
                            break;
                        case 42:
                            cuadro.Cod811 += gasto;
                            break;
                        case 43:
                            cuadro.Cod1002 += gasto;
                            break;
                        case 392:
                            cuadro.Cod1121 += gasto;
                            break;
                        case 390:
                            cuadro.Cod1124 += gasto;
                            break;
                        case 773:
                            cuadro.Cod1259 += gasto;
                            break;
                    }
                }
            }

            // The rows from the query above are enumerated again to read the total donated. This
            // keeps the expense codes and total codes in step with the same data set.
            if (VarGlobal.TipoRegimenContribuyente == "14 D3")
            {
                foreach (SqlRow r in q)
                {
                    // totalDonado is available because the "14 D3" query uses SELECT *.
                    var total = r.GetLng("totalDonado");
                    switch (r.GetInt("codigo"))
                    {
                        case 1:
                            cuadro.Cod994 = total;
                            break;
                        case 2:
                            cuadro.Cod986 = total;
                            break;
                        case 3:
                            cuadro.Cod987 = total;
                            break;
                        case 4:
                            cuadro.Cod988 = total;
                            break;
                        case 5:
                            cuadro.Cod792 = total;
                            break;
                        case 6:
                            cuadro.Cod989 = total;
                            break;
                        case 7:
                            cuadro.Cod772 = total;
                            break;
                        case 8:
                            cuadro.Cod873 = total;
                            break;
                        case 9:
                            cuadro.Cod1120 = total;
                            break;
                        case 10:
                            cuadro.Cod1122 = total;
                            break;
                        case 11:
                            cuadro.Cod1258 = total;
                            break;
                        // This is the only code that exists just for totals in this regime.
                        case 12:
                            cuadro.Cod1775 = total;
                            break;
                    }
                }
            }
            else if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
            {
                foreach (SqlRow r in q)
                {
                    // The total is the updated donation total column from the join query. Like the
                    // expenses, it accumulates across every Est_Id that maps to the same code.
                    var total = r.GetLng("Dnd_TotalDonacionAct");
                    switch (r.GetInt("Est_Id"))
                    {
                        case 30:
                            cuadro.Cod994 += total;
                            break;
                        case 29:
                            cuadro.Cod986 += total;
                            break;
                        case 31:
                            cuadro.Cod987 += total;
                            break;
                        case 32:
                            cuadro.Cod988 += total;
                            break;
                        case 33:
                            cuadro.Cod988 += total;
                            break;
                        case 34:
                            cuadro.Cod792 += total;
                            break;
                        case 35:
                            cuadro.Cod792 += total;
                            break;
                        case 36:
                            cuadro.Cod989 += total;
                            break;
                        case 38:
                            cuadro.Cod772 += total;
                            break;
                        case 39:
                            cuadro.Cod772 += total;
                            break;
                        case 40:
                            cuadro.Cod772 += total;
                            break;
                        case 41:
                            cuadro.Cod772 += total;
                            break;
                        case 42:
                            cuadro.Cod772 += total;
                            break;
                        case 43:
                            cuadro.Cod873 += total;
                            break;
                        case 392:
                            cuadro.Cod1120 += total;
                            break;
                        case 390:
                            cuadro.Cod1122 += total;
                            break;
                        case 773:
                            cuadro.Cod1258 += total;
                            break;
                        // Est_Id 774 only has a total code; the first pass has no expense case for
                        // it.
                        case 774:
                            cuadro.Cod1775 += total;
                            break;
                    }
                }
            }

            // This query runs for every regime and reuses q. Only the six listed codigo values are
            // read; a repeated codigo overwrites, and any other value is ignored.
            q = SqlZ.ExcQry("SELECT codigo, monto FROM ShrT_Recuadro8F22", true);
            foreach (SqlRow r in q)
            {
                switch (r.GetInt("codigo"))
                {
                    case 815:
                        cuadro.Cod815 = r.GetLng("monto");
                        break;
                    case 741:
                        cuadro.Cod741 = r.GetLng("monto");
                        break;
                    case 828:
                        cuadro.Cod828 = r.GetLng("monto");
                        break;
                    case 830:
                        cuadro.Cod830 = r.GetLng("monto");
                        break;
                    case 999:
                        cuadro.Cod999 = r.GetLng("monto");
                        break;
                    case 998:
                        cuadro.Cod998 = r.GetLng("monto");
                        break;
                }
            }

            // The difference is clamped at zero. For example, Cod828 500 and Cod830 800 give
            // max(0, -300) = 0, while 800 and 500 give 300.
            cuadro.Cod829 = Math.Max(0L, cuadro.Cod828 - cuadro.Cod830);
            // The same clamping applies: Cod999 1200 and Cod998 200 give 1000.
            cuadro.Cod953 = Math.Max(0L, cuadro.Cod999 - cuadro.Cod998);

            // Each credit entry whose Id is listed below copies its used amount, converted with
            // ToLong, into one code. Ids that are not listed are skipped, and a repeated Id keeps
            // the last entry's amount.
            var listaImpuestoCreditos = CreditoImpuestoBll.ObtenerCtlRemanenteImpCreditos();
            if (listaImpuestoCreditos.Any())
            {
                foreach (var creditoImpuesto in listaImpuestoCreditos)
                {
                    if (creditoImpuesto.Id == 2) cuadro.Cod898 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 3) cuadro.Cod373 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 5) cuadro.Cod382 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 6) cuadro.Cod761 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 7) cuadro.Cod773 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 4) cuadro.Cod365 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 8) cuadro.Cod366 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 9) cuadro.Cod392 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 22) cuadro.Cod1153 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 10) cuadro.Cod984 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 11) cuadro.Cod839 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 12) cuadro.Cod384 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 13) cuadro.Cod390 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 14) cuadro.Cod742 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 15) cuadro.Cod841 = creditoImpuesto.CredUtilizado.ToLong();
                    if (creditoImpuesto.Id == 17) cuadro.Cod855 = creditoImpuesto.CredUtilizado.ToLong();
                }
            }

            return cuadro;
        }

        /// <summary>
        /// The article defaults to "14" and is replaced by TTra_Articulo from the row with
        /// TTra_id14Tra = 3. Section 7 is then computed for that article and stored.
        /// </summary>
        public static void CargarF22Recuadro7()
        {
            string articuloSeleccionado = "14";
            // GetRow(0) is checked for null; when it gives no row, the default "14" stays and
            // Recuadro7 fills the article-14 codes.
            var saldo = SqlZ.ExcQry("SELECT TTra_Articulo FROM Shrt_Saldo14Transitorio WHERE TTra_id14Tra = 3", true).GetRow(0);
            if (saldo != null) articuloSeleccionado = saldo.GetStr("TTra_Articulo");

            var recuadro7 = Recuadro7(articuloSeleccionado);

            // Each entry carries 7 as its first argument, followed by a code and the computed
            // amount. The list is built only after Recuadro7 has applied all of its subtractions,
            // so net values are stored.
            var f22s = new List<F22Dto>
            {
                new F22Dto(7, 1008, recuadro7.Cod1008),
                new F22Dto(7, 1011, recuadro7.Cod1011),
                new F22Dto(7, 1358, recuadro7.Cod1358),
                new F22Dto(7, 1184, recuadro7.Cod1184),
                new F22Dto(7, 1365, recuadro7.Cod1365),
                new F22Dto(7, 1185, recuadro7.Cod1185),
                new F22Dto(7, 1096, recuadro7.Cod1096),
                new F22Dto(7, 1009, recuadro7.Cod1009),
                new F22Dto(7, 1012, recuadro7.Cod1012),
                new F22Dto(7, 1359, recuadro7.Cod1359),
                new F22Dto(7, 1362, recuadro7.Cod1362),
                new F22Dto(7, 1366, recuadro7.Cod1366),
                new F22Dto(7, 1369, recuadro7.Cod1369),
                new F22Dto(7, 1097, recuadro7.Cod1097),
                new F22Dto(7, 1010, recuadro7.Cod1010),
                new F22Dto(7, 1013, recuadro7.Cod1013),
                new F22Dto(7, 1360, recuadro7.Cod1360),
                new F22Dto(7, 1363, recuadro7.Cod1363),
                new F22Dto(7, 1367, recuadro7.Cod1367),
                new F22Dto(7, 1370, recuadro7.Cod1370),
                new F22Dto(7, 1106, recuadro7.Cod1106),
                new F22Dto(7, 1356, recuadro7.Cod1356),
                new F22Dto(7, 1357, recuadro7.Cod1357),
                new F22Dto(7, 1361, recuadro7.Cod1361),
                new F22Dto(7, 1364, recuadro7.Cod1364),
                new F22Dto(7, 1372, recuadro7.Cod1372)
            };

            // The whole list is handed over in one call.
            MaTraspasoF22Dal.CargaF22(f22s);
        }

        /// <summary>
        /// Raw values come from two sources: Saldo14Transitorio for the selected article, and
        /// SaldoRegimenTrans, which applies regardless of the article. Credit totals are derived
        /// from these values, gross profits are reduced to net amounts, and the net amounts are
        /// then combined into summary codes. The order of the last three blocks matters, because
        /// each block reads values written by the one before it.
        /// </summary>
        public static Recuadro7Dto Recuadro7(string articuloSeleccionado)
        {
            var recuadro7 = new Recuadro7Dto();

            var saldo14Transitorio = Saldo14TransitorioBll.ObtenerSaldo14TransitorioDto();
            if (saldo14Transitorio.Count != 0)
            {
                foreach (var saldo in saldo14Transitorio)
                {
                    // Only "14" and "15" are handled. Any other article leaves the codes that come
                    // from this source untouched.
                    if (articuloSeleccionado == "14")
                    {
                        switch (saldo.Tra_id14Tra)
                        {
                            case 2:
                                // A null column leaves the target code unchanged, so a missing
                                // value never clears an amount set earlier. Id values other than 2
                                // and 3 are ignored.
                                if (saldo.Tra_UtilidadBruta.HasValue) recuadro7.Cod1008 = saldo.Tra_UtilidadBruta.Value;
                                if (saldo.Tra_CreditoIDPCsinrestitucion.HasValue) recuadro7.Cod1010 = saldo.Tra_CreditoIDPCsinrestitucion.Value;
                                if (saldo.Tra_CreditoIDPCconrestitucion.HasValue) recuadro7.Cod1356 = saldo.Tra_CreditoIDPCconrestitucion.Value;
                                break;
                            case 3:
                                if (saldo.Tra_UtilidadBruta.HasValue) recuadro7.Cod1011 = saldo.Tra_UtilidadBruta.Value;
                                if (saldo.Tra_CreditoIDPCsinrestitucion.HasValue) recuadro7.Cod1013 = saldo.Tra_CreditoIDPCsinrestitucion.Value;
                                if (saldo.Tra_CreditoIDPCconrestitucion.HasValue) recuadro7.Cod1357 = saldo.Tra_CreditoIDPCconrestitucion.Value;
                                break;
                        }
                    }
                    else if (articuloSeleccionado == "15")
                    {
                        // Article 15 writes a different set of codes and has no with-restitution
                        // credit. As a result, Cod1366 and Cod1369 below are simply copies of the
                        // without-restitution credits.
                        switch (saldo.Tra_id14Tra)
                        {
                            case 2:
                                if (saldo.Tra_UtilidadBruta.HasValue) recuadro7.Cod1365 = saldo.Tra_UtilidadBruta.Value;
                                if (saldo.Tra_CreditoIDPCsinrestitucion.HasValue) recuadro7.Cod1367 = saldo.Tra_CreditoIDPCsinrestitucion.Value;
                                break;
                            case 3:
                                if (saldo.Tra_UtilidadBruta.HasValue) recuadro7.Cod1185 = saldo.Tra_UtilidadBruta.Value;
                                if (saldo.Tra_CreditoIDPCsinrestitucion.HasValue) recuadro7.Cod1370 = saldo.Tra_CreditoIDPCsinrestitucion.Value;
                                break;
                        }
                    }
                }
            }

            var saldoRegimenTransitorio = SaldoRegimenTransBll.ObtenerSaldoRegimenTransDto();
            if (saldoRegimenTransitorio.Count != 0)
            {
                foreach (var saldo in saldoRegimenTransitorio)
                {
                    // Ids 2 and 3 feed codes that the article branches above do not write, so both
                    // sources add to one DTO without overwriting each other.
                    switch (saldo.Regtra_idRegTra)
                    {
                        case 2:
                            if (saldo.Regtra_UtilidadBruta.HasValue) recuadro7.Cod1358 = saldo.Regtra_UtilidadBruta.Value;
                            if (saldo.Regtra_CreditoIDPCsinrestitucion.HasValue) recuadro7.Cod1360 = saldo.Regtra_CreditoIDPCsinrestitucion.Value;
                            if (saldo.Regtra_CreditoIDPCconrestitucion.HasValue) recuadro7.Cod1361 = saldo.Regtra_CreditoIDPCconrestitucion.Value;
                            break;
                        case 3:
                            if (saldo.Regtra_UtilidadBruta.HasValue) recuadro7.Cod1184 = saldo.Regtra_UtilidadBruta.Value;
                            if (saldo.Regtra_CreditoIDPCsinrestitucion.HasValue) recuadro7.Cod1363 = saldo.Regtra_CreditoIDPCsinrestitucion.Value;
                            if (saldo.Regtra_CreditoIDPCconrestitucion.HasValue) recuadro7.Cod1364 = saldo.Regtra_CreditoIDPCconrestitucion.Value;
                            break;
                    }
                }
            }

            // Each total credit is its without-restitution part plus its with-restitution part.
            // For example, 100 and 50 give Cod1009 = 150.
            recuadro7.Cod1009 = recuadro7.Cod1010 + recuadro7.Cod1356;
            recuadro7.Cod1012 = recuadro7.Cod1013 + recuadro7.Cod1357;
            recuadro7.Cod1359 = recuadro7.Cod1360 + recuadro7.Cod1361;
            recuadro7.Cod1362 = recuadro7.Cod1363 + recuadro7.Cod1364;
            recuadro7.Cod1366 = recuadro7.Cod1367;
            recuadro7.Cod1369 = recuadro7.Cod1370;

            // Gross profit becomes net of its credit total. Continuing the example, Cod1008 1000
            // minus Cod1009 150 leaves 850. This step must follow the totals, because it subtracts
            // them.
            recuadro7.Cod1008 -= recuadro7.Cod1009;
            recuadro7.Cod1011 -= recuadro7.Cod1012;
            recuadro7.Cod1358 -= recuadro7.Cod1359;
            recuadro7.Cod1184 -= recuadro7.Cod1362;
            recuadro7.Cod1365 -= recuadro7.Cod1366;
            recuadro7.Cod1185 -= recuadro7.Cod1369;

            // Id 2 amounts are added and Id 3 amounts are subtracted, using the net values from
            // the step above. For example, net 850 for Id 2 and net 400 for Id 3, with the rest
            // zero, give Cod1096 = 450.
            recuadro7.Cod1096 = recuadro7.Cod1008 + recuadro7.Cod1358 + recuadro7.Cod1365 - recuadro7.Cod1011 - recuadro7.Cod1184 - recuadro7.Cod1185;
            // This follows the same pattern for total credits: the Id 2 totals minus the Id 3
            // totals.
            recuadro7.Cod1097 = recuadro7.Cod1009 + recuadro7.Cod1359 + recuadro7.Cod1366 - recuadro7.Cod1012 - recuadro7.Cod1362 - recuadro7.Cod1369;
            // These are the without-restitution credits, Id 2 minus Id 3, across all three
            // sources.
            recuadro7.Cod1106 = recuadro7.Cod1010 + recuadro7.Cod1360 + recuadro7.Cod1367 - recuadro7.Cod1013 - recuadro7.Cod1363 - recuadro7.Cod1370;
            // Only the with-restitution credits take part, because the article-15 branch has none.
            recuadro7.Cod1372 = recuadro7.Cod1356 + recuadro7.Cod1361 - recuadro7.Cod1357 - recuadro7.Cod1364;

            return recuadro7;
        }

        /// <summary>
        /// Computes section 6 and stores six entries. Each nullable code becomes 0 through "?? 0",
        /// so an amount that was never set is stored as zero.
        /// </summary>
        public static void CargarF22Recuadro6(int idContrib, int AnnioComercial, string tipoRegimen)
        {
            var recuadro6 = Recuadro6(idContrib, AnnioComercial, tipoRegimen);

            var f22s = new List<F22Dto>
            {
                new F22Dto(6, 1192, recuadro6.Cod1192 ?? 0, "Tasa Efectiva Final TEF"),
                new F22Dto(6, 1193, recuadro6.Cod1193 ?? 0, "Retiros o dividendos no imputados al RRE"),
                new F22Dto(6, 1691, recuadro6.Cod1691 ?? 0, "Excesos de Retiros para el año siguiente"),
                new F22Dto(6, 1196, recuadro6.Cod1196 ?? 0, "Creditos sin restitucion hasta 31.12.2019"),
                new F22Dto(6, 1197, recuadro6.Cod1197 ?? 0, "Creditos sin restitucion desde 01.01.2020"),
                new F22Dto(6, 1586, recuadro6.Cod1586 ?? 0, "Saldo base imponible IDPC Voluntario")
            };

            MaTraspasoF22Dal.CargaF22(f22s);
        }

        /// <summary>
        /// Gathers the values from several sources: a context variable, Recuadro6Dal aggregates,
        /// withdrawal excess certificates, and the voluntary IDPC balance. The parameters are used
        /// only to query the withdrawal excesses.
        /// </summary>
        public static Recuadro6Dto Recuadro6(int idContrib, int AnnioComercial, string tipoRegimen)
        {
            // The context variable is multiplied by this factor before being cast to long.
            var convertirAMil = 1000000;
            var recuadro6 = new Recuadro6Dto();
            var dal = new Recuadro6Dal();
            var valores = dal.GetRecuadro6Valores();

            var Cod1192 = VariableContextoBll.ObtenerVariableContexto(5, false);
            // A null ValorDecimal yields 0 through GetValueOrDefault. Otherwise the product is
            // truncated. For example, 0.27 times 1,000,000 gives 270000.
            recuadro6.Cod1192 = (long)(Cod1192.ValorDecimal * convertirAMil).GetValueOrDefault();

            recuadro6.Cod1193 = valores._SaldosRegNoImp;

            var excesosRetiros = CertificadosAnexoBll.ObtenerExcesoRetiros(idContrib, AnnioComercial, tipoRegimen, false);
            foreach (var er in excesosRetiros)
                recuadro6.Cod1691 += (er.MontoActualizado ?? 0) - (er.ExcesoRetiro ?? 0);

            // Both the without-return and the with-return aggregates are added into a single code.
            // The same applies to Cod1197 below.
            recuadro6.Cod1196 = valores._SacNsrSinDrDev + valores._SacNsrConDrDev;
            recuadro6.Cod1197 = valores._SacRegBNoRes2020SinDev + valores._SacRegBNoRes2020ConDev;

            var idpcVol = IdpcVoluntarioBll.ObtenerIdpcVol(false);
            // When there is no next-year balance, Cod1586 keeps its initial value, and
            // CargarF22Recuadro6 stores 0 in place of null.
            if (idpcVol.SaldoAcumuladoAnioSig != null) recuadro6.Cod1586 = idpcVol.SaldoAcumuladoAnioSig.Value;

            return recuadro6;
        }

        /// <summary>
        /// The result is nonzero only when the structure for the current regime contains the
        /// PpuaResul node. In that case it sums the four affected PPUA amounts over perceptions of
        /// company regime type 1 or 2.
        /// </summary>
        private static long GetMonto1181()
        {
            long monto = 0;

            var lista = EstructuraBll.ObtenerEstructuraAnexoSii(Constantes.GetTipoEstructura(VarGlobal.TipoRegimenContribuyente));
            // SingleOrDefault gives null when no node matches and throws when more than one
            // matches.
            var NodoPpua = lista.Where(p => p.Id.In(Constantes.GetNodosPorNombre("PpuaResul"))).SingleOrDefault();
            if (NodoPpua != null)
            {
                var percepciones = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, null);
                // Perceptions of any other company regime type are excluded before summing, and
                // null amounts count as 0.
                percepciones = percepciones.Where(p => p.TipoRegimenEmpresa == 1 || p.TipoRegimenEmpresa == 2).ToList();
                if (percepciones.Any())
                {
                    var sumaPpuaAfecCredIdpc = percepciones.Sum(per => per.AfecCredAnioPpua.GetValueOrDefault() + per.AfecCredAnioAntPpua.GetValueOrDefault() + per.AfecIdpcVolPpua.GetValueOrDefault() + per.AfecSinCredPpua.GetValueOrDefault());
                    var sumaDescSacPpua = percepciones.Sum(per => per.SacNsrSinDevPpua.GetValueOrDefault() + per.SacNsrConDevPpua.GetValueOrDefault() + per.SacSrSinDevPpua.GetValueOrDefault() + per.SacSrConDevPpua.GetValueOrDefault() + per.SacCredIpePpua.GetValueOrDefault() + per.SacAnioAntConDevPpua.GetValueOrDefault() + per.SacAnioAntSinDevPpua.GetValueOrDefault() + per.SacAnioAntCredIpePpua.GetValueOrDefault());
                    // A sum of zero or less leaves the result at 0.
                    if (sumaPpuaAfecCredIdpc > 0) monto += sumaPpuaAfecCredIdpc;
                }
            }

            return monto;
        }

        private static long GetMontoTablaRecuadro14(long codigo)
        {
            // Reads the first matching row of ShrT_Recuadro14 for the given code. When there is no
            // row, the method returns 0.
            var qry = SqlZ.ExcQry("SELECT monto FROM ShrT_Recuadro14 WHERE codigo = " + codigo, true).GetRow(0);
            return qry != null ? qry.GetLng("monto") : 0;
        }
    }
}
