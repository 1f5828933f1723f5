/*
 * Fills one Recuadro1514ADto by reading signed ledger values from the ShrT_LibroRAI,
 * ShrT_LibroDDAN, ShrT_LibroREX and ShrT_LibroSTUT tables, together with perception records and a
 * set of special codes. Every query block follows the same pattern. It selects rows by Sec_Orden,
 * a switch routes each value into one COD field, and Math.Max or Math.Abs sets its sign. Special
 * codes are copied in next, and a closing total is computed that is either clamped at zero or
 * split into a positive code and a negative code. All blocks write into the single local
 * consolidado object, and later formulas read fields that earlier steps filled, so the order of
 * the steps matters.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    /// <summary>   clase para traspaso desde Microsoft Access a Articulo 14 A</summary>
    public static partial class MaTraspasoF22Bll
    {
 
        /// <summary>
        /// Builds a new DTO on every call and reruns every query. Its only working state is the
        /// local consolidado object, which each region fills in turn.
        /// </summary>
        public static Recuadro1514ADto Recuadro1514A()
        {
            Recuadro1514ADto consolidado = new Recuadro1514ADto();
            // Special codes are read once here. Just before each closing formula, they are copied
            // into the code pairs that no ledger query fills, such as COD1202/COD1203 and
            // COD1212/COD1213.
            Recuadro1514ADto codEspeciales = CodEspecialesR15();
            SqlRows dtDatos = new SqlRows();

            #region BalanceTributario RET
            // Each of the nine Sec_Orden values selected here maps to exactly one case below. A
            // row with any other value would fall through the switch untouched.
            dtDatos = SqlZ.ExcQry("select " +
" [Sec_Orden] " +
" , [Rai_Valor] " +
" from [ShrT_LibroRAI] " +
" where [Sec_Orden]  in  ('B_1.1.6.1','B_2.1.1.1','B_4.1.1.1','B_4.1.1.2','B_2.4.1.1','B_5.1.1.1','B_5.1.1.2','B_5.1.1.3','B_2.6.1.1')", true);
            // If the result is null, the RAI codes keep the values of the new DTO, and COD1210 is
            // still computed from them below.
            if (dtDatos != null)
            {
                foreach (SqlRow dsRow in dtDatos)
                {
                    // Cases that use plain assignment keep the last matching row if a Sec_Orden
                    // repeats. Cases that use += add up every matching row.
                    switch (dsRow.GetStr("Sec_Orden"))
                    {
                        case ("B_1.1.6.1"):
                            // Math.Max keeps only a positive balance, so -50 gives 0. Math.Abs,
                            // used in other cases, keeps the magnitude instead, so -50 gives 50.
                            // Each matched row is expected to carry a value, because .Value on an
                            // empty nullable throws.
                            consolidado.COD1200 = Math.Max(0, dsRow.GetLngN("Rai_Valor").Value);
                            break;
                        case ("B_2.1.1.1"):
                            consolidado.COD1201 = Math.Abs(dsRow.GetLngN("Rai_Valor").Value);
                            break;
                        case ("B_4.1.1.1"):
                            consolidado.COD1204 = Math.Abs(dsRow.GetLngN("Rai_Valor").Value);
                            break;
                        case ("B_4.1.1.2"):
                            consolidado.COD1205 = Math.Max(0, dsRow.GetLngN("Rai_Valor").Value);
                            break;
                        case ("B_2.6.1.1"):
                            consolidado.COD1206 = Math.Max(0, dsRow.GetLngN("Rai_Valor").Value);
                            break;
                        case ("B_2.4.1.1"):
                            consolidado.COD1207 = Math.Abs(dsRow.GetLngN("Rai_Valor").Value);
                            break;
                        case ("B_5.1.1.1"):
                            // Two Sec_Orden values feed COD1208 with +=. Their signed values are
                            // netted first, and the magnitude is taken after the loop: -300 and
                            // 100 give -200, then 200, not 400.
                            consolidado.COD1208 += dsRow.GetLngN("Rai_Valor").Value;
                            break;
                        case ("B_5.1.1.2"):
                            consolidado.COD1208 += dsRow.GetLngN("Rai_Valor").Value;
                            break;
                        case ("B_5.1.1.3"):
                            consolidado.COD1209 = Math.Abs(dsRow.GetLngN("Rai_Valor").Value);
                            break;
                    }
                }
            }
            consolidado.COD1208 = Math.Abs(consolidado.COD1208);


            consolidado.COD1202 = codEspeciales.COD1202;
            consolidado.COD1203 = codEspeciales.COD1203;
            // Closing RAI total, clamped at zero. Example: 1000 - 200 + 0 - 0 - 100 + 50 + 0 - 30
            // - 400 - 20 = 300. If the deductions were larger, the result would be 0, and the
            // negative remainder would not be kept anywhere.
            consolidado.COD1210 = Math.Max(0, consolidado.COD1200 - consolidado.COD1201 + consolidado.COD1202 - consolidado.COD1203 - consolidado.COD1204 + consolidado.COD1205 + consolidado.COD1206 - consolidado.COD1207 - consolidado.COD1208 - consolidado.COD1209);
            #endregion

            #region DeclaracionJuradaDEMELA
            dtDatos = SqlZ.ExcQry("select" +
"[Sec_Orden]," +
"[Dan_Valor]" +
" from" +
"[ShrT_LibroDDAN]" +
" where" +
"[Sec_Orden] in" +
"('B_1.1.6.1'," +
"'B_4.3.1.1'," +
"'B_4.3.1.2'," +
"'B_5.1.1.1'," +
"'B_5.1.1.2'," +
"'B_5.1.1.3')", true);
            if (dtDatos != null)
            {
                foreach (SqlRow dsRow in dtDatos)
                {
                    switch (dsRow.GetStr("Sec_Orden"))
                    {
                        // The DDAN block mirrors the RAI block. Here COD1218 is netted from two
                        // rows and then made absolute after the loop.
                        case ("B_1.1.6.1"):
                            consolidado.COD1211 = Math.Max(0, dsRow.GetLngN("Dan_Valor").Value);
                            break;
                        case ("B_4.3.1.1"):
                            consolidado.COD1215 = Math.Abs(dsRow.GetLngN("Dan_Valor").Value);
                            break;
                        case ("B_4.3.1.2"):
                            consolidado.COD1214 = Math.Abs(dsRow.GetLngN("Dan_Valor").Value);
                            break;
                        case ("B_5.1.1.1"):
                            consolidado.COD1218 += dsRow.GetLngN("Dan_Valor").Value;
                            break;
                        case ("B_5.1.1.2"):
                            consolidado.COD1218 += dsRow.GetLngN("Dan_Valor").Value;
                            break;
                        case ("B_5.1.1.3"):
                            consolidado.COD1219 = Math.Abs(dsRow.GetLngN("Dan_Valor").Value);
                            break;
                    }
                }
            }
            consolidado.COD1218 = Math.Abs(consolidado.COD1218);


            consolidado.COD1212 = codEspeciales.COD1212;
            consolidado.COD1213 = codEspeciales.COD1213;
            // COD1216 and COD1217 are not assigned in this method, so they enter this sum with
            // whatever value the new DTO holds.
            consolidado.COD1220 = Math.Max(0, consolidado.COD1211 + consolidado.COD1212 - consolidado.COD1213 - consolidado.COD1214 + consolidado.COD1215 + consolidado.COD1216 - consolidado.COD1217 - consolidado.COD1218 - consolidado.COD1219);
            #endregion

            #region DeclaracionJuradaREX
            // This first REX pass reads only Rex_RentasRap, aliased as valor, so every case reads
            // the same column name.
            dtDatos = SqlZ.ExcQry("select" +
" [Sec_Orden]" +
" , [Rex_RentasRap]  valor" +
" from [ShrT_LibroREX]" +
" where[Sec_Orden]  in  ('B_1.1.6.1','B_2.3.1.1','B_4.4.1.5','B_5.1.1.1','B_5.1.1.2','B_5.1.1.3','B_2.6.1.1')", true);
            if (dtDatos != null)
            {
                foreach (SqlRow dsRow in dtDatos)
                {
                    switch (dsRow.GetStr("Sec_Orden"))
                    {
                        case ("B_1.1.6.1"):
                            consolidado.COD1221 = Math.Max(0, dsRow.GetLngN("valor").Value);
                            // Splits one signed value into two non-negative codes. COD1221 takes
                            // the positive part and COD1222 takes the magnitude of the negative
                            // part, so -150 gives 0 and 150, and 150 gives 150 and 0.
                            consolidado.COD1222 = Math.Abs(Math.Min(0, dsRow.GetLngN("valor").Value));
                            break;
                        case ("B_2.3.1.1"):
                            consolidado.COD1226 = Math.Abs(dsRow.GetLngN("valor").Value);
                            break;
                        case ("B_4.4.1.5"):
                            consolidado.COD1228 += dsRow.GetLngN("valor").Value;
                            break;
                        case "B_2.6.1.1":
                            consolidado.COD1228 += dsRow.GetLngN("valor").Value;
                            break;
                        case "B_5.1.1.1":
                            consolidado.COD1230 += dsRow.GetLngN("valor").Value;
                            break;
                        case "B_5.1.1.2":
                            consolidado.COD1230 += dsRow.GetLngN("valor").Value;
                            break;
                        case "B_5.1.1.3":
                            consolidado.COD1231 = Math.Abs(dsRow.GetLngN("valor").Value);
                            break;
                    }
                }
            }
            consolidado.COD1230 = Math.Abs(consolidado.COD1230);
            consolidado.COD1224 = codEspeciales.COD1224;
            consolidado.COD1225 = codEspeciales.COD1225;
            consolidado.COD1227 = 0;
            consolidado.COD1229 = 0;
            consolidado.COD1228 = Math.Max(0, consolidado.COD1228);

            // The excess is split so that COD1232 holds the positive part and COD1233 the
            // magnitude of the negative part. A result of -80 gives 0 and 80, so at most one of
            // the two is non-zero.
            long excedente = consolidado.COD1221 - consolidado.COD1222 + consolidado.COD1224 - consolidado.COD1225 - consolidado.COD1226 + consolidado.COD1227 + consolidado.COD1228 - consolidado.COD1229 - consolidado.COD1230 - consolidado.COD1231;
            consolidado.COD1232 = Math.Max(0, excedente);
            consolidado.COD1233 = Math.Abs(Math.Min(0, excedente));
            #region REX
            string query = " select [Sec_Orden] , [Rex_RtaIsFut] + [Rex_RentasG31121983] valor, [Rex_OtrasRentas] + [Rex_RentasExcesoDistrD] valorOtro," +

"  [Rex_RenCapPopu] +[Rex_ExentoGc] valorRenEx, " +
"  [Rex_Inr] valorINR" +
"  from [ShrT_LibroREX]" +
" where[Sec_Orden] in ('B_1.1.6.1', 'B_2.1.1.1', 'B_2.2.1.1', 'B_4.4.1.5', 'B_5.1.1.3','B_4.4.1.6','B_4.4.1.8','B_4.4.1.3','B_4.4.1.7','B_2.6.1.1')";

            dtDatos = SqlZ.ExcQry(query, true);
            if (dtDatos != null)
            {
                foreach (SqlRow dsRow in dtDatos)
                {
                    switch (dsRow.GetStr("Sec_Orden"))
                    {
                        case ("B_1.1.6.1"):
                            consolidado.COD1730 = Math.Max(0, dsRow.GetLngN("valor").Value);
                            consolidado.COD1731 = Math.Max(0, dsRow.GetLngN("valorOtro").Value);
                            consolidado.COD1732 = 0;

                            consolidado.COD1234 = Math.Max(0, dsRow.GetLngN("valorRenEx").Value);
                            consolidado.COD1235 = Math.Abs(Math.Min(0, dsRow.GetLngN("valorRenEx").Value));

                            consolidado.COD1246 = Math.Max(0, dsRow.GetLngN("valorINR").Value);
                            consolidado.COD1247 = Math.Abs(Math.Min(0, dsRow.GetLngN("valorINR").Value));

                            break;
                        case ("B_2.1.1.1"):
                            // COD1223 is stored with its sign, without Abs or Max, and enters
                            // COD1749 below as an added term.
                            consolidado.COD1223 = dsRow.GetLngN("valor").Value;
                            break;
                        case ("B_2.2.1.1"):
                            consolidado.COD1737 = Math.Abs(dsRow.GetLngN("valor").Value);
                            break;
                        case ("B_4.4.1.5"):
                            break;
                        case ("B_4.4.1.6"):
                            consolidado.COD1741 += dsRow.GetLngN("valor").Value;
                            break;
                        case ("B_4.4.1.8"):
                            consolidado.COD1741 += dsRow.GetLngN("valor").Value;
                            break;
                        case ("B_2.6.1.1"):
                            consolidado.COD1741 += dsRow.GetLngN("valor").Value;
                            consolidado.COD1742 += dsRow.GetLngN("valorOtro").Value;
                            break;
                        case ("B_4.4.1.3"):
                            consolidado.COD1742 += dsRow.GetLngN("valorOtro").Value;
                            break;
                        case ("B_4.4.1.7"):
                            consolidado.COD1742 += dsRow.GetLngN("valorOtro").Value;
                            break;
                        case ("B_5.1.1.3"):
                            consolidado.COD1747 = Math.Abs(dsRow.GetLngN("valor").Value);
                            consolidado.COD1748 = Math.Abs(dsRow.GetLngN("valorOtro").Value);

                            consolidado.COD1243 = Math.Abs(dsRow.GetLngN("valorRenEx").Value);

                            consolidado.COD1255 = Math.Abs(dsRow.GetLngN("valorINR").Value);

                            break;
                    }
                }
            }
            consolidado.COD1741 = Math.Max(0, consolidado.COD1741);
            consolidado.COD1742 = Math.Max(0, consolidado.COD1742);


            // An aggregate query without GROUP BY returns one row. In SQL, SUM over no matching
            // rows yields NULL, which is why each column is checked before .Value is read.
            query = "select sum([Rex_RtaIsFut] + [Rex_RentasG31121983])  valor, sum([Rex_OtrasRentas] + [Rex_RentasExcesoDistrD]) valorOtro," +

"  sum([Rex_RenCapPopu] +[Rex_ExentoGc]) valorRenEx," +
"sum([Rex_Inr]) valorINR " +
"  from [ShrT_LibroREX]" +
" where [Sec_Orden]  in  ('B_5.1.1.1','B_5.1.1.2')";

            dtDatos = SqlZ.ExcQry(query, true);
            if (dtDatos != null)
            {
                foreach (SqlRow dsRow in dtDatos)
                {
                    if (dsRow.GetLngN("valor") != null)
                        consolidado.COD1745 = Math.Abs(dsRow.GetLngN("valor").Value);
                    if (dsRow.GetLngN("valorOtro") != null)
                        consolidado.COD1746 = Math.Abs(dsRow.GetLngN("valorOtro").Value);

                    if (dsRow.GetLngN("valorRenEx") != null)
                        consolidado.COD1242 = Math.Abs(dsRow.GetLngN("valorRenEx").Value);

                    if (dsRow.GetLngN("valorINR") != null)
                        consolidado.COD1254 = Math.Abs(dsRow.GetLngN("valorINR").Value);
                }
            }

            consolidado.COD1733 = codEspeciales.COD1733;
            consolidado.COD1735 = codEspeciales.COD1735;
            consolidado.COD1739 = 0;
            consolidado.COD1743 = 0;
            // Closing total for the valor columns, clamped at zero. COD1739 and COD1743 are fixed
            // at zero just above.
            consolidado.COD1749 = Math.Max(0, consolidado.COD1730 + consolidado.COD1223 + consolidado.COD1733 - consolidado.COD1735 - consolidado.COD1737 + consolidado.COD1739 + consolidado.COD1741 - consolidado.COD1743 - consolidado.COD1745 - consolidado.COD1747);

            consolidado.COD1734 = codEspeciales.COD1734;
            consolidado.COD1736 = codEspeciales.COD1736;
            consolidado.COD1738 = 0;
            consolidado.COD1740 = 0;
            consolidado.COD1744 = 0;

            // For the valorOtro columns, only the positive part is stored in COD1750. COD1751 is
            // set to zero, whatever the sign of the excess.
            excedente = consolidado.COD1731 - consolidado.COD1732 + consolidado.COD1734 - consolidado.COD1736 - consolidado.COD1738 + consolidado.COD1740 + consolidado.COD1742 - consolidado.COD1744 - consolidado.COD1746 - consolidado.COD1748;
            consolidado.COD1750 = Math.Max(0, excedente);
            consolidado.COD1751 = 0;


            // The same aggregate is copied into both members of the pairs COD1238/COD1239 and
            // COD1250/COD1251. The perceptions region then overwrites all four, using COD1238 and
            // COD1250 as its baseline. The ?? 0 turns a NULL sum into zero.
            query = "select sum([Rex_RenCapPopu] + [Rex_ExentoGc]) valorRenEx, sum([Rex_Inr]) valorINR  from [ShrT_LibroREX] where [Sec_Orden] in ('B_4.4.1.1','B_4.4.1.9','B_4.4.1.2','B_4.4.1.4')";

            dtDatos = SqlZ.ExcQry(query, true);
            foreach (SqlRow dsRow in dtDatos)
            {
                consolidado.COD1238 = dsRow.GetLngN("valorRenEx") ?? 0;
                consolidado.COD1239 = dsRow.GetLngN("valorRenEx") ?? 0;

                consolidado.COD1250 = dsRow.GetLngN("valorINR") ?? 0;
                consolidado.COD1251 = dsRow.GetLngN("valorINR") ?? 0;

            }


            query = "select sum([Rex_RenCapPopu] + [Rex_ExentoGc]) valorRenEx, sum([Rex_Inr]) valorINR  from [ShrT_LibroREX] where [Sec_Orden] in ('B_2.6.1.1')";

            dtDatos = SqlZ.ExcQry(query, true);
            foreach (SqlRow dsRow in dtDatos)
            {
                consolidado.COD1240 = dsRow.GetLngN("valorRenEx") ?? 0;
                consolidado.COD1252 = dsRow.GetLngN("valorINR") ?? 0;
            }




            #endregion

            #region percepciones
            // Perceptions are loaded for VarGlobal.IdContribuyente. Enumerable.Sum over long?
            // values skips nulls and returns 0 for an empty list, so these three totals are never
            // null.
            List<PercepcionDto> percepciones = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, null);
            long? ingEnRenEx = percepciones.Sum(p => p.RenExeIGC);
            long? pensExe = percepciones.Sum(p => p.RtaEx);
            long? ingNoRta = percepciones.Sum(p => p.IngNoRta);

            // ?? binds more loosely than -, so the ?? 0 applies to the whole difference. This line
            // reads COD1238 before the next line overwrites it. Example: with COD1238 = 500 and
            // perceptions of 200, COD1239 becomes 300 and COD1238 becomes 0. With perceptions of
            // 700, COD1239 becomes 0 and COD1238 becomes 200.
            consolidado.COD1239 = Math.Max(0, consolidado.COD1238 - (ingEnRenEx + pensExe) ?? 0);
            consolidado.COD1238 = Math.Abs(Math.Min(0, consolidado.COD1238 - (ingEnRenEx + pensExe) ?? 0));
            // The perception total always moves into COD1240, however the baseline was split
            // above.
            consolidado.COD1240 += (ingEnRenEx + pensExe) ?? 0;
            // Same split for the INR pair, using ingNoRta. It must also run before COD1250 is
            // overwritten on the next line.
            consolidado.COD1251 = Math.Max(0, consolidado.COD1250 - (ingNoRta) ?? 0);
            consolidado.COD1250 = Math.Abs(Math.Min(0, consolidado.COD1250 - (ingNoRta) ?? 0));
            consolidado.COD1252 += ingNoRta ?? 0;

            #endregion

            consolidado.COD1236 = codEspeciales.COD1236;
            consolidado.COD1237 = codEspeciales.COD1237;
            consolidado.COD1241 = 0;
            // Exempt-income closing balance, split into COD1244 (positive) and COD1245 (magnitude
            // of a negative result). COD1241 is fixed at zero.
            excedente = consolidado.COD1234 - consolidado.COD1235 + consolidado.COD1236 - consolidado.COD1237 - consolidado.COD1238 + consolidado.COD1239 + consolidado.COD1240 - consolidado.COD1241 - consolidado.COD1242 - consolidado.COD1243;
            consolidado.COD1244 = Math.Max(0, excedente);
            consolidado.COD1245 = Math.Abs(Math.Min(0, excedente));

            consolidado.COD1248 = codEspeciales.COD1248;
            consolidado.COD1249 = codEspeciales.COD1249;
            consolidado.COD1253 = 0;
            // INR closing balance, split the same way into COD1256 and COD1257, after the
            // perception adjustment has changed COD1250 to COD1252.
            excedente = consolidado.COD1246 - consolidado.COD1247 + consolidado.COD1248 - consolidado.COD1249 - consolidado.COD1250 + consolidado.COD1251 + consolidado.COD1252 - consolidado.COD1253 - consolidado.COD1254 - consolidado.COD1255;
            consolidado.COD1256 = Math.Max(0, excedente);
            consolidado.COD1257 = Math.Abs(Math.Min(0, excedente));

            #endregion

            #region f22   STUT 1


            // The STUT query uses the same Sec_Orden scheme, and its Stu_Valor column feeds the
            // codes from COD1260 to COD1268.
            query = " select [Sec_Orden],[Stu_Valor] from [ShrT_LibroSTUT] where [Sec_Orden] in" +
" (" +
"'B_1.1.6.1', 'B_2.1.1.1', 'B_4.5.1.2', 'B_2.4.1.1', 'B_5.1.1.1', 'B_5.1.1.2', 'B_5.1.1.3','B_2.6.1.1'" +
")";

            dtDatos = SqlZ.ExcQry(query, true);

            if (dtDatos != null)
            {
                foreach (SqlRow dsRow in dtDatos)
                {
                    switch (dsRow.GetStr("Sec_Orden"))
                    {
                        case ("B_1.1.6.1"):
                            consolidado.COD1260 = Math.Max(0, dsRow.GetLngN("Stu_Valor").Value);
                            break;
                        case ("B_2.1.1.1"):
                            consolidado.COD1261 = Math.Abs(dsRow.GetLngN("Stu_Valor").Value);
                            break;
                        case ("B_4.5.1.2"):
                            consolidado.COD1265 += dsRow.GetLngN("Stu_Valor").Value;
                            break;
                        case ("B_2.6.1.1"):
                            consolidado.COD1265 += dsRow.GetLngN("Stu_Valor").Value;
                            break;
                        case ("B_2.4.1.1"):
                            consolidado.COD1266 = Math.Abs(dsRow.GetLngN("Stu_Valor").Value);
                            break;
                        case "B_5.1.1.1":
                            consolidado.COD1267 += dsRow.GetLngN("Stu_Valor").Value;
                            break;
                        case "B_5.1.1.2":
                            consolidado.COD1267 += dsRow.GetLngN("Stu_Valor").Value;
                            break;
                        case "B_5.1.1.3":
                            consolidado.COD1268 = Math.Abs(dsRow.GetLngN("Stu_Valor").Value);
                            break;
                    }
                }
            }

            consolidado.COD1267 = Math.Abs(consolidado.COD1267);
            consolidado.COD1262 = codEspeciales.COD1262;
            consolidado.COD1263 = codEspeciales.COD1263;
            consolidado.COD1264 = 0;

            consolidado.COD1265 = Math.Max(0, consolidado.COD1265);

            // Closing STUT total, clamped at zero, with COD1264 fixed at zero just above. A
            // negative result is not kept in any other code.
            consolidado.COD1269 = Math.Max(0, consolidado.COD1260 - consolidado.COD1261 + consolidado.COD1262 - consolidado.COD1263 - consolidado.COD1264 + consolidado.COD1265 - consolidado.COD1266 - consolidado.COD1267 - consolidado.COD1268);


            #endregion
            // Every code that this method assigns has been set by this point. Codes that no step
            // touches keep the values of the new DTO.
            return consolidado;
        }
    }
}
