/*
 * Builds rows of the F22 form for boxes 23, 12, 19 and 22 from values read through data-access
 * calls, and hands each box's rows to MaTraspasoF22Dal.CargaF22 in one call per box. Boxes 23, 12
 * and 19 read one record with one property per code and map each code by hand to a row with a
 * fixed description, so every listed code is sent even when its value is zero. Box 22 instead
 * walks every property of every returned record by reflection, takes the code from the property
 * name, drops zero values and looks descriptions up in a local table. The four methods share no
 * fields and none calls another.
 */
using System;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using System.Collections.Generic;
using System.Reflection;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    public static partial class MaTraspasoF22Bll
    {
        /// <summary>
        /// Reads the box 23 record through CPTSimplificadoDal.recuadro23 and sends one row for each
        /// code listed below. The codes are fixed here, not discovered.
        /// </summary>
        public static void CargarF22Recuadro23()
        {
            // dato is used for every entry without a check, so a null result throws
            // NullReferenceException while the list is built, and CargaF22 is never reached.
            var dato = CPTSimplificadoDal.recuadro23();
            // Each row is built from the code, the value of the dato property with the same
            // number, box 23 and a description. For example, code 1580 takes dato.COD1580. Zero
            // values are kept. The entries are not in numeric code order, and the list order is
            // the order handed to CargaF22. Adding a code needs both a property on dato's type and
            // a line here.
            var lstF22 = new List<F22Dto>
                             {
                               new F22Dto(1580, dato.COD1580, 23, "CPT positivo inicial")
                               , new F22Dto(1582, dato.COD1582, 23, "CPT negativo inicial")
                             , new F22Dto(1573,dato.COD1573,23,"Capital aportado")
                             , new F22Dto(1574,dato.COD1574,23,"Aumentos (efectivos) de capital del ejercicio")
                             , new F22Dto(1575,dato.COD1575,23,"Disminuciones (efectivas) de capital del ejercicio")
                             , new F22Dto(1712,dato.COD1712,23,"Base imponible del ejercicio, asignable a los propietarios")
                             , new F22Dto(1713,dato.COD1713,23,"Pérdida tributaria del ejercicio al 31 de diciembre")
                             , new F22Dto(1714,dato.COD1714,23,"Pérdida de ejercicios anteriores")
                             , new F22Dto(1576,dato.COD1576,23,"Remesas, retiros o dividendos distribuidos en el ejercicio, históricos")
                             , new F22Dto(1715,dato.COD1715,23,"Ingreso diferido imputado en el ejercicio, debidamente incrementado y reajustado, cuando corresponda")
                             , new F22Dto(1577,dato.COD1577,23,"Partidas de gastos no aceptados")
                             , new F22Dto(1716,dato.COD1716,23,"Crédito por activos fijos adquiridos en el ejercicio (art. 33 bis LIR, según instrucciones)")
                             , new F22Dto(1578,dato.COD1578,23,"Crédito por IDPC, por participaciones en otras empresas que incrementaron la BI del ejercicio.")
                             , new F22Dto(1579,dato.COD1579,23,"Crédito total disponible imputable contra impuestos finales (IPE), del ejercicio")
                             , new F22Dto(1584,dato.COD1584,23,"Otras partidas a agregar")
                             , new F22Dto(1585,dato.COD1585,23,"Otras partidas a deducir")
                             , new F22Dto(1581,dato.COD1581,23,"Capital propio tributario simplificado positivo")
                             , new F22Dto(1583,dato.COD1583,23,"Capital propio tributario simplificado negativo")
                             };
            // One call sends the whole box. Nothing here catches exceptions, so a failure in
            // CargaF22 reaches the caller.
            MaTraspasoF22Dal.CargaF22(lstF22);
        }
        /// <summary>
        /// tipoRegimen is only passed on unchanged to Recuadro12, which is defined elsewhere in
        /// this partial class. This method never inspects it.
        /// </summary>
        public static void CargarF22Recuadro12(string tipoRegimen)
        {
            // As in the other fixed-code boxes, a null dato throws while the list below is built,
            // before anything is sent.
            var dato = Recuadro12(tipoRegimen);
            // The properties here use the Cod prefix rather than COD, but the pattern is the same:
            // each row reads the property whose number matches its code, with box 12 and a fixed
            // description. Codes in the 11xx range are mixed among the 16xx ones, and list order
            // decides row order. Zero values are not filtered out, so all codes listed are always
            // sent.
            var lstF22 = new List<F22Dto>
                             {
                               new F22Dto(1657, dato.Cod1657, 12, "Ingresos del giro percibidos o devengados")
                               , new F22Dto(1658, dato.Cod1658, 12, "Rentas de fuente extranjera")
                               , new F22Dto(1659, dato.Cod1659, 12, "Intereses percibidos o devengados")
                               , new F22Dto(1660, dato.Cod1660, 12, "Otros ingresos percibidos o devengados")
                               , new F22Dto(1661, dato.Cod1661, 12, "Costo directo de los bienes y servicios")
                               , new F22Dto(1662, dato.Cod1662, 12, "Remuneraciones")
                               , new F22Dto(1140, dato.Cod1140, 12, "Arriendos")
                               , new F22Dto(1663, dato.Cod1663, 12, "Depreciación financiera del ejercicio")
                               , new F22Dto(1664, dato.Cod1664, 12, "Intereses pagados o adeudados")
                               , new F22Dto(1665, dato.Cod1665, 12, "Gastos por donaciones")
                               , new F22Dto(1666, dato.Cod1666, 12, "Otros gastos financieros")
                               , new F22Dto(1667, dato.Cod1667, 12, "Gastos por inversión privada en investigación y desarrollo certificados por CORFO")
                               , new F22Dto(1668, dato.Cod1668, 12, "Gastos por inversión privada en Investigación y desarrollo no certificados por CORFO")
                               , new F22Dto(1141, dato.Cod1141, 12, "Gastos por exigencias medio ambientales")
                               , new F22Dto(1142, dato.Cod1142, 12, "Gasto por indemnización o compensación a clientes o usuarios")
                               , new F22Dto(1669, dato.Cod1669, 12, "Costos y gastos necesarios para producir las rentas de fuente extranjera")
                               , new F22Dto(1670, dato.Cod1670, 12, "Gastos por impuesto renta e impuesto diferido")
                               , new F22Dto(1671, dato.Cod1671, 12, "Otros gastos deducidos de los ingresos brutos")
                               , new F22Dto(1672, dato.Cod1672, 12, "Resultado financiero")
                               , new F22Dto(1673, dato.Cod1673, 12, "Corrección monetaria saldo deudor (art. 32 N° 1 LIR)")
                               , new F22Dto(1674, dato.Cod1674, 12, "Corrección monetaria saldo acreedor (art. 32 N° 2 LIR)")
                               , new F22Dto(1144, dato.Cod1144, 12, "Partidas del inciso primero no afectas al IU de tasa 40% y del inciso segundo del art. 21 LIR, reajustados")
                               , new F22Dto(1675, dato.Cod1675, 12, "Depreciación financiera del ejercicio")
                               , new F22Dto(1175, dato.Cod1175, 12, "Estimación y/o castigos de deudas incobrables, según criterios financieros")
                               , new F22Dto(1676, dato.Cod1676, 12, "Rentas tributables no reconocidas financieramente")
                               , new F22Dto(1677, dato.Cod1677, 12, "Gastos agregados por donaciones")
                               , new F22Dto(1678, dato.Cod1678, 12, "Gastos que se deben agregar a la RLI según el art. 33 N° 1 LIR")
                               , new F22Dto(1150, dato.Cod1150, 12, "Ingreso diferido por cambio de régimen")
                               , new F22Dto(1147, dato.Cod1147, 12, "Costos y gastos asociados a  ingresos no renta (art. 17 LIR), generados")
                               , new F22Dto(1148, dato.Cod1148, 12, "Proporcionalidad gastos imputados a ingresos no renta y/o rentas exentas")
                               , new F22Dto(1149, dato.Cod1149, 12, "Intereses devengados por inversiones en bonos del art. 104 LIR ")
                               , new F22Dto(1151, dato.Cod1151, 12, "Ingresos devengados por cambio de régimen")
                               , new F22Dto(1152, dato.Cod1152, 12, "Gastos adeudados por cambio de régimen ")
                               , new F22Dto(1176, dato.Cod1176, 12, "Castigo de deudas incobrables, según art. 31 inc. 4° N° 4 LIR ")
                               , new F22Dto(1159, dato.Cod1159, 12, "Amortización de intangibles, art. 22° transitorio bis, inc. 4°, 5° y 6° Ley N° 21.210")
                               , new F22Dto(1679, dato.Cod1679, 12, "Depreciación tributaria del ejercicio")
                               , new F22Dto(1680, dato.Cod1680, 12, "Gasto goodwill tributario del ejercicio")
                               , new F22Dto(1681, dato.Cod1681, 12, "Impuesto específico a la actividad minera")
                               , new F22Dto(1682, dato.Cod1682, 12, "Gastos rechazados afectos a la tributación del art. 21 inc. 1°  LIR")
                               , new F22Dto(1683, dato.Cod1683, 12, "Gastos rechazados afectos a la tributación del art. 21 inc. 3° LIR")
                               , new F22Dto(1684, dato.Cod1684, 12, "Otras partidas")
                               , new F22Dto(1685, dato.Cod1685, 12, "Rentas exentas IDPC (art. 33 N°2 LIR )")
                               , new F22Dto(1686, dato.Cod1686, 12, "Dividendos y/o utilidades sociales percibidos o devengados (art. 33 N° 2 LIR)")
                               , new F22Dto(1183, dato.Cod1183, 12, "Dividendos y/o utilidades sociales percibidas o devengadas (art. 33 N° 2 LIR), ingresos no renta")
                               , new F22Dto(1687, dato.Cod1687, 12, "Gastos aceptados por donaciones")
                               , new F22Dto(1688, dato.Cod1688, 12, "Ingresos no renta, generados (art. 17 LIR)")
                               , new F22Dto(1689, dato.Cod1689, 12, "Pérdidas de ejercicios anteriores (art. 31 N° 3 LIR)")
                               , new F22Dto(1728, dato.Cod1728, 12, "Renta líquida imponible antes de rebaja por incentivo al ahorro (art. 14 letra E) LIR) y/o por pago de IDPC voluntario (art. 14 letra A) N°6 LIR y art. 42° transitorio Ley N° 21.210) o pérdida tributaria")
                               , new F22Dto(1154, dato.Cod1154, 12, "Incentivo al ahorro según art. 14 letra E) LIR")
                               , new F22Dto(1157, dato.Cod1157, 12, "Base del IDPC voluntario según  art. 14 letra A) N°  6 LIR y art. 42° transitorio Ley N° 21.210")
                               , new F22Dto(1690, dato.Cod1690, 12, "Renta líquida imponible afecta a IDPC (o pérdida tributaria antes de imputar dividendos o retiros percibidos) del ejercicio")
                               , new F22Dto(1155, dato.Cod1155, 12, "Dividendos o retiros percibidos afectos a impuestos finales, que absorben la pérdida tributaria")
                               , new F22Dto(1156, dato.Cod1156, 12, "Incremento por IDPC de los dividendos o retiros percibidos afectos a impuestos finales, que absorben la pérdida tributaria")
                               , new F22Dto(1143, dato.Cod1143, 12, "Pérdida tributaria del ejercicio al 31 de diciembre ")
                             };
            // All box 12 rows go to CargaF22 in a single call.
            MaTraspasoF22Dal.CargaF22(lstF22);
        }
        /// <summary>
        /// Reads the box 19 record through CPTSimplificadoDal.recuadro19 and sends its codes in the
        /// same fixed-list way as box 23.
        /// </summary>
        public static void CargarF22Recuadro19()
        {
            var dato = CPTSimplificadoDal.recuadro19();
            // Each entry reads the COD property matching its code, for example 1445 from
            // dato.COD1445, tagged with box 19. Every entry is sent, including zeros.
            var lstF22 = new List<F22Dto>
                             {
                               new F22Dto(1445, dato.COD1445, 19, "CPT positivo inicial")
                               , new F22Dto(1446, dato.COD1446, 19, "CPT negativo inicial")
                               , new F22Dto(1374, dato.COD1374, 19, "Capital aportado")
                               , new F22Dto(1375, dato.COD1375, 19, "Aumentos (efectivos) de capital del ejercicio")
                               , new F22Dto(1376, dato.COD1376, 19, "Disminuciones (efectivas) de capital del ejercicio")
                               , new F22Dto(1705, dato.COD1705, 19, "Base imponible afecta a IDPC del ejercicio")
                               , new F22Dto(1706, dato.COD1706, 19, "Pérdida tributaria del ejercicio al 31 de diciembre")
                               , new F22Dto(1707, dato.COD1707, 19, "Pérdidas tributarias de ejercicios anteriores")
                               , new F22Dto(1377, dato.COD1377, 19, "Rentas exentas e ingresos no renta (positivo), generados por la empresa en el ejercicio")
                               , new F22Dto(1378, dato.COD1378, 19, "Pérdida por rentas exentas e ingresos no renta del ejercicio")
                               , new F22Dto(1726, dato.COD1726, 19, "Retiros o dividendos percibidos en el ejercicio por participaciones en otras empresas")
                               , new F22Dto(1591, dato.COD1591, 19, "Utilidades percibidas afectas a impuestos finales imputadas a la pérdida tributaria del ejercicio")
                               , new F22Dto(1479, dato.COD1479, 19, "Remesas, retiros o dividendos distribuidos en el ejercicio, históricos")
                               , new F22Dto(1708, dato.COD1708, 19, "Partidas del inciso primero no afectas al IU de tasa 40% y del inciso segundo, del art. 21 LIR, históricos")
                               , new F22Dto(1709, dato.COD1709, 19, "Ingreso diferido imputado en el ejercicio, debidamente incrementado cuando corresponda")
                               , new F22Dto(1379, dato.COD1379, 19, "Crédito total disponible imputable contra impuestos finales (IPE), del ejercicio")
                               , new F22Dto(1710, dato.COD1710, 19, "Incentivo al ahorro según art. 14 letra E) LIR")
                               , new F22Dto(1711, dato.COD1711, 19, "Base del IDPC voluntario según art. 14 letra A) N° 6 LIR")
                               , new F22Dto(1380, dato.COD1380, 19, "Otras partidas a agregar")
                               , new F22Dto(1381, dato.COD1381, 19, "Otras partidas a deducir")
                               , new F22Dto(1545, dato.COD1545, 19, "Capital propio tributario simplificado positivo")
                               , new F22Dto(1546, dato.COD1546, 19, "Capital propio tributario simplificado negativo")
                             };
            // One call with every box 19 row. Any exception propagates unhandled.
            MaTraspasoF22Dal.CargaF22(lstF22);
        }
        /// <summary>
        /// Unlike the other three boxes, the codes sent here are not listed by hand. They come from
        /// the property names of whatever records TraeRecuadro2214D8 returns, and only nonzero
        /// values are kept.
        /// </summary>
        public static void CargarF22Recuadro22()
        {
            // The list stays empty when there are no records or every value is zero, and CargaF22
            // is still called with it.
            var lst = new List<F22Dto>();
            // TraeRecuadro2214D8 is defined elsewhere in this partial class. Its result is
            // enumerated and may hold several records, each adding its own rows.
            var rec22 = TraeRecuadro2214D8();
            // This table is the only source of descriptions for box 22. Every code that shows up
            // with a nonzero value must be a key here, or the lookup below throws. Totals such as
            // 1610 and 1629 and the result 1630 are read from the record like any other code, not
            // computed here.
            var dic = new Dictionary<int,string>{
                {1600,"Ingresos del giro percibidos"},
                {1819,"Ingresos del giro devengados en el ejercicio anterior y percibidos en el ejercicio actual"},
                {1601,"Rentas de fuente extranjera percibidas"} ,
                {1602,"Intereses y reajustes percibidos por préstamos y otros"},
                {1603,"Mayor valor por rescate o enajenación de inversiones o bienes no depreciables"},
                {1604,"Dividendos o retiros percibidos en el ejercicio, por participaciones en otras empresas"},
                {1605,"Incremento por impuesto de primera categoría y crédito total disponible por impuestos pagados en el extranjero"},
                {1606,"Ingresos percibidos o devengados por operaciones con empresas relacionadas del art. 14 letra A) LIR"},
                {1607,"Otros ingresos percibidos o devengados"},
                {1608,"Ingreso diferido imputado en el ejercicio, debidamente incrementado y reajustado, cuando corresponda"},
                {1609,"Crédito por activos fijos adquiridos en el ejercicio (art. 33 bis LIR)"},
                {1610,"TOTAL DE INGRESOS ANUALES"},
                {1611,"Gasto por saldo inicial de existencias o insumos del negocio en cambio de régimen, pagados"},
                {1612,"Gasto por saldo inicial de activos fijos depreciables en cambio de régimen, pagados"},
                {1613,"Gasto por pérdida tributaria en cambio de régimen"},
                {1614,"Existencias, insumos y servicios del negocio, pagados"},
                {1820,"Existencias, insumos y servicios del negocio adeudados en el ejercicio anterior y pagados en el ejercicio actual"},
                {1615,"Gastos de rentas de fuente extranjera"},
                {1616,"Remuneraciones pagadas"},
                {1617,"Honorarios pagados"} ,
                {1618,"Adquisición de bienes del activo fijo, pagados"},
                {1620,"Arriendos pagados"},
                {1621,"Gastos por exigencias medio ambientales, pagados"},
                {1622,"Intereses y reajustes pagados por préstamos y otros"},
                {1623,"Amortización de intangibles, art. 22° transitorio bis, inc. 4°, 5° y 6° Ley N° 21.210"},
                {1624,"Pérdida en rescate o enajenación de inversiones o bienes no depreciables"},
                {1625,"Otros gastos deducibles de los ingresos"},
                {1626,"Gastos o egresos pagados o adeudados por operaciones con empresas relac.del art. 14 letra A) LIR"},
                {1627,"Pérdidas de ejercicios anteriores"},
                {1628,"Créditos incobrables castigados en el ejercicio(reconocidos sobre ingresos devengados) "},
                {1629,"TOTAL DE EGRESOS ANUALES"},
                {1630,"Base Imponible a Asignar a Propietarios que son Contribuyentes de Impuestos Finales, o Pérdida Tributaria del Ejercicio"}
            };

            // Rows from all records go into one list. The same code appearing in two records
            // yields two rows.
            foreach (var dr in rec22)
            {
                // Every public property of the record counts as a code column. GetProperties
                // returns them in no guaranteed order, so row order within a record is not fixed.
                var propiedades = dr.GetType().GetProperties();
                foreach (var propiedad in propiedades)
                {
                    // The unboxing cast works only when the boxed value is exactly a long. An int,
                    // a decimal or a null property value throws here. Because the cast happens
                    // before the zero check, even zero-valued properties must meet this rule.
                    var valor = (long)propiedad.GetValue(dr, null);
                    // Every "COD" in the name is removed before conversion. For example, COD1616
                    // becomes "1616" and then the code 1616.
                    var cod=propiedad.Name.Replace("COD","").ToInt();
                    // Zeros are skipped before the dictionary lookup, so a zero-valued property
                    // whose code is missing from dic causes no error. Box 22 therefore sends only
                    // codes that have an amount.
                    if (valor == 0) continue;
                    
                    // dic[cod] throws KeyNotFoundException for an unlisted code. That aborts the
                    // method before CargaF22, so no box 22 row is sent. For example, COD1616 =
                    // 2500000 adds a row with 22, 1616, 2500000 and "Remuneraciones pagadas". Here
                    // the box number comes first, then the code and the value, unlike the other
                    // three methods.
                    lst.Add(new F22Dto(22,cod,valor,dic[cod]));
                }
            }
            // A single call carries the nonzero rows of every record, or an empty list when there
            // are none.
            MaTraspasoF22Dal.CargaF22(lst);
        }
    }
}
