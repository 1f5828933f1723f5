/*
 * Builds the F22 line-17 entries from a set of source rows and hands them to the data layer for
 * loading. CargarF22Recuadro17 reads rows through TraerRecuadro1714D3. It turns every nonzero COD
 * field of each row into an F22Dto with its code, amount and printed label, and passes the whole
 * list to MaTraspasoF22Dal.CargaF22 in a single call. RescataValor is a separate helper that reads
 * one amount for a structure id from shrt_estructuracontrib, choosing the grouped or the
 * accumulated column by concept code. The two methods share no state and work only on their own
 * local variables.
 */
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    public static partial class MaTraspasoF22Bll
    {
        /// <summary>
        /// Carga los datos para el F22.
        /// </summary>
        public static void CargarF22Recuadro17()
        {
            // fDto gathers every entry for the whole load and is sent only once, after all rows
            // are processed, so an exception while reading or expanding rows means nothing reaches
            // CargaF22.
            List<F22Dto> fDto = new List<F22Dto>();
            List<Recuadro1714D3Dto> tabla = new List<Recuadro1714D3Dto>();
            // If this returns no rows, the loop body never runs and CargaF22 is still called, with
            // an empty list.
            tabla = TraerRecuadro1714D3();

            // Each row is expanded on its own, so a result with several rows yields one entry per
            // nonzero code per row, and the same Codigo can then appear more than once in fDto.
            foreach (var item in tabla)
            {
                // Only zero is filtered out, so negative amounts pass and are loaded as they are.
                // Each COD field is expected to hold a value at this point, since a null one also
                // compares unequal to 0 and then reaches the .Value read.
                if (item.COD1400 != 0)
                {
                    // Every entry has the same shape: Codigo repeats the number in the field name,
                    // Monto takes that field's value, Otros carries the label and Linea is fixed
                    // at 17. For example, a row with COD1400 = 1000000, COD1401 = 0 and COD1410 =
                    // 1000000 gives exactly two entries, (1400, 1000000) followed by (1410,
                    // 1000000).
                    fDto.Add(new F22Dto { Codigo = 1400, Monto = item.COD1400.Value, Otros = "Ingresos del giro percibidos", Linea = 17 });
                }
                if (item.COD1401 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1401, Monto = item.COD1401.Value, Otros = "Rentas de fuente extranjera percibidas", Linea = 17 });
                }
                if (item.COD1402 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1402, Monto = item.COD1402.Value, Otros = "Intereses y reajustes percibidos por préstamos y otros", Linea = 17 });
                }
                if (item.COD1403 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1403, Monto = item.COD1403.Value, Otros = "Mayor valor percibido por rescate o enajenación de inversiones o bienes no depreciables", Linea = 17 });
                }
                if (item.COD1587 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1587, Monto = item.COD1587.Value, Otros = "Ingresos percibidos o devengados por operaciones con empresas relacionadas del art. 14 letra A) LIR", Linea = 17 });
                }
                if (item.COD1588 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1588, Monto = item.COD1588.Value, Otros = "Otros ingresos percibidos o devengados", Linea = 17 });
                }
                // Entries are appended in the order of these checks, not in numeric code order.
                // 1404 and 1405 come after 1587 and 1588, and 1729 later sits between 1431 and
                // 1432, so moving a block changes the order of the list passed to CargaF22.
                if (item.COD1404 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1404, Monto = item.COD1404.Value, Otros = "Ingreso diferido imputado en el ejercicio, debidamente incrementado y reajustado cuando corresponda", Linea = 17 });
                }
                if (item.COD1405 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1405, Monto = item.COD1405.Value, Otros = "Crédito sobre activos fijos adquiridos en el ejercicio (art. 33 bis LIR)", Linea = 17 });
                }
                if (item.COD1410 != 0)
                {
                    // 1410 is labelled as a total but is not summed here; it is copied from its
                    // own field like any other code, so it agrees with the income lines above only
                    // if the source row already holds that sum.
                    fDto.Add(new F22Dto { Codigo = 1410, Monto = item.COD1410.Value, Otros = "TOTAL DE INGRESOS ANUALES", Linea = 17 });
                }
                if (item.COD1406 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1406, Monto = item.COD1406.Value, Otros = "Gasto por saldo inicial de existencias o insumos del negocio en cambio de régimen, pagados", Linea = 17 });
                }
                if (item.COD1407 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1407, Monto = item.COD1407.Value, Otros = "Gasto por saldo inicial de activos fijos depreciables en cambio de régimen, pagados", Linea = 17 });
                }
                if (item.COD1408 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1408, Monto = item.COD1408.Value, Otros = "Gasto por pérdida tributaria en cambio de régimen", Linea = 17 });
                }
                if (item.COD1409 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1409, Monto = item.COD1409.Value, Otros = "Existencias o insumos del negocio, pagados", Linea = 17 });
                }
                if (item.COD1429 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1429, Monto = item.COD1429.Value, Otros = "Gastos de rentas de fuente extranjera, pagados", Linea = 17 });
                }
                if (item.COD1411 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1411, Monto = item.COD1411.Value, Otros = "Remuneraciones pagadas", Linea = 17 });
                }
                if (item.COD1412 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1412, Monto = item.COD1412.Value, Otros = "Honorarios pagados", Linea = 17 });
                }
                if (item.COD1413 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1413, Monto = item.COD1413.Value, Otros = "Adquisición de bienes del activo fijo, pagados", Linea = 17 });
                }
                if (item.COD1415 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1415, Monto = item.COD1415.Value, Otros = "Arriendos pagados", Linea = 17 });
                }
                if (item.COD1416 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1416, Monto = item.COD1416.Value, Otros = "Gastos por exigencias medio ambientales, pagados", Linea = 17 });
                }
                if (item.COD1417 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1417, Monto = item.COD1417.Value, Otros = "Gastos por inversión en investigación y desarrollo no certificados por CORFO", Linea = 17 });
                }
                if (item.COD1418 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1418, Monto = item.COD1418.Value, Otros = "Gastos por inversión en investigación y desarrollo certificados por CORFO", Linea = 17 });
                }
                if (item.COD1419 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1419, Monto = item.COD1419.Value, Otros = "Intereses y reajustes pagados por préstamos y otros", Linea = 17 });
                }
                if (item.COD1420 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1420, Monto = item.COD1420.Value, Otros = "Amortización de intangibles, art. 22° transitorio bis, inc. 4°, 5° y 6° Ley N° 21.210", Linea = 17 });
                }
                if (item.COD1421 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1421, Monto = item.COD1421.Value, Otros = "Partidas del art. 21 inciso 1° y 3° LIR pagados", Linea = 17 });
                }
                if (item.COD1422 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1422, Monto = item.COD1422.Value, Otros = "Partidas del art. 21 inc. 1° no afectados con IU 40 % y del inc. 2° LIR pagados", Linea = 17 });
                }
                if (item.COD1423 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1423, Monto = item.COD1423.Value, Otros = "Pérdida en rescate o enajenación de inversiones o bienes no depreciables", Linea = 17 });
                }
                if (item.COD1424 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1424, Monto = item.COD1424.Value, Otros = "Otros gastos deducibles de los ingresos", Linea = 17 });
                }
                if (item.COD1425 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1425, Monto = item.COD1425.Value, Otros = "Gastos o egresos pagados o adeudados por operaciones con empresas relacionadas del art. 14 letra A) LIR", Linea = 17 });
                }
                if (item.COD1426 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1426, Monto = item.COD1426.Value, Otros = "Pérdidas tributarias de ejercicios anteriores", Linea = 17 });
                }
                if (item.COD1427 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1427, Monto = item.COD1427.Value, Otros = "Créditos incobrables castigados en el ejercicio(reconocidos sobre ingresos devengados)", Linea = 17 });
                }
                if (item.COD1428 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1428, Monto = item.COD1428.Value, Otros = "Gastos aceptados por donaciones)", Linea = 17 });
                }
                if (item.COD1430 != 0)
                {
                    // Like 1410, 1430 is copied as read and not computed from the expense codes
                    // before it.
                    fDto.Add(new F22Dto { Codigo = 1430, Monto = item.COD1430.Value, Otros = "TOTAL DE EGRESOS ANUALES", Linea = 17 });
                }
                if (item.COD1431 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1431, Monto = item.COD1431.Value, Otros = "Partidas del inc. 1° no afectas al IU de tasa 40 % y del inc. 2°, del art. 21 LIR(históricos), incluidos en el total de egresos", Linea = 17 });
                }
                if (item.COD1729 != 0)
                {
                    // The label's instruction to move a negative value to 1440 is not carried out
                    // here; 1729 and 1440 are each taken from their own field, so a negative 1729
                    // is loaded as a negative 1729 entry.
                    fDto.Add(new F22Dto { Codigo = 1729, Monto = item.COD1729.Value, Otros = "Base Imponible antes de rebaja por incentivo al ahorro según art. 14 letra E) y / o por pago de IDPC voluntario según art. 14 letra A) N°6, de la LIR(si es negativo traslade al código 1440)", Linea = 17 });
                }
                if (item.COD1432 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1432, Monto = item.COD1432.Value, Otros = "Incentivo al ahorro según art. 14 letra E) LIR", Linea = 17 });
                }
                if (item.COD1433 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1433, Monto = item.COD1433.Value, Otros = "Base del IDPC voluntario según art. 14 letra A) N°  6 LIR y art. 42 transitorio Ley 21.210", Linea = 17 });
                }
                if (item.COD1440 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1440, Monto = item.COD1440.Value, Otros = "Base Imponible afecta a IDPC(o pérdida tributaria antes de imputar dividendos o retiros percibidos) del ejercicio", Linea = 17 });
                }
                if (item.COD1434 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1434, Monto = item.COD1434.Value, Otros = "Dividendos o retiros percibidos afectos a IGC, que absorben la pérdida tributaria", Linea = 17 });
                }
                if (item.COD1435 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1435, Monto = item.COD1435.Value, Otros = "Incremento por IDPC de los dividendos o retiros percibidos afectos a IGC, que absorben la pérdida tributaria", Linea = 17 });
                }
                if (item.COD1450 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1450, Monto = item.COD1450.Value, Otros = "Pérdida tributaria del ejercicio al 31 de diciembre", Linea = 17 });
                }
                if (item.COD1817 != 0)
                {
                    // 1817 and 1818 are the last entries added for each row, after the loss code
                    // 1450.
                    fDto.Add(new F22Dto { Codigo = 1817, Monto = item.COD1817.Value, Otros = "Ingresos del giro devengados en el ejercicio anterior y percibidos en el ejercicio actual", Linea = 17 });
                }
                if (item.COD1818 != 0)
                {
                    fDto.Add(new F22Dto { Codigo = 1818, Monto = item.COD1818.Value, Otros = "Existencias, insumos y servicios del negocio adeudados en el ejercicio anterior y pagados en el ejercicio actual", Linea = 17 });
                }
            }
            // The list goes out exactly as built, including its order and any repeated codes from
            // multiple rows.
            MaTraspasoF22Dal.CargaF22(fDto);
        }


        /// <summary>
        /// Rescata el valor de la tabla auxiliar
        /// </summary>
        private static long RescataValor(int IdEstru, int concepto = 0)
        {
            // vltr stays 0 when the query returns no rows, or when every row holds null in the
            // column chosen for the concept.
            long vltr = 0;
            // The structure id is appended to the SQL text as an integer. The query can return
            // several rows, and each non-null value overwrites vltr, so the last such row decides
            // the result.
            SqlRows table = SqlZ.ExcQry("select Eco_MonTotAcum, MontoAgrupado from shrt_estructuracontrib where est_id = " + IdEstru, true);
            foreach (SqlRow dReader in table)
            {
                // Concepts 1410, 1430, 1610 and 1629 read MontoAgrupado. Every other concept,
                // including the default 0, reads Eco_MonTotAcum.
                if (concepto.In(1410, 1430, 1610, 1629))
                {
                    // A null in the column leaves the value from an earlier row (or the initial 0)
                    // in place instead of resetting it; the cast to long is reached only after the
                    // null test.
                    if (dReader.GetLngN("MontoAgrupado") != null)
                        vltr = (long)dReader.GetLngN("MontoAgrupado");
                }
                else
                {
                    if (dReader.GetLngN("Eco_MonTotAcum") != null)
                        vltr = (long)dReader.GetLngN("Eco_MonTotAcum");
                    // The sign is flipped for this one concept and structure pair only. With
                    // Eco_MonTotAcum = 5000, concepto 1625 and IdEstru 969 give -5000, while
                    // concepto 1625 with IdEstru 970 gives 5000.
                    if (concepto == 1625 && IdEstru == 969) vltr *= -1;
                }
            }
            // The result is whatever the last processed row left in vltr, in the column chosen by
            // the concept.
            return vltr;
        }
    }


}
