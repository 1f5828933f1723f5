/*
 * Fills two form-section DTOs from ledger tables and from codes worked out elsewhere.
 * Recuadro2014D3 queries ShrT_LibroRAI, ShrT_LibroREX and ShrT_LibroSTUT in turn. It maps each row
 * by its Sec_Orden key onto numbered fields of one Recuadro2014D3Dto. It then works out closing
 * totals from those fields, from the values returned by CodEspecialesR20 and from the perception
 * records for VarGlobal.IdContribuyente. Later blocks read fields set by earlier ones, so the
 * order of the blocks matters. Recuadro9 zeroes part of a Recuadro9Dto and copies the rest from
 * FurPrincipalDal.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using CL.CyvaVio.HyperRenta.Util;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    public static partial class MaTraspasoF22Bll
    {
        #region Traspasos de datos

        /// <summary>
        /// Traspasa Recuadro 2014 D Transición
        /// </summary>
        /// <returns></returns>
        public static Recuadro2014D3Dto Recuadro2014D3()
        {
            // Every numbered field is filled in stages on this one instance; later totals depend
            // on fields written by the earlier query blocks.
            var data = new Recuadro2014D3Dto();
            // Fetched once up front; its COD13xx and COD17xx values are copied in at several later
            // points and feed the totals alongside the ledger figures.
            var entCodEspeciales = CodEspecialesR20();
            var rows = new SqlRows();
            rows = SqlZ.ExcQry(@"select  [Sec_Orden] , [Rai_Valor] from [ShrT_LibroRAI] where [Sec_Orden]  in  ('B_1.1.6.1','B_2.1.1.1','B_4.1.1.1','B_4.1.1.2','B_2.4.1.1','B_5.1.1.1','B_5.1.1.2','B_5.1.1.3','B_2.6.1.1')",
                   true);
            // With no rows, the fields from this block keep their starting values, and the total
            // below uses only the special codes.
            if (rows != null)
            {
                foreach (SqlRow item in rows)
                {
                    // Rows whose Sec_Orden is not listed are ignored. If a key repeats, cases that
                    // assign keep the last row's value, while cases that add sum every row.
                    switch (item.GetStr("Sec_Orden"))
                    {
                        case "B_1.1.6.1":
                            // Math.Max keeps only the positive part, so -120 becomes 0; Math.Abs
                            // cases below drop the sign instead, so -250 becomes 250.
                            data.COD1451 = Math.Max(0, item.GetLngN("Rai_Valor").Value);
                            break;
                        case "B_2.1.1.1":
                            data.COD1457 = Math.Abs(item.GetLngN("Rai_Valor").Value);
                            break;
                        case "B_4.1.1.1":
                            data.COD1459 = Math.Abs(item.GetLngN("Rai_Valor").Value);
                            break;
                        case "B_4.1.1.2":
                            data.COD1463 = Math.Max(0, item.GetLngN("Rai_Valor").Value);
                            break;
                        case "B_2.6.1.1":
                            data.COD1467 = Math.Abs(item.GetLngN("Rai_Valor").Value);
                            break;
                        case "B_2.4.1.1":
                            data.COD1471 = Math.Abs(item.GetLngN("Rai_Valor").Value);
                            break;
                        case "B_5.1.1.1":
                            data.COD1475 = (data.COD1475) + item.GetLngN("Rai_Valor").Value;
                            break; ;
                        case "B_5.1.1.2":
                            data.COD1475 = (data.COD1475) + item.GetLngN("Rai_Valor").Value;
                            break; ;
                        case "B_5.1.1.3":
                            data.COD1480 = Math.Abs(item.GetLngN("Rai_Valor").Value);
                            break;
                    }
                }
            }

            // Takes the absolute value of the combined sum; for example, -100 and -50 accumulate
            // to -150 and end up as 150.
            data.COD1475 = Math.Abs(data.COD1475);
            data.COD1392 = entCodEspeciales.COD1392;
            data.COD1396 = entCodEspeciales.COD1396;
            // Closing RAI figure, floored at zero; a negative result is dropped rather than
            // carried to a separate field.
            data.COD1484 = Math.Max(0,
                (data.COD1451 - data.COD1457) + (data.COD1392 - data.COD1396) -
                data.COD1459 + data.COD1463 + data.COD1467 - data.COD1471 -
                Math.Abs(data.COD1475) - data.COD1480);

            // Second pass reads the Rex_RentasRap column of the REX ledger, aliased as valor, for
            // a different set of keys.
            rows = SqlZ.ExcQry(@"select [Sec_Orden] , [Rex_RentasRap]  valor from [ShrT_LibroREX] where [Sec_Orden]  in  ('B_1.1.6.1','B_2.3.1.1','B_4.4.1.5','B_5.1.1.1','B_5.1.1.2','B_5.1.1.3','B_2.6.1.1')",
                   true);
            if (rows != null)
            {
                foreach (SqlRow item in rows)
                {
                    switch (item.GetStr("Sec_Orden"))
                    {
                        case "B_1.1.6.1":
                            data.COD1452 = Math.Max(0, item.GetLngN("valor").Value);
                            // Splits one signed value into two non-negative fields, so exactly one
                            // of them can be nonzero. For -300, COD1452 is 0 and COD1589 is 300.
                            data.COD1589 = Math.Abs(Math.Min(0, item.GetLngN("valor").Value));
                            break;
                        case "B_2.3.1.1":
                            data.COD1460 = Math.Abs(item.GetLngN("valor").Value);
                            break;
                        case "B_4.4.1.5":
                            data.COD1468 = (data.COD1468) + item.GetLngN("valor").Value;
                            break;
                        case "B_2.6.1.1":
                            data.COD1468 = (data.COD1468) + item.GetLngN("valor").Value;
                            break;
                        case "B_5.1.1.1":
                            data.COD1476 = (data.COD1476) + item.GetLngN("valor").Value;
                            break;
                        case "B_5.1.1.2":
                            data.COD1476 = (data.COD1476) + item.GetLngN("valor").Value;
                            break;
                        case "B_5.1.1.3":
                            data.COD1481 = Math.Abs(item.GetLngN("valor").Value);
                            break;
                    }
                }
            }

            // Same sign handling as COD1475: the sum of the two B_5 keys first, then the absolute
            // value.
            data.COD1476 = Math.Abs(data.COD1476);
            data.COD1393 = entCodEspeciales.COD1393;
            data.COD1397 = entCodEspeciales.COD1397;
            // COD1464 and COD1472 are fixed at zero but still appear in the formula below.
            data.COD1464 = 0;
            data.COD1468 = Math.Max(0, data.COD1468);
            data.COD1472 = 0;

            var temp = ((data.COD1452 - data.COD1589) + (data.COD1393 - data.COD1397)) -
                data.COD1460 + data.COD1464 + data.COD1468 - data.COD1472 -
                Math.Abs(data.COD1476) - data.COD1481;

            // Splits the signed result. For temp = -40, COD1485 is 0 and COD1489 is 40; for temp =
            // 75, COD1485 is 75 and COD1489 is 0.
            data.COD1485 = Math.Max(0, temp);
            data.COD1489 = Math.Abs(Math.Min(0, temp));

            // Each row yields four combined figures (valor, valorOtro, valorRenEx, valorINR), each
            // the sum of one or two REX columns, so one key can fill several fields.
            string sql = @" select [Sec_Orden] , [Rex_RtaIsFut] + [Rex_RentasG31121983] valor, [Rex_OtrasRentas] + [Rex_RentasExcesoDistrD] valorOtro,   [Rex_RenCapPopu] +[Rex_ExentoGc] valorRenEx,  [Rex_Inr] valorINR   from [ShrT_LibroREX] where[Sec_Orden] in ('B_1.1.6.1', 'B_2.1.1.1', 'B_2.2.1.1', 'B_4.4.1.5', 'B_5.1.1.3','B_4.4.1.6','B_4.4.1.8','B_4.4.1.3','B_4.4.1.7','B_2.6.1.1')";
            rows = SqlZ.ExcQry(sql, true);

            if (rows != null)
            {
                foreach (SqlRow item in rows)
                {
                    switch (item.GetStr("Sec_Orden"))
                    {
                        // The opening row fills several field pairs. COD1453/COD1455 and
                        // COD1454/COD1456 hold the positive and negative parts of valorRenEx and
                        // valorINR.
                        case "B_1.1.6.1":
                            data.COD1752 = Math.Max(0, item.GetLngN("valor").Value);
                            data.COD1753 = Math.Max(0, item.GetLngN("valorOtro").Value);
                            data.COD1754 = 0;
                            data.COD1453 = Math.Max(0, item.GetLngN("valorRenEx").Value);
                            data.COD1455 = Math.Abs(Math.Min(0, item.GetLngN("valorRenEx").Value));
                            data.COD1454 = Math.Max(0, item.GetLngN("valorINR").Value);
                            data.COD1456 = Math.Abs(Math.Min(0, item.GetLngN("valorINR").Value));
                            break;
                        case "B_2.1.1.1":
                            data.COD1458 = item.GetLngN("valor").Value;
                            break;
                        case "B_2.2.1.1":
                            data.COD1759 = Math.Abs(item.GetLngN("valor").Value);
                            break;
                        case "B_4.4.1.5":
                            break;
                        case "B_4.4.1.6":
                            data.COD1763 = (data.COD1763) + item.GetLngN("valor").Value;
                            break;
                        case "B_4.4.1.8":
                            data.COD1763 = (data.COD1763) + item.GetLngN("valor").Value;
                            break;
                        case "B_2.6.1.1":
                            data.COD1763 = (data.COD1763) + item.GetLngN("valor").Value;
                            data.COD1764 = (data.COD1764) + item.GetLngN("valorOtro").Value;
                            break;
                        case "B_4.4.1.3":
                            data.COD1764 = (data.COD1764) + item.GetLngN("valorOtro").Value;
                            break;
                        case "B_4.4.1.7":
                            data.COD1764 = (data.COD1764) + item.GetLngN("valorOtro").Value;
                            break;
                        case "B_5.1.1.3":
                            data.COD1769 = Math.Abs(item.GetLngN("valor").Value);
                            data.COD1770 = Math.Abs(item.GetLngN("valorOtro").Value);
                            data.COD1482 = Math.Abs(item.GetLngN("valorRenEx").Value);
                            data.COD1483 = Math.Abs(item.GetLngN("valorINR").Value);
                            break;
                    }
                }
            }

            // The accumulated sums may be negative; both are floored at zero before use in COD1771
            // and tempD3.
            data.COD1763 = Math.Max(0, data.COD1763);
            data.COD1764 = Math.Max(0, data.COD1764);

            // An aggregate with no GROUP BY returns a single row, and SUM over no matching rows is
            // NULL in SQL.
            sql = @"select sum([Rex_RtaIsFut] + [Rex_RentasG31121983])  valor, sum([Rex_OtrasRentas] + [Rex_RentasExcesoDistrD]) valorOtro,  sum([Rex_RenCapPopu] +[Rex_ExentoGc]) valorRenEx,sum([Rex_Inr]) valorINR from [ShrT_LibroREX] where [Sec_Orden]  in  ('B_5.1.1.1','B_5.1.1.2')";
            rows = SqlZ.ExcQry(sql, true);

            if (rows != null)
            {
                foreach (SqlRow item in rows)
                {
                    // The null checks cover that NULL case, leaving COD1767, COD1768, COD1477 and
                    // COD1478 at their starting values.
                    if (item.GetLngN("valor") != null)
                        data.COD1767 = Math.Abs(item.GetLngN("valor").Value);
                    if (item.GetLngN("valorOtro") != null)
                        data.COD1768 = Math.Abs(item.GetLngN("valorOtro").Value);
                    if (item.GetLngN("valorRenEx") != null)
                        data.COD1477 = Math.Abs(item.GetLngN("valorRenEx").Value);
                    if (item.GetLngN("valorINR") != null)
                        data.COD1478 = Math.Abs(item.GetLngN("valorINR").Value);
                }
            }

            // Special codes and fixed zeros that the COD1771 and COD1772 formulas below subtract
            // or add.
            data.COD1755 = entCodEspeciales.COD1755;
            data.COD1757 = entCodEspeciales.COD1757;
            data.COD1761 = 0;
            data.COD1765 = 0;
            data.COD1756 = entCodEspeciales.COD1756;
            data.COD1758 = entCodEspeciales.COD1758;
            data.COD1760 = 0;
            data.COD1762 = 0;
            data.COD1766 = 0;

            // Sums the valor-based fields, floored at zero.
            data.COD1771 = Math.Max(0,
            data.COD1752 + data.COD1458 + data.COD1755 - data.COD1757 -
            data.COD1759
            + data.COD1761 + data.COD1763 - data.COD1765 - data.COD1767 - data.COD1769);

            // Same layout as COD1771 but over the valorOtro-based fields. Only the positive part
            // is kept in COD1772, and COD1773 is set to zero.
            var tempD3 = data.COD1753 - data.COD1754 + data.COD1756 - data.COD1758 - data.COD1760
            + data.COD1762 + data.COD1764 - data.COD1766 - data.COD1768 - data.COD1770;

            data.COD1772 = Math.Max(0, tempD3);
            data.COD1773 = 0;
            data.COD1394 = entCodEspeciales.COD1394;
            data.COD1398 = entCodEspeciales.COD1398;

            // Totals across four keys. GetValueOrDefault below turns a NULL sum into 0.
            sql = @"select sum([Rex_RenCapPopu] + [Rex_ExentoGc]) valorRenEx, sum([Rex_Inr]) valorINR  from [ShrT_LibroREX] where [Sec_Orden] in ('B_4.4.1.1','B_4.4.1.9','B_4.4.1.2','B_4.4.1.4')";
            rows = SqlZ.ExcQry(sql, true);

            foreach (SqlRow item in rows)
            {
                // COD1461/COD1465 and COD1462/COD1466 start with the same totals. They are split
                // into negative and positive parts once the perceptions are subtracted.
                data.COD1461 = item.GetLngN("valorRenEx").GetValueOrDefault();
                data.COD1465 = item.GetLngN("valorRenEx").GetValueOrDefault();
                data.COD1462 = item.GetLngN("valorINR").GetValueOrDefault();
                data.COD1466 = item.GetLngN("valorINR").GetValueOrDefault();
            }


            sql = @"select sum([Rex_RenCapPopu] + [Rex_ExentoGc]) valorRenEx, sum([Rex_Inr]) valorINR  from [ShrT_LibroREX] where [Sec_Orden] in ('B_2.6.1.1')";
            rows = SqlZ.ExcQry(sql, true);

            foreach (SqlRow item in rows)
            {
                data.COD1469 = item.GetLngN("valorRenEx").GetValueOrDefault();
                data.COD1470 = item.GetLngN("valorINR").GetValueOrDefault();
            }

            // Perception records are filtered only by the global contributor id. Summing nullable
            // members skips nulls and gives 0 for an empty list.
            var lstPercepcion = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, null);
            var renIGC = lstPercepcion.Sum(p => p.RenExeIGC);
            var rtaEx = lstPercepcion.Sum(p => p.RtaEx);
            var ingNoRta = lstPercepcion.Sum(p => p.IngNoRta);

            // Example: total 500 and perceptions 700. Then COD1465 = 0, COD1461 = 200, and COD1469
            // grows by 700.
            data.COD1465 = Math.Max(0, (data.COD1465 - (renIGC + rtaEx)).Value);
            data.COD1461 = Math.Abs(Math.Min(0, (data.COD1461 - (renIGC + rtaEx)).Value));
            data.COD1469 = data.COD1469 + (renIGC + rtaEx).Value;

            // Same split for the INR figures, using ingNoRta instead of the exempt-income sums.
            data.COD1466 = Math.Max(0, (data.COD1466 - ingNoRta).Value);
            data.COD1462 = Math.Abs(Math.Min(0, (data.COD1462 - ingNoRta).Value));
            data.COD1470 = data.COD1470 + ingNoRta.Value;
            data.COD1473 = 0;

            // Net exempt-income figure. It nets COD1453 against COD1455 and adds the
            // perception-adjusted fields.
            var temp1 = (data.COD1453 - data.COD1455) + (data.COD1394 - data.COD1398)
                - data.COD1461 + data.COD1465 + data.COD1469 - data.COD1473 -
                data.COD1477 - data.COD1482;

            // Same positive/negative split as COD1485/COD1489: a result of -10 gives COD1486 = 0
            // and COD1490 = 10.
            data.COD1486 = Math.Max(0, temp1);
            data.COD1490 = Math.Abs(Math.Min(0, temp1));

            data.COD1395 = entCodEspeciales.COD1395;
            data.COD1399 = entCodEspeciales.COD1399;
            data.COD1474 = 0;

            // Net INR figure, built like temp1 from the INR fields and the COD1395/COD1399 special
            // codes.
            var temp2 = ((data.COD1454 - data.COD1456) + (data.COD1395 - data.COD1399)) -
                       data.COD1462 + data.COD1466 + data.COD1470 - data.COD1474 -
                       data.COD1478 - data.COD1483;

            data.COD1487 = Math.Max(0, temp2);
            data.COD1491 = Math.Abs(Math.Min(0, temp2));

            // Final pass over the STUT ledger, using the same key layout as the RAI pass at the
            // start.
            sql = @" select [Sec_Orden],[Stu_Valor] from [ShrT_LibroSTUT] where [Sec_Orden] in ('B_1.1.6.1', 'B_2.1.1.1', 'B_4.5.1.2', 'B_2.4.1.1', 'B_5.1.1.1', 'B_5.1.1.2', 'B_5.1.1.3','B_2.6.1.1')";
            rows = SqlZ.ExcQry(sql, true);

            if (rows != null)
            {
                foreach (SqlRow item in rows)
                {
                    switch (item.GetStr("Sec_Orden"))
                    {
                        case "B_1.1.6.1":
                            data.COD1382 = Math.Max(0, item.GetLngN("Stu_Valor").Value);
                            break;
                        case "B_2.1.1.1":
                            data.COD1383 = Math.Abs(item.GetLngN("Stu_Valor").Value);
                            break;
                        case "B_4.5.1.2":
                            data.COD1387 = (data.COD1387) + item.GetLngN("Stu_Valor").Value;
                            break;
                        case "B_2.6.1.1":
                            data.COD1387 = (data.COD1387) + item.GetLngN("Stu_Valor").Value;
                            break;
                        case "B_2.4.1.1":
                            data.COD1388 = Math.Abs(item.GetLngN("Stu_Valor").Value);
                            break;
                        case "B_5.1.1.1":
                            data.COD1389 = (data.COD1389) + item.GetLngN("Stu_Valor").Value;
                            break;
                        case "B_5.1.1.2":
                            data.COD1389 = (data.COD1389) + item.GetLngN("Stu_Valor").Value;
                            break;
                        case "B_5.1.1.3":
                            data.COD1390 = Math.Abs(item.GetLngN("Stu_Valor").Value);
                            break;
                    }
                }
            }

            data.COD1389 = Math.Abs(data.COD1389);
            data.COD1384 = entCodEspeciales.COD1384;
            data.COD1385 = entCodEspeciales.COD1385;
            data.COD1386 = 0;
            data.COD1387 = Math.Max(0, data.COD1387);
            // Closing STUT figure, floored at zero; COD1386 is fixed at zero, so it has no effect.
            data.COD1391 = Math.Max(0,
            ((data.COD1382 - data.COD1383) + (data.COD1384 - data.COD1385)) - data.COD1386 +
            data.COD1387 - data.COD1388 - Math.Abs(data.COD1389) - data.COD1390);

            // Fields set by no query or assignment keep the values a new Recuadro2014D3Dto starts
            // with.
            return data;
        }


        /// <summary>
        /// Traspasa Recuadro 9
        /// </summary>
        /// <returns></returns>
        public static Recuadro9Dto Recuadro9()
        {
            var data = new Recuadro9Dto();

            // These eight codes are set to zero and not read from any source.
            data.COD1161 = 0;
            data.COD1162 = 0;
            data.COD1163 = 0;
            data.COD1164 = 0;
            data.COD1166 = 0;
            data.COD1167 = 0;
            data.COD1172 = 0;
            data.COD1173 = 0;

            // COD1160 comes from its own data call, separate from the DTO that supplies the other
            // fields.
            data.COD1160 = FurPrincipalDal.Obtiene1160();
            // Only five fields are copied from the returned DTO; any others it carries are not
            // used.
            var dto2 = FurPrincipalDal.ObtieneRecuadro9();
            data.COD1168 = dto2.COD1168;
            data.COD1169 = dto2.COD1169;
            data.COD1170 = dto2.COD1170;
            data.COD1171 = dto2.COD1171;
            data.COD1174 = dto2.COD1174;

            return data;
        }
        #endregion
    }
}
