/*
 * Builds signed per-code totals for parts of an F22 form from reorganization movement rows, and
 * sends one section's codes to the data layer. Four builders each zero a DTO and run a fixed
 * SELECT through SqlZ.ExcQry. For every returned row, each builder adds the non-negative part of a
 * column, or of a column pair, to one code and the magnitude of the negative part to a companion
 * code. The R16 and R15 builders also read the _reajustes table into the same accumulators, while
 * R21 and R20 read only the base table. CargarF22Recuadro15_14A takes its values from
 * Recuadro1514A rather than from these builders, tags them with 15 and their code, and hands the
 * list to MaTraspasoF22Dal.CargaF22.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    public static partial class MaTraspasoF22Bll
    {
        /// <summary>
        /// Returns sixteen codes: eight add up non-negative values and eight add up the absolute
        /// size of negative values, over the rows of both the base table and the _reajustes table.
        /// For a single-column code pair, the positive code minus the negative code equals the
        /// plain signed sum of that column. For example, suReSd values 300 and -120 give COD1290 =
        /// 300 and COD1291 = 120, a net of 180.
        /// </summary>
        public static Recuadro1614ADto CodEspecialesR16()
        {
            // Every accumulated code is set to zero before any row is read, so the += steps below
            // start from zero whatever the DTO sets by default. If a query returns null, these
            // zeros are what the caller gets.
            var ent = new Recuadro1614ADto();
            ent.COD1271 = 0;
            ent.COD1280 = 0;
            ent.COD1290 = 0;
            ent.COD1303 = 0;
            ent.COD1314 = 0;
            ent.COD1326 = 0;
            ent.COD1337 = 0;
            ent.COD1347 = 0;
            ent.COD1272 = 0;
            ent.COD1281 = 0;
            ent.COD1291 = 0;
            ent.COD1304 = 0;
            ent.COD1315 = 0;
            ent.COD1327 = 0;
            ent.COD1338 = 0;
            ent.COD1348 = 0;


            // Each name read through GetLngN in both loops must appear in this column list, and
            // the second query repeats the same list.
            var qry = " select   nr19sd, nr20sd, nr19cd, nr20cd,   suReSd, suReCd, crIp17, ac16sd, ac16cd, crIp16 from ShrT_MovimientosRREreorganizaciones ";


            List<SqlRow> oRows;
            // A null result skips this table's loop entirely, so its rows contribute nothing and
            // the totals stay as they were.
            var oRet = SqlZ.ExcQry(qry, true);

            if (oRet != null)
            {
                oRows = oRet;
                foreach (SqlRow row in oRows)
                {
                    // Paired columns are clipped one by one before they are added. With nr19sd =
                    // 500 and nr20sd = -200, COD1271 gains 500 + 0 = 500, not the net 300.
                    ent.COD1271 +=  Math.Max(Convert.ToInt64(0), row.GetLngN("nr19sd").Value) + Math.Max(Convert.ToInt64(0), row.GetLngN("nr20sd").Value);
                    ent.COD1280 += Math.Max(Convert.ToInt64(0), row.GetLngN("nr19cd").Value) + Math.Max(Convert.ToInt64(0), row.GetLngN("nr20cd").Value);
                    ent.COD1290 += Math.Max(Convert.ToInt64(0), row.GetLngN("suReSd").Value);
                    ent.COD1303 += Math.Max(Convert.ToInt64(0), row.GetLngN("suReCd").Value);
                    ent.COD1314 += Math.Max(Convert.ToInt64(0), row.GetLngN("crIp17").Value);
                    ent.COD1326 += Math.Max(Convert.ToInt64(0), row.GetLngN("ac16sd").Value);
                    ent.COD1337 += Math.Max(Convert.ToInt64(0), row.GetLngN("ac16cd").Value);
                    ent.COD1347 += Math.Max(Convert.ToInt64(0), row.GetLngN("crIp16").Value);
                    // This is the negative mirror of the lines above. For the same row (nr19sd =
                    // 500, nr20sd = -200), Min gives 0 and -200, and Abs turns their sum into 200
                    // for COD1272. An all-positive row adds 0 here.
                    ent.COD1272 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("nr19sd").Value) + Math.Min(Convert.ToInt64(0), row.GetLngN("nr20sd").Value));
                    ent.COD1281 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("nr19cd").Value) + Math.Min(Convert.ToInt64(0), row.GetLngN("nr20cd").Value));
                    ent.COD1291 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("suReSd").Value));
                    ent.COD1304 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("suReCd").Value));
                    ent.COD1315 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("crIp17").Value));
                    ent.COD1327 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("ac16sd").Value));
                    ent.COD1338 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("ac16cd").Value));
                    ent.COD1348 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("crIp16").Value));
                }
            }


            // The adjustment rows are added into the same accumulators as the base rows, so each
            // code is a total over both tables. Because only addition is involved, the order of
            // the two passes does not change the result.
            qry = " select    nr19sd, nr20sd, nr19cd, nr20cd,   suReSd, suReCd, crIp17, ac16sd,ac16cd, crIp16 from ShrT_MovimientosRREreorganizaciones_reajustes ";

            oRet = SqlZ.ExcQry(qry, true);

            if (oRet != null)
            {
                oRows = oRet;
                foreach (SqlRow row in oRows)
                {
                    // This loop body matches the first loop line for line. A change to one code's
                    // formula must be made in both loops, or the base and adjustment rows will be
                    // split differently.
                    ent.COD1271 += Math.Max(Convert.ToInt64(0), row.GetLngN("nr19sd").Value) +
                              Math.Max(Convert.ToInt64(0), row.GetLngN("nr20sd").Value);
                    ent.COD1280 += Math.Max(Convert.ToInt64(0), row.GetLngN("nr19cd").Value) +
                                   Math.Max(Convert.ToInt64(0), row.GetLngN("nr20cd").Value);
                    ent.COD1290 += Math.Max(Convert.ToInt64(0), row.GetLngN("suReSd").Value);
                    ent.COD1303 += Math.Max(Convert.ToInt64(0), row.GetLngN("suReCd").Value);
                    ent.COD1314 += Math.Max(Convert.ToInt64(0), row.GetLngN("crIp17").Value);
                    ent.COD1326 += Math.Max(Convert.ToInt64(0), row.GetLngN("ac16sd").Value);
                    ent.COD1337 += Math.Max(Convert.ToInt64(0), row.GetLngN("ac16cd").Value);
                    ent.COD1347 += Math.Max(Convert.ToInt64(0), row.GetLngN("crIp16").Value);
                    // The negative halves use the same Min-then-Abs pattern as the first loop, so
                    // the adjustment rows' negative parts go to the same companion codes.
                    ent.COD1272 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("nr19sd").Value) + Math.Min(Convert.ToInt64(0), row.GetLngN("nr20sd").Value));
                    ent.COD1281 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("nr19cd").Value) + Math.Min(Convert.ToInt64(0), row.GetLngN("nr20cd").Value));
                    ent.COD1291 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("suReSd").Value));
                    ent.COD1304 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("suReCd").Value));
                    ent.COD1315 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("crIp17").Value));
                    ent.COD1327 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("ac16sd").Value));
                    ent.COD1338 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("ac16cd").Value));
                    ent.COD1348 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("crIp16").Value));
                }
            }
            // The DTO comes back with all sixteen codes as non-negative totals. If both queries
            // return null, every code is zero.
            return ent;

        }
        /// <summary>
        /// This builder works like the R16 builder on a different set of columns: eleven amount
        /// columns feed sixteen codes. Three codes merge two columns each (utiAfe+renGen,
        /// renPer+excDis and renExe+otrRen), and the other five take one column each. Both the base
        /// table and the _reajustes table are read.
        /// </summary>
        public static Recuadro1514ADto CodEspecialesR15()
        {
            // All sixteen codes are zeroed first so that the accumulation in both loops starts
            // from a known base.
            var ent = new Recuadro1514ADto();
            ent.COD1202 = 0;
            ent.COD1212 = 0;
            ent.COD1224 = 0;
            ent.COD1733 = 0;
            ent.COD1734 = 0;
            ent.COD1236 = 0;
            ent.COD1248 = 0;
            ent.COD1262 = 0;
            ent.COD1203 = 0;
            ent.COD1213 = 0;
            ent.COD1225 = 0;
            ent.COD1735 = 0;
            ent.COD1736 = 0;
            ent.COD1237 = 0;
            ent.COD1249 = 0;
            ent.COD1263 = 0;


            // The column list is the same in both queries, so both loops can read the same names.
            var qry = "  Select renAfe, difDep, renRap, utiAfe, renGen, renPer, excDis, renExe, otrRen, ingRen, salTot from ShrT_MovimientosRREreorganizaciones ";


            List<SqlRow> oRows;
            var oRet = SqlZ.ExcQry(qry, true);

            if (oRet != null)
            {
                oRows = oRet;
                foreach (SqlRow row in oRows)
                {
                    ent.COD1202 += Math.Max(Convert.ToInt64(0), row.GetLngN("renAfe").Value);
                    ent.COD1212 += Math.Max(Convert.ToInt64(0), row.GetLngN("difDep").Value);
                    ent.COD1224 += Math.Max(Convert.ToInt64(0), row.GetLngN("renRap").Value);
                    // The two columns are clipped separately and then added. For example, utiAfe =
                    // 1000 and renGen = 250 add 1250 to COD1733, and if renGen were -250, COD1733
                    // would gain only 1000.
                    ent.COD1733 += Math.Max(Convert.ToInt64(0), row.GetLngN("utiAfe").Value) + Math.Max(Convert.ToInt64(0), row.GetLngN("renGen").Value);
                    ent.COD1734 += Math.Max(Convert.ToInt64(0), row.GetLngN("renPer").Value) + Math.Max(Convert.ToInt64(0), row.GetLngN("excDis").Value);
                    ent.COD1236 += Math.Max(Convert.ToInt64(0), row.GetLngN("renExe").Value) + Math.Max(Convert.ToInt64(0), row.GetLngN("otrRen").Value);
                    ent.COD1248 += Math.Max(Convert.ToInt64(0), row.GetLngN("ingRen").Value);
                    ent.COD1262 += Math.Max(Convert.ToInt64(0), row.GetLngN("salTot").Value);
                    // Single-column negative parts are stored as positive magnitudes. For example,
                    // renAfe = -75 adds 75 to COD1203 and 0 to COD1202.
                    ent.COD1203 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("renAfe").Value));
                    ent.COD1213 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("difDep").Value));
                    ent.COD1225 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("renRap").Value));
                    // For a pair, the negative parts are added before Abs is applied. For example,
                    // utiAfe = -40 and renGen = -60 add 100 to COD1735, while a pair with one
                    // positive and one negative value adds only the magnitude of the negative one.
                    ent.COD1735 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("utiAfe").Value) + Math.Min(Convert.ToInt64(0), row.GetLngN("renGen").Value));
                    ent.COD1736 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("renPer").Value) + Math.Min(Convert.ToInt64(0), row.GetLngN("excDis").Value));
                    ent.COD1237 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("renExe").Value) + Math.Min(Convert.ToInt64(0), row.GetLngN("otrRen").Value));
                    ent.COD1249 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("ingRen").Value));
                    ent.COD1263 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("salTot").Value));
                }

            }

            // This second pass adds the adjustment rows onto the totals already built from the
            // base table.
            qry = " Select renAfe,  difDep, renRap, utiAfe, renGen, renPer, excDis, renExe, otrRen, ingRen, salTot from ShrT_MovimientosRREreorganizaciones_reajustes ";

            oRet = SqlZ.ExcQry(qry, true);

            if (oRet != null)
            {
                oRows = oRet;
                foreach (SqlRow row in oRows)
                {
                    // Here the int literal 0 widens to long, so Math.Max(long, long) runs, the
                    // same overload the first loop reaches through Convert.ToInt64(0). The results
                    // are identical.
                    ent.COD1202 += Math.Max(0, (row.GetLngN("renAfe").Value));
                    ent.COD1212 += Math.Max(0, row.GetLngN("difDep").Value);
                    ent.COD1224 += Math.Max(0, row.GetLngN("renRap").Value);
                    ent.COD1733 += Math.Max(0, row.GetLngN("utiAfe").Value) + Math.Max(0, row.GetLngN("renGen").Value);
                    ent.COD1734 += Math.Max(0, row.GetLngN("renPer").Value) + Math.Max(0, row.GetLngN("excDis").Value);
                    ent.COD1236 += Math.Max(0, row.GetLngN("renExe").Value) + Math.Max(0, row.GetLngN("otrRen").Value);
                    ent.COD1248 += Math.Max(0, row.GetLngN("ingRen").Value);
                    ent.COD1262 += Math.Max(0, row.GetLngN("salTot").Value);
                    // Math.Min(0, x) is 0 for any x that is not negative, so Abs adds nothing for
                    // zero or positive values. A negative value is added as its magnitude.
                    ent.COD1203 += Math.Abs(Math.Min(0, row.GetLngN("renAfe").Value));
                    ent.COD1213 += Math.Abs(Math.Min(0, row.GetLngN("difDep").Value));
                    ent.COD1225 += Math.Abs(Math.Min(0, row.GetLngN("renRap").Value));
                    ent.COD1735 += Math.Abs(Math.Min(0, row.GetLngN("utiAfe").Value) + Math.Min(0, row.GetLngN("renGen").Value));
                    ent.COD1736 += Math.Abs(Math.Min(0, row.GetLngN("renPer").Value) + Math.Min(0, row.GetLngN("excDis").Value));
                    ent.COD1237 += Math.Abs(Math.Min(0, row.GetLngN("renExe").Value) + Math.Min(0, row.GetLngN("otrRen").Value));
                    ent.COD1249 += Math.Abs(Math.Min(0, row.GetLngN("ingRen").Value));
                    ent.COD1263 += Math.Abs(Math.Min(0, row.GetLngN("salTot").Value));
                }
            }
            return ent;

        }

        /// <summary>
        /// This builder reads the same ten columns and uses the same pairing (nr19+nr20 and the
        /// others single) as the R16 builder, but stores the totals in a different set of sixteen
        /// codes on Recuadro2114D3Dto. Only the base table is read, so rows in
        /// ShrT_MovimientosRREreorganizaciones_reajustes do not contribute to these totals.
        /// </summary>
        public static Recuadro2114D3Dto CodEspecialesR21()
        {
            // All sixteen codes are zeroed before any rows are read, so a null query result
            // returns an all-zero DTO.
            var ent = new Recuadro2114D3Dto();
            ent.COD1590 = 0;
            ent.COD1436 = 0;
            ent.COD1437 = 0;
            ent.COD1438 = 0;
            ent.COD1439 = 0;
            ent.COD1441 = 0;
            ent.COD1442 = 0;
            ent.COD1443 = 0;
            ent.COD1444 = 0;
            ent.COD1447 = 0;
            ent.COD1448 = 0;
            ent.COD1449 = 0;
            ent.COD1508 = 0;
            ent.COD1509 = 0;
            ent.COD1510 = 0;
            ent.COD1511 = 0;
          

            // The column names here must match those read through GetLngN in the loop below.
            var qry = " select    nr19sd, nr20sd, nr19cd, nr20cd,   suReSd, suReCd, crIp17, ac16sd, ac16cd, crIp16 from ShrT_MovimientosRREreorganizaciones ";


            List<SqlRow> oRows;
            var oRet = SqlZ.ExcQry(qry, true);

            if (oRet != null)
            {
                oRows = oRet;
                foreach (SqlRow row in oRows)
                {
                    // For example, nr19sd = 0 and nr20sd = 900 add 900 to COD1590, and a negative
                    // nr20sd would instead go to COD1444 as a magnitude.
                    ent.COD1590 += Math.Max(Convert.ToInt64(0), row.GetLngN("nr19sd").Value) + Math.Max(Convert.ToInt64(0), row.GetLngN("nr20sd").Value);
                    ent.COD1436 += Math.Max(Convert.ToInt64(0), row.GetLngN("nr19cd").Value) + Math.Max(Convert.ToInt64(0), row.GetLngN("nr20cd").Value);
                    ent.COD1437 += Math.Max(Convert.ToInt64(0), row.GetLngN("suReSd").Value);
                    ent.COD1438 += Math.Max(Convert.ToInt64(0), row.GetLngN("suReCd").Value);
                    ent.COD1439 += Math.Max(Convert.ToInt64(0), row.GetLngN("crIp17").Value);
                    ent.COD1441 += Math.Max(Convert.ToInt64(0), row.GetLngN("ac16sd").Value);
                    ent.COD1442 += Math.Max(Convert.ToInt64(0), row.GetLngN("ac16cd").Value);
                    ent.COD1443 += Math.Max(Convert.ToInt64(0), row.GetLngN("crIp16").Value);
                    // The negative parts of nr19sd and nr20sd are summed before Abs is applied.
                    // For example, -10 and -15 add 25 to COD1444.
                    ent.COD1444 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("nr19sd").Value) + Math.Min(Convert.ToInt64(0), row.GetLngN("nr20sd").Value));
                    ent.COD1447 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("nr19cd").Value) + Math.Min(Convert.ToInt64(0), row.GetLngN("nr20cd").Value));
                    ent.COD1448 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("suReSd").Value));
                    ent.COD1449 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("suReCd").Value));
                    ent.COD1508 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("crIp17").Value));
                    ent.COD1509 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("ac16sd").Value));
                    ent.COD1510 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("ac16cd").Value));
                    ent.COD1511 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("crIp16").Value));
                }
            }
       
            // Each code holds the total over the base table only, with non-negative parts and
            // negative magnitudes kept in separate codes.
            return ent;

        }
        /// <summary>
        /// This builder follows the R15 pattern on Recuadro2014D3Dto, but with ten columns and
        /// without difDep, giving fourteen codes: seven non-negative totals and seven negative
        /// magnitudes. Only the base table is read.
        /// </summary>
        public static Recuadro2014D3Dto CodEspecialesR20()
        {
            // The fourteen codes below are all zeroed so that the += accumulation starts from
            // zero.
            var ent = new Recuadro2014D3Dto();
            ent.COD1392 = 0;
            ent.COD1393 = 0;
            ent.COD1755 = 0;
            ent.COD1756 = 0;
            ent.COD1394 = 0;
            ent.COD1395 = 0;
            ent.COD1384 = 0;
            ent.COD1396 = 0;
            ent.COD1397 = 0;
            ent.COD1757 = 0;
            ent.COD1758 = 0;
            ent.COD1398 = 0;
            ent.COD1399 = 0;
            ent.COD1385 = 0;


            // This list has no difDep column, so no code in this builder depends on it.
            var qry = "Select renAfe, renRap, utiAfe, renGen, renPer, excDis, renExe, otrRen, ingRen, salTot from ShrT_MovimientosRREreorganizaciones ";


            List<SqlRow> oRows;
            var oRet = SqlZ.ExcQry(qry, true);

            if (oRet != null)
            {
                oRows = oRet;
                foreach (SqlRow row in oRows)
                {
                    // Each positive code pairs with a negative code further down: COD1392 with
                    // COD1396, COD1393 with COD1397, COD1755 with COD1757, COD1756 with COD1758,
                    // COD1394 with COD1398, COD1395 with COD1399, and COD1384 with COD1385.
                    ent.COD1392 += Math.Max(Convert.ToInt64(0), row.GetLngN("renAfe").Value);
                    ent.COD1393 += Math.Max(Convert.ToInt64(0), row.GetLngN("renRap").Value);
                    // As in the R15 builder, utiAfe and renGen are clipped one by one and added
                    // into a single code.
                    ent.COD1755 += Math.Max(Convert.ToInt64(0), row.GetLngN("utiAfe").Value) + Math.Max(Convert.ToInt64(0), row.GetLngN("renGen").Value);
                    ent.COD1756 += Math.Max(Convert.ToInt64(0), row.GetLngN("renPer").Value) + Math.Max(Convert.ToInt64(0), row.GetLngN("excDis").Value);
                    ent.COD1394 += Math.Max(Convert.ToInt64(0), row.GetLngN("renExe").Value) + Math.Max(Convert.ToInt64(0), row.GetLngN("otrRen").Value);
                    ent.COD1395 += Math.Max(Convert.ToInt64(0), row.GetLngN("ingRen").Value);
                    ent.COD1384 += Math.Max(Convert.ToInt64(0), row.GetLngN("salTot").Value);
                    // For example, renAfe = -500 adds 500 here and 0 to COD1392, so the two codes
                    // never both gain from the same value.
                    ent.COD1396 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("renAfe").Value));
                    ent.COD1397 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("renRap").Value));
                    ent.COD1757 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("utiAfe").Value) + Math.Min(Convert.ToInt64(0), row.GetLngN("renGen").Value));
                    ent.COD1758 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("renPer").Value) + Math.Min(Convert.ToInt64(0), row.GetLngN("excDis").Value));
                    ent.COD1398 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("renExe").Value) + Math.Min(Convert.ToInt64(0), row.GetLngN("otrRen").Value));
                    ent.COD1399 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("ingRen").Value));
                    ent.COD1385 += Math.Abs(Math.Min(Convert.ToInt64(0), row.GetLngN("salTot").Value));
                }

            }

            // The totals cover the base table only.
            return ent;

        }

        /// <summary>
        /// Collects the values from Recuadro1514A into F22Dto entries and passes them to the data
        /// layer in one call. It takes no input and returns nothing, so any effect comes from
        /// CargaF22.
        /// </summary>
        public static void CargarF22Recuadro15_14A()
        {
            // The values come from Recuadro1514A, not from CodEspecialesR15, even though both
            // expose fields with the same COD names.
            var r15 = Recuadro1514A();
            var df22 = new List<F22Dto>();

            // Each entry holds the constant 15, the numeric code, that code's value on r15, and
            // the same code again as a string. The number and the string must match the property
            // read, or the value will be stored under the wrong code.
            df22.Add(new F22Dto(15, 1200, r15.COD1200, "1200"));
            df22.Add(new F22Dto(15, 1201, r15.COD1201, "1201"));
            df22.Add(new F22Dto(15, 1202, r15.COD1202, "1202"));
            df22.Add(new F22Dto(15, 1203, r15.COD1203, "1203"));
            df22.Add(new F22Dto(15, 1204, r15.COD1204, "1204"));
            df22.Add(new F22Dto(15, 1205, r15.COD1205, "1205"));
            df22.Add(new F22Dto(15, 1206, r15.COD1206, "1206"));
            df22.Add(new F22Dto(15, 1207, r15.COD1207, "1207"));
            df22.Add(new F22Dto(15, 1208, r15.COD1208, "1208"));
            df22.Add(new F22Dto(15, 1209, r15.COD1209, "1209"));
            df22.Add(new F22Dto(15, 1210, r15.COD1210, "1210"));
            df22.Add(new F22Dto(15, 1211, r15.COD1211, "1211"));
            df22.Add(new F22Dto(15, 1212, r15.COD1212, "1212"));
            df22.Add(new F22Dto(15, 1213, r15.COD1213, "1213"));
            df22.Add(new F22Dto(15, 1214, r15.COD1214, "1214"));
            df22.Add(new F22Dto(15, 1215, r15.COD1215, "1215"));
            df22.Add(new F22Dto(15, 1216, r15.COD1216, "1216"));
            df22.Add(new F22Dto(15, 1217, r15.COD1217, "1217"));
            df22.Add(new F22Dto(15, 1218, r15.COD1218, "1218"));
            df22.Add(new F22Dto(15, 1219, r15.COD1219, "1219"));
            df22.Add(new F22Dto(15, 1220, r15.COD1220, "1220"));
            df22.Add(new F22Dto(15, 1221, r15.COD1221, "1221"));
            df22.Add(new F22Dto(15, 1222, r15.COD1222, "1222"));
            df22.Add(new F22Dto(15, 1224, r15.COD1224, "1224"));
            df22.Add(new F22Dto(15, 1225, r15.COD1225, "1225"));
            df22.Add(new F22Dto(15, 1226, r15.COD1226, "1226"));
            df22.Add(new F22Dto(15, 1227, r15.COD1227, "1227"));
            df22.Add(new F22Dto(15, 1228, r15.COD1228, "1228"));
            df22.Add(new F22Dto(15, 1229, r15.COD1229, "1229"));
            df22.Add(new F22Dto(15, 1230, r15.COD1230, "1230"));
            df22.Add(new F22Dto(15, 1231, r15.COD1231, "1231"));
            df22.Add(new F22Dto(15, 1232, r15.COD1232, "1232"));
            df22.Add(new F22Dto(15, 1233, r15.COD1233, "1233"));
            // Entries go into the list in the order written here, which is not strictly ascending:
            // 1730 and 1223 come after 1233, and 1731 to 1750 come before 1234. CargaF22 receives
            // them in this order.
            df22.Add(new F22Dto(15, 1730, r15.COD1730, "1730"));
            df22.Add(new F22Dto(15, 1223, r15.COD1223, "1223"));
            df22.Add(new F22Dto(15, 1735, r15.COD1735, "1735"));
            df22.Add(new F22Dto(15, 1737, r15.COD1737, "1737"));
            df22.Add(new F22Dto(15, 1739, r15.COD1739, "1739"));
            df22.Add(new F22Dto(15, 1741, r15.COD1741, "1741"));
            df22.Add(new F22Dto(15, 1743, r15.COD1743, "1743"));
            df22.Add(new F22Dto(15, 1745, r15.COD1745, "1745"));
            df22.Add(new F22Dto(15, 1747, r15.COD1747, "1747"));
            df22.Add(new F22Dto(15, 1749, r15.COD1749, "1749"));
            df22.Add(new F22Dto(15, 1731, r15.COD1731, "1731"));
            df22.Add(new F22Dto(15, 1733, r15.COD1733, "1733"));
            df22.Add(new F22Dto(15, 1734, r15.COD1734, "1734"));
            df22.Add(new F22Dto(15, 1736, r15.COD1736, "1736"));
            df22.Add(new F22Dto(15, 1738, r15.COD1738, "1738"));
            df22.Add(new F22Dto(15, 1740, r15.COD1740, "1740"));
            df22.Add(new F22Dto(15, 1742, r15.COD1742, "1742"));
            df22.Add(new F22Dto(15, 1744, r15.COD1744, "1744"));
            df22.Add(new F22Dto(15, 1746, r15.COD1746, "1746"));
            df22.Add(new F22Dto(15, 1748, r15.COD1748, "1748"));
            df22.Add(new F22Dto(15, 1750, r15.COD1750, "1750"));
            df22.Add(new F22Dto(15, 1234, r15.COD1234, "1234"));
            df22.Add(new F22Dto(15, 1235, r15.COD1235, "1235"));
            df22.Add(new F22Dto(15, 1236, r15.COD1236, "1236"));
            df22.Add(new F22Dto(15, 1237, r15.COD1237, "1237"));
            df22.Add(new F22Dto(15, 1238, r15.COD1238, "1238"));
            df22.Add(new F22Dto(15, 1239, r15.COD1239, "1239"));
            df22.Add(new F22Dto(15, 1240, r15.COD1240, "1240"));
            df22.Add(new F22Dto(15, 1241, r15.COD1241, "1241"));
            df22.Add(new F22Dto(15, 1242, r15.COD1242, "1242"));
            df22.Add(new F22Dto(15, 1243, r15.COD1243, "1243"));
            df22.Add(new F22Dto(15, 1244, r15.COD1244, "1244"));
            df22.Add(new F22Dto(15, 1245, r15.COD1245, "1245"));
            df22.Add(new F22Dto(15, 1246, r15.COD1246, "1246"));
            df22.Add(new F22Dto(15, 1247, r15.COD1247, "1247"));
            df22.Add(new F22Dto(15, 1248, r15.COD1248, "1248"));
            df22.Add(new F22Dto(15, 1249, r15.COD1249, "1249"));
            df22.Add(new F22Dto(15, 1250, r15.COD1250, "1250"));
            df22.Add(new F22Dto(15, 1251, r15.COD1251, "1251"));
            df22.Add(new F22Dto(15, 1252, r15.COD1252, "1252"));
            df22.Add(new F22Dto(15, 1253, r15.COD1253, "1253"));
            df22.Add(new F22Dto(15, 1254, r15.COD1254, "1254"));
            df22.Add(new F22Dto(15, 1255, r15.COD1255, "1255"));
            df22.Add(new F22Dto(15, 1256, r15.COD1256, "1256"));
            df22.Add(new F22Dto(15, 1257, r15.COD1257, "1257"));
            df22.Add(new F22Dto(15, 1260, r15.COD1260, "1260"));
            df22.Add(new F22Dto(15, 1261, r15.COD1261, "1261"));
            df22.Add(new F22Dto(15, 1262, r15.COD1262, "1262"));
            df22.Add(new F22Dto(15, 1263, r15.COD1263, "1263"));
            df22.Add(new F22Dto(15, 1264, r15.COD1264, "1264"));
            df22.Add(new F22Dto(15, 1265, r15.COD1265, "1265"));
            df22.Add(new F22Dto(15, 1266, r15.COD1266, "1266"));
            df22.Add(new F22Dto(15, 1267, r15.COD1267, "1267"));
            df22.Add(new F22Dto(15, 1268, r15.COD1268, "1268"));
            df22.Add(new F22Dto(15, 1269, r15.COD1269, "1269"));
          
            // The whole list is handed over in a single call after every entry has been added.
            MaTraspasoF22Dal.CargaF22(df22);
        }

     


    }
}
