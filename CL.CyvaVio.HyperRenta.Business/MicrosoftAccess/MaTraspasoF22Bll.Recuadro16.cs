/*
 * Computes the figures for box 16 (table 14A) of form F22 and loads them through the data layer.
 * Recuadro1614A gets the special codes from CodEspecialesR16 and reads ShrT_LibroSAC rows whose
 * Sec_Orden is one of eleven keys. A switch on that key copies signed column values into COD
 * fields, as positive part, negative magnitude or absolute value. After the loop it normalises the
 * accumulated fields, copies in the special codes and works out the eight result codes, one per
 * source column. CargarF22Recuadro16_14A calls that method, wraps every code with its value in an
 * F22Dto and passes the whole list to MaTraspasoF22Dal.CargaF22 in a single call.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using Recuadro16_14A = CL.CyvaVio.HyperRenta.Entity.Recuadro1614ADto;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    public static partial class MaTraspasoF22Bll
    {
        /// <summary>
        /// Every COD field starts from the new DTO and is filled in three stages: per-row values
        /// from the ledger query, special codes from CodEspecialesR16, and derived results that
        /// read both. The stages must stay in this order, because each result formula reads fields
        /// set by the earlier two.
        /// </summary>
        public static Recuadro16_14A Recuadro1614A()
        {
            var r16_14A = new Recuadro16_14A();
            // Fetched once before the query. Its values are only copied into the DTO after the
            // loop, right before the formula that reads them, so they never pass through the
            // switch.
            var codEspecialesR16 = CodEspecialesR16();
            SqlRows rows = new SqlRows();

            // Each key in the IN list has exactly one case in the switch below. Rows with any
            // other Sec_Orden are never returned, so a new key must be added both here and as a
            // case.
            string sql = @"select[Sec_Orden], [Sac_Acum01NoRestSinDev] ,[Sac_RegBNoRes2020SinDev],  [Sac_Acum01NoRestConDev] ,[Sac_RegBNoRes2020ConDev],  [Sac_Acum01RestSinDev], [Sac_Acum01RestConDev], [Sac_Credito01Ipe], [Sac_Acum31SinDerechoDev], [Sac_Acum31ConDerechoDev], [Sac_CredTotDisponible]  from[ShrT_LibroSAC]  where [Sec_Orden] in ('B_1.1.6.1','B_2.1.1.1','B_4.5.1.1','B_4.5.1.2','B_4.5.1.3','B_5.1.1.1','B_5.1.1.2','B_5.1.1.3','B_5.1.1.4','B_2.4.1.1','B_2.6.1.1')";

            // When no row set comes back, the loop is skipped. The normalisation and formulas
            // below still run on the DTO's initial values and on the special codes.
            rows = SqlZ.ExcQry(sql, true);
            if (rows != null)
            {
                foreach (SqlRow row in rows)
                {
                    switch (row.GetStr("Sec_Orden"))
                    {
                        case "B_1.1.6.1":
                            // A signed sum is split into two non-negative fields: Max(0, s) keeps
                            // the positive part and Abs(Min(0, s)) keeps the size of the negative
                            // part. For example, s = -500 gives COD1270 = 0 and COD1821 = 500,
                            // while s = 300 gives 300 and 0. At most one of the pair is non-zero.
                            r16_14A.COD1270 = Math.Max(0, row.GetLngN("Sac_Acum01NoRestSinDev").Value + row.GetLngN("Sac_RegBNoRes2020SinDev").Value);
                            r16_14A.COD1821 = Math.Abs(Math.Min(0, row.GetLngN("Sac_Acum01NoRestSinDev").Value + row.GetLngN("Sac_RegBNoRes2020SinDev").Value));
                            // Same split for the ConDev pair of columns, into COD1279 and COD1822.
                            r16_14A.COD1279 = Math.Max(0, row.GetLngN("Sac_Acum01NoRestConDev").Value + row.GetLngN("Sac_RegBNoRes2020ConDev").Value);
                            r16_14A.COD1822 = Math.Abs(Math.Min(0, row.GetLngN("Sac_Acum01NoRestConDev").Value + row.GetLngN("Sac_RegBNoRes2020ConDev").Value));
                            // Restricted columns are not combined with a RegB column. Each is
                            // split on its own, here into COD1288 and COD1289.
                            r16_14A.COD1288 = Math.Max(0, row.GetLngN("Sac_Acum01RestSinDev").Value);
                            r16_14A.COD1289 = Math.Abs(Math.Min(0, row.GetLngN("Sac_Acum01RestSinDev").Value));
                            r16_14A.COD1301 = Math.Max(0, row.GetLngN("Sac_Acum01RestConDev").Value);
                            r16_14A.COD1302 = Math.Abs(Math.Min(0, row.GetLngN("Sac_Acum01RestConDev").Value));
                            // These four columns get no negative-part field: a negative value
                            // becomes 0. For example, -80 in Sac_Credito01Ipe sets COD1313 to 0.
                            r16_14A.COD1313 = Math.Max(0, row.GetLngN("Sac_Credito01Ipe").Value);
                            r16_14A.COD1324 = Math.Max(0, row.GetLngN("Sac_Acum31SinDerechoDev").Value);
                            r16_14A.COD1335 = Math.Max(0, row.GetLngN("Sac_Acum31ConDerechoDev").Value);
                            r16_14A.COD1346 = Math.Max(0, row.GetLngN("Sac_CredTotDisponible").Value);
                            break;
                        case "B_2.1.1.1":
                            // Abs makes the field non-negative whatever the stored sign, so -400
                            // and 400 both give 400. The formulas below subtract COD1325 and
                            // COD1336.
                            r16_14A.COD1325 = Math.Abs(row.GetLngN("Sac_Acum31SinDerechoDev").Value);
                            r16_14A.COD1336 = Math.Abs(row.GetLngN("Sac_Acum31ConDerechoDev").Value);
                            break;
                        case "B_4.5.1.1":
                            // Only the positive part is kept, and a negative value becomes 0.
                            // These fields are added in their column's formula.
                            r16_14A.COD1292 = Math.Max(0, row.GetLngN("Sac_Acum01RestSinDev").Value);
                            r16_14A.COD1305 = Math.Max(0, row.GetLngN("Sac_Acum01RestConDev").Value);
                            r16_14A.COD1316 = Math.Max(0, row.GetLngN("Sac_Credito01Ipe").Value);
                            break;
                        case "B_4.5.1.2":
                            // Positive parts only, with the NoRest columns again summed with their
                            // RegB counterpart before clamping. For example, -30 + 10 = -20 gives
                            // COD1273 = 0.
                            r16_14A.COD1273 = Math.Max(0, row.GetLngN("Sac_Acum01NoRestSinDev").Value + row.GetLngN("Sac_RegBNoRes2020SinDev").Value);
                            r16_14A.COD1282 = Math.Max(0, row.GetLngN("Sac_Acum01NoRestConDev").Value + row.GetLngN("Sac_RegBNoRes2020ConDev").Value);
                            r16_14A.COD1293 = Math.Max(0, row.GetLngN("Sac_Acum01RestSinDev").Value);
                            r16_14A.COD1306 = Math.Max(0, row.GetLngN("Sac_Acum01RestConDev").Value);
                            r16_14A.COD1328 = Math.Max(0, row.GetLngN("Sac_Acum31SinDerechoDev").Value);
                            r16_14A.COD1339 = Math.Max(0, row.GetLngN("Sac_Acum31ConDerechoDev").Value);
                            break;
                        case "B_4.5.1.3":
                            // Only the credit and total-available columns come from this row. They
                            // feed COD1323 and COD1355.
                            r16_14A.COD1317 = Math.Max(0, row.GetLngN("Sac_Credito01Ipe").Value);
                            r16_14A.COD1349 = Math.Max(0, row.GetLngN("Sac_CredTotDisponible").Value);
                            break;
                        case "B_5.1.1.1":
                            r16_14A.COD1276 += row.GetLngN("Sac_Acum01NoRestSinDev").Value + row.GetLngN("Sac_RegBNoRes2020SinDev").Value;
                            r16_14A.COD1285 += row.GetLngN("Sac_Acum01NoRestConDev").Value + row.GetLngN("Sac_RegBNoRes2020ConDev").Value;
                            r16_14A.COD1296 += row.GetLngN("Sac_Acum01RestSinDev").Value;
                            r16_14A.COD1309 += row.GetLngN("Sac_Acum01RestConDev").Value;
                            r16_14A.COD1320 += row.GetLngN("Sac_Credito01Ipe").Value;
                            r16_14A.COD1331 += row.GetLngN("Sac_Acum31SinDerechoDev").Value;
                            r16_14A.COD1342 += row.GetLngN("Sac_Acum31ConDerechoDev").Value;
                            r16_14A.COD1352 += row.GetLngN("Sac_CredTotDisponible").Value;
                            break;
                        case "B_5.1.1.2":
                            // Same eight target fields as the case above. Which of the two keys
                            // arrives first does not change the total.
                            r16_14A.COD1276 += row.GetLngN("Sac_Acum01NoRestSinDev").Value + row.GetLngN("Sac_RegBNoRes2020SinDev").Value;
                            r16_14A.COD1285 += row.GetLngN("Sac_Acum01NoRestConDev").Value + row.GetLngN("Sac_RegBNoRes2020ConDev").Value;
                            r16_14A.COD1296 += row.GetLngN("Sac_Acum01RestSinDev").Value;
                            r16_14A.COD1309 += row.GetLngN("Sac_Acum01RestConDev").Value;
                            r16_14A.COD1320 += row.GetLngN("Sac_Credito01Ipe").Value;
                            r16_14A.COD1331 += row.GetLngN("Sac_Acum31SinDerechoDev").Value;
                            r16_14A.COD1342 += row.GetLngN("Sac_Acum31ConDerechoDev").Value;
                            r16_14A.COD1352 += row.GetLngN("Sac_CredTotDisponible").Value;
                            break;
                        case "B_5.1.1.3":
                            // Absolute values of every column. Each is subtracted in the formula
                            // for its column below.
                            r16_14A.COD1277 = Math.Abs(row.GetLngN("Sac_Acum01NoRestSinDev").Value + row.GetLngN("Sac_RegBNoRes2020SinDev").Value);
                            r16_14A.COD1286 = Math.Abs(row.GetLngN("Sac_Acum01NoRestConDev").Value + row.GetLngN("Sac_RegBNoRes2020ConDev").Value);
                            r16_14A.COD1297 = Math.Abs(row.GetLngN("Sac_Acum01RestSinDev").Value);
                            r16_14A.COD1310 = Math.Abs(row.GetLngN("Sac_Acum01RestConDev").Value);
                            r16_14A.COD1321 = Math.Abs(row.GetLngN("Sac_Credito01Ipe").Value);
                            r16_14A.COD1332 = Math.Abs(row.GetLngN("Sac_Acum31SinDerechoDev").Value);
                            r16_14A.COD1343 = Math.Abs(row.GetLngN("Sac_Acum31ConDerechoDev").Value);
                            r16_14A.COD1353 = Math.Abs(row.GetLngN("Sac_CredTotDisponible").Value);
                            break;
                        case "B_2.6.1.1":
                            // Absolute values again, but these are added in the formulas. COD1274
                            // enters the 1278/1723 result with a plus sign, for example.
                            r16_14A.COD1274 = Math.Abs(row.GetLngN("Sac_Acum01NoRestSinDev").Value + row.GetLngN("Sac_RegBNoRes2020SinDev").Value);
                            r16_14A.COD1283 = Math.Abs(row.GetLngN("Sac_Acum01NoRestConDev").Value + row.GetLngN("Sac_RegBNoRes2020ConDev").Value);
                            r16_14A.COD1294 = Math.Abs(row.GetLngN("Sac_Acum01RestSinDev").Value);
                            r16_14A.COD1307 = Math.Abs(row.GetLngN("Sac_Acum01RestConDev").Value);
                            r16_14A.COD1318 = Math.Abs(row.GetLngN("Sac_Credito01Ipe").Value);
                            r16_14A.COD1329 = Math.Abs(row.GetLngN("Sac_Acum31SinDerechoDev").Value);
                            r16_14A.COD1340 = Math.Abs(row.GetLngN("Sac_Acum31ConDerechoDev").Value);
                            r16_14A.COD1350 = Math.Abs(row.GetLngN("Sac_CredTotDisponible").Value);
                            break;
                        case "B_5.1.1.4":
                            // Only the three restricted and credit columns are used from this row.
                            // Each is subtracted as the last term of its formula.
                            r16_14A.COD1298 = Math.Abs(row.GetLngN("Sac_Acum01RestSinDev").Value);
                            r16_14A.COD1311 = Math.Abs(row.GetLngN("Sac_Acum01RestConDev").Value);
                            r16_14A.COD1322 = Math.Abs(row.GetLngN("Sac_Credito01Ipe").Value);
                            break;
                        case "B_2.4.1.1":
                            // The last terms subtracted in the COD1334, COD1345 and COD1355
                            // formulas.
                            r16_14A.COD1333 = Math.Abs(row.GetLngN("Sac_Acum31SinDerechoDev").Value);
                            r16_14A.COD1344 = Math.Abs(row.GetLngN("Sac_Acum31ConDerechoDev").Value);
                            r16_14A.COD1354 = Math.Abs(row.GetLngN("Sac_CredTotDisponible").Value);
                            break;
                    }
                }
            }
            // Runs only after the loop, because the sign must be removed from the combined total
            // of both B_5.1.1.x rows and not from each row on its own.
            r16_14A.COD1276 = Math.Abs(r16_14A.COD1276);
            r16_14A.COD1285 = Math.Abs(r16_14A.COD1285);
            r16_14A.COD1296 = Math.Abs(r16_14A.COD1296);
            r16_14A.COD1309 = Math.Abs(r16_14A.COD1309);
            r16_14A.COD1320 = Math.Abs(r16_14A.COD1320);
            r16_14A.COD1331 = Math.Abs(r16_14A.COD1331);
            r16_14A.COD1342 = Math.Abs(r16_14A.COD1342);
            r16_14A.COD1352 = Math.Abs(r16_14A.COD1352);
            // Scratch value reused by each of the eight formulas. Each formula overwrites it
            // before reading it.
            long numero = 0;
            // Copied immediately before the formula because that formula reads these two fields.
            // The same copy-then-compute pattern repeats for each column below.
            r16_14A.COD1271 = codEspecialesR16.COD1271;
            r16_14A.COD1272 = codEspecialesR16.COD1272;
            // Subtracting COD1821 right after adding COD1270 restores the raw signed sum from the
            // first split. Example: 1270 = 1000, 1821 = 0, 1271 = 200, 1272 = 50, 1274 = 100, 1276
            // = 300 and the rest 0 give 1000 + 200 - 50 + 100 - 300 = 950.
            numero = r16_14A.COD1270 - r16_14A.COD1821 + r16_14A.COD1271 - r16_14A.COD1272 + r16_14A.COD1273 + r16_14A.COD1274 - r16_14A.COD1275 - r16_14A.COD1276 - r16_14A.COD1277;
            // Split of the result: 950 gives COD1278 = 950 and COD1723 = 0, while -120 gives 0 and
            // 120.
            r16_14A.COD1278 = Math.Max(0, numero); r16_14A.COD1723 = Math.Abs(Math.Min(0, numero));

            r16_14A.COD1280 = codEspecialesR16.COD1280;
            r16_14A.COD1281 = codEspecialesR16.COD1281;
            // Same shape as the formula above, over the ConDev fields, with COD1822 undoing the
            // sign split of COD1279.
            numero = r16_14A.COD1279 - r16_14A.COD1822 + r16_14A.COD1280 - r16_14A.COD1281 + r16_14A.COD1282 + r16_14A.COD1283 - r16_14A.COD1284 - r16_14A.COD1285 - r16_14A.COD1286;
            r16_14A.COD1287 = Math.Max(0, numero); r16_14A.COD1724 = Math.Abs(Math.Min(0, numero));
            r16_14A.COD1290 = codEspecialesR16.COD1290;
            r16_14A.COD1291 = codEspecialesR16.COD1291;
            // COD1288 - COD1289 equals the raw Sac_Acum01RestSinDev value. This column has three
            // added and four subtracted movement fields, where the NoRest formulas have two and
            // three.
            numero = r16_14A.COD1288 - r16_14A.COD1289 + r16_14A.COD1290 - r16_14A.COD1291 + r16_14A.COD1292 + r16_14A.COD1293 + r16_14A.COD1294 - r16_14A.COD1295 - r16_14A.COD1296 - r16_14A.COD1297 - r16_14A.COD1298;
            // The positive part goes to COD1312 and the negative magnitude to COD1299. The output
            // fields here are named in a different order from the first two columns.
            r16_14A.COD1312 = Math.Max(0, numero); r16_14A.COD1299 = Math.Abs(Math.Min(0, numero));

            r16_14A.COD1303 = codEspecialesR16.COD1303;
            r16_14A.COD1304 = codEspecialesR16.COD1304;
            // The ConDev counterpart of the formula above, with COD1302 undoing the split of
            // COD1301.
            numero = r16_14A.COD1301 - r16_14A.COD1302 + r16_14A.COD1303 - r16_14A.COD1304 + r16_14A.COD1305 + r16_14A.COD1306 + r16_14A.COD1307 - r16_14A.COD1308 - r16_14A.COD1309 - r16_14A.COD1310 - r16_14A.COD1311;
            // Positive part to COD1300, negative magnitude to COD1373.
            r16_14A.COD1300 = Math.Max(0, numero); r16_14A.COD1373 = Math.Abs(Math.Min(0, numero));

            r16_14A.COD1314 = codEspecialesR16.COD1314;
            r16_14A.COD1315 = codEspecialesR16.COD1315;
            // There is no negative-part field to subtract here, since COD1313 was already clamped
            // at 0.
            numero = r16_14A.COD1313 + r16_14A.COD1314 - r16_14A.COD1315 + r16_14A.COD1316 + r16_14A.COD1317 + r16_14A.COD1318 - r16_14A.COD1319 - r16_14A.COD1320 - r16_14A.COD1321 - r16_14A.COD1322;
            // From here on, a negative result is dropped: numero = -70 gives COD1323 = 0 and no
            // field records the 70.
            r16_14A.COD1323 = Math.Max(0, numero);
            r16_14A.COD1326 = codEspecialesR16.COD1326;
            r16_14A.COD1327 = codEspecialesR16.COD1327;
            numero = r16_14A.COD1324 - r16_14A.COD1325 + r16_14A.COD1326 - r16_14A.COD1327 + r16_14A.COD1328 + r16_14A.COD1329 - r16_14A.COD1330 - r16_14A.COD1331 - r16_14A.COD1332 - r16_14A.COD1333;
            r16_14A.COD1334 = Math.Max(0, numero);
            r16_14A.COD1337 = codEspecialesR16.COD1337;
            r16_14A.COD1338 = codEspecialesR16.COD1338;
            // The ConDev version of the formula above, with COD1336 from B_2.1.1.1.
            numero = r16_14A.COD1335 - r16_14A.COD1336 + r16_14A.COD1337 - r16_14A.COD1338 + r16_14A.COD1339 + r16_14A.COD1340 - r16_14A.COD1341 - r16_14A.COD1342 - r16_14A.COD1343 - r16_14A.COD1344;
            r16_14A.COD1345 = Math.Max(0, numero);
            r16_14A.COD1347 = codEspecialesR16.COD1347;
            r16_14A.COD1348 = codEspecialesR16.COD1348;
            // Opening balance COD1346, special codes, the two B_4.5/B_2.6 additions, then four
            // subtractions including the B_5.1.1.x total COD1352.
            numero = r16_14A.COD1346 + r16_14A.COD1347 - r16_14A.COD1348 + r16_14A.COD1349 + r16_14A.COD1350 - r16_14A.COD1351 - r16_14A.COD1352 - r16_14A.COD1353 - r16_14A.COD1354;
            // Like the three results before it, only the non-negative part is kept.
            r16_14A.COD1355 = Math.Max(0, numero);

            return r16_14A;
        }

        /// <summary>
        /// Recomputes the whole box on every call and passes all its codes to the data layer in one
        /// call.
        /// </summary>
        public static void CargarF22Recuadro16_14A()
        {
            var r14A = Recuadro1614A();
            // Every entry carries 16 as its first argument and the code both as a number and as
            // text. Each column's inputs come first, then its result codes, and COD1821 and
            // COD1822 are placed at the end. A code added to the DTO is not loaded unless an entry
            // is added here.
            var f22Rows = new List<F22Dto>
            {
                new F22Dto(16, 1270, r14A.COD1270, "1270"),
                new F22Dto(16, 1271, r14A.COD1271, "1271"),
                new F22Dto(16, 1272, r14A.COD1272, "1272"),
                new F22Dto(16, 1273, r14A.COD1273, "1273"),
                new F22Dto(16, 1274, r14A.COD1274, "1274"),
                new F22Dto(16, 1275, r14A.COD1275, "1275"),
                new F22Dto(16, 1276, r14A.COD1276, "1276"),
                new F22Dto(16, 1277, r14A.COD1277, "1277"),
                new F22Dto(16, 1278, r14A.COD1278, "1278"),
                new F22Dto(16, 1723, r14A.COD1723, "1723"),
                new F22Dto(16, 1279, r14A.COD1279, "1279"),
                new F22Dto(16, 1280, r14A.COD1280, "1280"),
                new F22Dto(16, 1281, r14A.COD1281, "1281"),
                new F22Dto(16, 1282, r14A.COD1282, "1282"),
                new F22Dto(16, 1283, r14A.COD1283, "1283"),
                new F22Dto(16, 1284, r14A.COD1284, "1284"),
                new F22Dto(16, 1285, r14A.COD1285, "1285"),
                new F22Dto(16, 1286, r14A.COD1286, "1286"),
                new F22Dto(16, 1287, r14A.COD1287, "1287"),
                new F22Dto(16, 1724, r14A.COD1724, "1724"),
                new F22Dto(16, 1288, r14A.COD1288, "1288"),
                new F22Dto(16, 1289, r14A.COD1289, "1289"),
                new F22Dto(16, 1290, r14A.COD1290, "1290"),
                new F22Dto(16, 1291, r14A.COD1291, "1291"),
                new F22Dto(16, 1292, r14A.COD1292, "1292"),
                new F22Dto(16, 1293, r14A.COD1293, "1293"),
                new F22Dto(16, 1294, r14A.COD1294, "1294"),
                new F22Dto(16, 1295, r14A.COD1295, "1295"),
                new F22Dto(16, 1296, r14A.COD1296, "1296"),
                new F22Dto(16, 1297, r14A.COD1297, "1297"),
                new F22Dto(16, 1298, r14A.COD1298, "1298"),
                new F22Dto(16, 1312, r14A.COD1312, "1312"),
                new F22Dto(16, 1299, r14A.COD1299, "1299"),
                new F22Dto(16, 1301, r14A.COD1301, "1301"),
                new F22Dto(16, 1302, r14A.COD1302, "1302"),
                new F22Dto(16, 1303, r14A.COD1303, "1303"),
                new F22Dto(16, 1304, r14A.COD1304, "1304"),
                new F22Dto(16, 1305, r14A.COD1305, "1305"),
                new F22Dto(16, 1306, r14A.COD1306, "1306"),
                new F22Dto(16, 1307, r14A.COD1307, "1307"),
                new F22Dto(16, 1308, r14A.COD1308, "1308"),
                new F22Dto(16, 1309, r14A.COD1309, "1309"),
                new F22Dto(16, 1310, r14A.COD1310, "1310"),
                new F22Dto(16, 1311, r14A.COD1311, "1311"),
                new F22Dto(16, 1300, r14A.COD1300, "1300"),
                new F22Dto(16, 1373, r14A.COD1373, "1373"),
                new F22Dto(16, 1313, r14A.COD1313, "1313"),
                new F22Dto(16, 1314, r14A.COD1314, "1314"),
                new F22Dto(16, 1315, r14A.COD1315, "1315"),
                new F22Dto(16, 1316, r14A.COD1316, "1316"),
                new F22Dto(16, 1317, r14A.COD1317, "1317"),
                new F22Dto(16, 1318, r14A.COD1318, "1318"),
                new F22Dto(16, 1319, r14A.COD1319, "1319"),
                new F22Dto(16, 1320, r14A.COD1320, "1320"),
                new F22Dto(16, 1321, r14A.COD1321, "1321"),
                new F22Dto(16, 1322, r14A.COD1322, "1322"),
                new F22Dto(16, 1323, r14A.COD1323, "1323"),
                new F22Dto(16, 1324, r14A.COD1324, "1324"),
                new F22Dto(16, 1325, r14A.COD1325, "1325"),
                new F22Dto(16, 1326, r14A.COD1326, "1326"),
                new F22Dto(16, 1327, r14A.COD1327, "1327"),
                new F22Dto(16, 1328, r14A.COD1328, "1328"),
                new F22Dto(16, 1329, r14A.COD1329, "1329"),
                new F22Dto(16, 1330, r14A.COD1330, "1330"),
                new F22Dto(16, 1331, r14A.COD1331, "1331"),
                new F22Dto(16, 1332, r14A.COD1332, "1332"),
                new F22Dto(16, 1333, r14A.COD1333, "1333"),
                new F22Dto(16, 1334, r14A.COD1334, "1334"),
                new F22Dto(16, 1335, r14A.COD1335, "1335"),
                new F22Dto(16, 1336, r14A.COD1336, "1336"),
                new F22Dto(16, 1337, r14A.COD1337, "1337"),
                new F22Dto(16, 1338, r14A.COD1338, "1338"),
                new F22Dto(16, 1339, r14A.COD1339, "1339"),
                new F22Dto(16, 1340, r14A.COD1340, "1340"),
                new F22Dto(16, 1341, r14A.COD1341, "1341"),
                new F22Dto(16, 1342, r14A.COD1342, "1342"),
                new F22Dto(16, 1343, r14A.COD1343, "1343"),
                new F22Dto(16, 1344, r14A.COD1344, "1344"),
                new F22Dto(16, 1345, r14A.COD1345, "1345"),
                new F22Dto(16, 1346, r14A.COD1346, "1346"),
                new F22Dto(16, 1347, r14A.COD1347, "1347"),
                new F22Dto(16, 1348, r14A.COD1348, "1348"),
                new F22Dto(16, 1349, r14A.COD1349, "1349"),
                new F22Dto(16, 1350, r14A.COD1350, "1350"),
                new F22Dto(16, 1351, r14A.COD1351, "1351"),
                new F22Dto(16, 1352, r14A.COD1352, "1352"),
                new F22Dto(16, 1353, r14A.COD1353, "1353"),
                new F22Dto(16, 1354, r14A.COD1354, "1354"),
                new F22Dto(16, 1355, r14A.COD1355, "1355"),
                new F22Dto(16, 1821, r14A.COD1821, "1821"),
                new F22Dto(16, 1822, r14A.COD1822, "1822")

            };
            // The list is handed over complete, so the data layer gets all the box's codes in one
            // call.
            MaTraspasoF22Dal.CargaF22(f22Rows);
        }
    }
}
