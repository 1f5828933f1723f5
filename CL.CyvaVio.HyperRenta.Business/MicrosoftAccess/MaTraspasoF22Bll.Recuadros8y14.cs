/*
 * Gathers the amounts reported in boxes 8 and 14 of the F22 transfer. CargarF22Recuadro8 reads the
 * box 8 values from Recuadro8, pairs each value with its code number and caption, and passes the
 * whole list to MaTraspasoF22Dal.CargaF22 in a single call. Recuadro14 fills a Recuadro14Dto from
 * several sources: opening balances, grouped RLI node values, perceptions, withdrawal and dividend
 * distributions, non-affected provisioned expenses, the RENFE calculation and table lookups. It
 * then nets those amounts into one signed result and splits it between codes 645 and 646.
 * AgruparMontosRLI is called before taxable income or any grouped node is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    public static partial class MaTraspasoF22Bll
    {
        /// <summary>
        /// Builds one F22Dto per box 8 code as (box 8, code, value from the matching CodNNN
        /// property, caption). There is no filter, so codes whose value is zero or empty are passed
        /// on too.
        /// </summary>
        public static void CargarF22Recuadro8()
        {
            // This single result object supplies every value below. Each row reads its own
            // property, so the row order only sets the order of the list passed on.
            var datosInformado = Recuadro8();

            // Code numbers and captions are fixed text. A new box 8 code needs both its property
            // on the Recuadro8 result and a row here with box number 8, otherwise its value is not
            // carried.
            var traspasoF22Dto = new List<F22Dto>
                                        {
                                            new F22Dto(8, 815, datosInformado.Cod815, "Monto inversión Ley Arica"),
                                            new F22Dto(8, 741, datosInformado.Cod741, "Monto inversión  Ley Austral"),
                                            new F22Dto(8, 828, datosInformado.Cod828, "Crédito IEAM del ejercicio"),
                                            new F22Dto(8, 994, datosInformado.Cod994, "Total Gasto - Donaciones al FNR, según arts. 4° y 9° Ley N° 20.444 (no afectas al LGA)"),
                                            new F22Dto(8, 986, datosInformado.Cod986, "Total Gasto - Donaciones para fines culturales, según art. 8° Ley N° 18.985 (afectas al LGA)"),
                                            new F22Dto(8, 987, datosInformado.Cod987, "Total Gasto - Donaciones para fines educacionales, según art. 3° Ley N° 19.247 (afectas al LGA)"),
                                            new F22Dto(8, 988, datosInformado.Cod988, "Total Gasto - Donaciones para fines deportivos, según art. 62 y sgtes. Ley N° 19.712 (afecta al LGA)"),
                                            new F22Dto(8, 792, datosInformado.Cod792, "Total Gasto - Donaciones para fines sociales, según art. 1° y sgtes. Ley N° 19.885 (afecta al LGA)"),
                                            new F22Dto(8, 989, datosInformado.Cod989, "Total Gasto - Donaciones a universidades e institutos profesionales, según art. 69 Ley N° 18.681 (afectas al LGA)"),
                                            new F22Dto(8, 830, datosInformado.Cod830, "Total Gasto - Crédito IEAM utilizado en el ejercicio"),
                                            new F22Dto(8, 772, datosInformado.Cod772, "Total Gasto - Otras donaciones, según art. 10 Ley N° 19.885 (afecta al LGA)"),
                                            new F22Dto(8, 873, datosInformado.Cod873, "Total Gasto - Donaciones, según art. 7° Ley N° 16.282 (no afectas al LGA)"),
                                            new F22Dto(8, 1120, datosInformado.Cod1120, "Total Gasto - Donaciones, según art. 37 D.L. N° 1.939 de 1977   (no afectas al LGA)"),
                                            new F22Dto(8, 1122, datosInformado.Cod1122, "Total Gasto - Donaciones, según Ley N° 21.015 (no afectas al LGA)"),
                                            new F22Dto(8, 1258, datosInformado.Cod1258, "Total Gasto - Donaciones, según art. 4° Ley N° 21.207 (no afectas al LGA)"),
                                            new F22Dto(8, 1775, datosInformado.Cod1775, "Total Gasto - Donaciones, según art. 18° Ley N° 21.258 (no afecta al LGA)"),
                                            new F22Dto(8, 999, datosInformado.Cod999, "Total Gasto - Donaciones para fines culturales según art. 8° Ley N° 18.985"),
                                            new F22Dto(8, 876, datosInformado.Cod876, "Gasto Rechazado - Donaciones al FNR, según arts. 4° y 9° Ley N° 20.444 (no afectas al LGA)"),
                                            new F22Dto(8, 990, datosInformado.Cod990, "Gasto Rechazado - Donaciones para fines culturales, según art. 8° Ley N° 18.985 (afectas al LGA)"),
                                            new F22Dto(8, 991, datosInformado.Cod991, "Gasto Rechazado - Donaciones para fines educacionales, según art. 3° Ley N° 19.247 (afectas al LGA)"),
                                            new F22Dto(8, 1001, datosInformado.Cod1001, "Gasto Rechazado - Donaciones para fines deportivos, según art. 62 y sgtes. Ley N° 19.712 (afecta al LGA)"),
                                            new F22Dto(8, 794, datosInformado.Cod794, "Gasto Rechazado - Donaciones para fines sociales, según art. 1° y sgtes. Ley N° 19.885 (afecta al LGA)"),
                                            new F22Dto(8, 993, datosInformado.Cod993, "Gasto Rechazado - Donaciones a universidades e institutos profesionales, según art. 69 Ley N° 18.681 (afectas al LGA)"),
                                            new F22Dto(8, 811, datosInformado.Cod811, "Gasto Rechazado - Otras donaciones, según art. 10 Ley N° 19.885 (afecta al LGA)"),
                                            new F22Dto(8, 1002, datosInformado.Cod1002, "Gasto Rechazado - Donaciones, según art. 7° Ley N° 16.282 (no afectas al LGA)"),
                                            new F22Dto(8, 1121, datosInformado.Cod1121, "Gasto Rechazado - Donaciones, según art. 37 D.L. N° 1.939 de 1977   (no afectas al LGA)"),
                                            new F22Dto(8, 1124, datosInformado.Cod1124, "Gasto Rechazado - Donaciones, según Ley N° 21.015 (no afectas al LGA)"),
                                            new F22Dto(8, 1259, datosInformado.Cod1259, "Gasto Rechazado - Donaciones, según art. 4° Ley N° 21.207 (no afectas al LGA)"),
                                            new F22Dto(8, 998, datosInformado.Cod998, "Gasto Rechazado - Donaciones para fines culturales según art. 8° Ley N° 18.985"),
                                            new F22Dto(8, 898, datosInformado.Cod898, "Crédito - Donaciones al FNR, según arts. 4° y 9° Ley N° 20.444 (no afectas al LGA)"),
                                            new F22Dto(8, 373, datosInformado.Cod373, "Crédito - Donaciones para fines culturales, según art. 8° Ley N° 18.985 (afectas al LGA)"),
                                            new F22Dto(8, 382, datosInformado.Cod382, "Crédito - Donaciones para fines educacionales, según art. 3° Ley N° 19.247 (afectas al LGA)"),
                                            new F22Dto(8, 761, datosInformado.Cod761, "Crédito - Donaciones para fines deportivos, según art. 62 y sgtes. Ley N° 19.712 (afecta al LGA)"),
                                            new F22Dto(8, 773, datosInformado.Cod773, "Crédito - Donaciones para fines sociales, según art. 1° y sgtes. Ley N° 19.885 (afecta al LGA)"),
                                            new F22Dto(8, 365, datosInformado.Cod365, "Crédito - Crédito por contribuciones de bienes raíces"),
                                            new F22Dto(8, 366, datosInformado.Cod366, "Crédito - Crédito por bienes físicos del activo inmovilizado del ejercicio"),
                                            new F22Dto(8, 392, datosInformado.Cod392, "Crédito - Crédito por rentas de zonas francas"),
                                            new F22Dto(8, 1153, datosInformado.Cod1153, "Crédito - Crédito por ingreso diferido"),
                                            new F22Dto(8, 984, datosInformado.Cod984, "Crédito - Otras rebajas especiales"),
                                            new F22Dto(8, 839, datosInformado.Cod839, "Crédito - Remanente de crédito por bienes físicos del activo inmovilizado proveniente de inversiones AT 1999 - 2002"),
                                            new F22Dto(8, 384, datosInformado.Cod384, "Crédito - Donaciones a universidades e institutos profesionales, según art. 69 Ley N° 18.681 (afectas al LGA)"),
                                            new F22Dto(8, 390, datosInformado.Cod390, "Crédito - Monto inversión Ley Arica"),
                                            new F22Dto(8, 742, datosInformado.Cod742, "Crédito - Monto inversión  Ley Austral"),
                                            new F22Dto(8, 841, datosInformado.Cod841, "Crédito - Crédito por impuestos soportados en el extranjero, según art.41 A LIR"),
                                            new F22Dto(8, 855, datosInformado.Cod855, "Crédito - Crédito por inversión privada en actividades de investigación y desarrollo Ley N° 20.241"),

                                            new F22Dto(8, 829, datosInformado.Cod829, "Crédito - Remanente crédito IEAM a devolver a través de línea 75, código 36"),
                                            new F22Dto(8, 953, datosInformado.Cod953, "Crédito - Donaciones para fines culturales según art. 8° Ley N° 18.985"),
                                        };

            // All box 8 rows go to the data layer in one call, after the list is fully built.
            MaTraspasoF22Dal.CargaF22(traspasoF22Dto);
        }


        /// <summary>
        /// Computes the box 14 amounts and returns them to the caller without storing anything. Any
        /// code that no branch sets keeps the Recuadro14Dto default.
        /// </summary>
        public static Recuadro14Dto Recuadro14()
        {
            Recuadro14Dto recuadro14Dto = new Recuadro14Dto();
            // CPTInicial's sign decides which codes are filled: positive fills 1145 and possibly
            // 1177, negative fills 1146, and null or zero fills none.
            var saldosInicialesBase = SaldoInicialDal.ObtenerSaldosBase();

            if ((saldosInicialesBase.CPTInicial ?? 0) > 0)
            {
                // CPTInicial is already known to be positive here, so Abs only mirrors the
                // negative branch.
                recuadro14Dto.Cod1145 = Math.Abs((long)saldosInicialesBase.CPTInicial);

                // se busca contribuyente
                var contribuyente = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);
                // The variation factor spans the taxpayer's activity start and end dates.
                // SingleOrDefault yields null when no row comes back and throws if more than one
                // does.
                VarIpcDto vip = VariacionBll.ObtenerVariacion(contribuyente.FechaIniActividad, contribuyente.FechaFinActividad, false).SingleOrDefault();
                if (vip != null)
                {
                    // Cod1177 holds only the readjustment on top of the opening balance. For
                    // example, with CPTInicial 1,000,000 and factor 1.05, the product 1,050,000
                    // goes through ToLongAproximado, and subtracting the balance leaves 50,000.
                    recuadro14Dto.Cod1177 = ((decimal)saldosInicialesBase.CPTInicial * vip.Valor).ToLongAproximado() - (long)saldosInicialesBase.CPTInicial;
                }
            }
            else
            {
                if ((saldosInicialesBase.CPTInicial ?? 0) < 0)
                {
                    // A negative opening balance is stored as a positive amount in 1146, and the
                    // final formula subtracts it.
                    recuadro14Dto.Cod1146 = Math.Abs((long)saldosInicialesBase.CPTInicial);
                }
            }

            // This call comes before ObtenerRentaImponible and before every
            // GetValorNodoRLIAgrupado read below, so it must stay ahead of them.
            FuncionesDB.AgruparMontosRLI(false);
            var recuadro01 = TraspasoF22Dal.ObtenerRentaImponible();

            // Taxable income's sign decides the code: positive goes to 1694, negative goes to 1695
            // as its absolute value, and zero leaves both unset.
            if (recuadro01 > 0)
                recuadro14Dto.Cod1694 = Math.Abs(recuadro01);
            else if (recuadro01 < 0)
                recuadro14Dto.Cod1695 = Math.Abs(recuadro01);

            // Node values are stored as absolute amounts. The sign each one takes in the net
            // result is set by the final formula, not by the node.
            recuadro14Dto.Cod1696 = Math.Abs(FuncionesDB.GetValorNodoRLIAgrupado("PerdidaTribArrastre"));

            // Abs applies to the sum of the three nodes, not to each node, so opposite signs
            // cancel before the sign is dropped. For example, 500 and -200 give 300, not 700.
            recuadro14Dto.Cod1178 = Math.Abs(FuncionesDB.GetValorNodoRLIAgrupado("REXINRPROPIOS") +
                                    FuncionesDB.GetValorNodoRLIAgrupado("REXEXPROPIOS") +
                                    FuncionesDB.GetValorNodoRLIAgrupado("RentasExentasCatGlobal"));

            // Same rule as 1178: the two expense nodes are summed first and only the total is made
            // absolute.
            recuadro14Dto.Cod1179 = Math.Abs(FuncionesDB.GetValorNodoRLIAgrupado("GastosImputablesIngresosNoRentaREXINR") +
                                    FuncionesDB.GetValorNodoRLIAgrupado("GastosImputablesIngresosExentosREXEX"));

            // Codes 1700, 1701 and 1702 each take a single node as an absolute value; the final
            // formula subtracts 1700 and adds the other two.
            recuadro14Dto.Cod1700 = Math.Abs(FuncionesDB.GetValorNodoRLIAgrupado("Ingresodiferidocambioregimen"));

            recuadro14Dto.Cod1701 = Math.Abs(FuncionesDB.GetValorNodoRLIAgrupado("DedUtilidadesReinv"));

            recuadro14Dto.Cod1702 = Math.Abs(FuncionesDB.GetValorNodoRLIAgrupado("BaseAfectaIdpcVolAnioAnt"));

            //PERCEPCIONES
            var percepciones = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, null);

            // Each total sums one perception column over every perception of the current taxpayer.
            // For nullable columns, Enumerable.Sum skips nulls and returns zero, never null, for
            // an empty list.
            var PERDISTDESP = percepciones.Sum(p => p.ExeDisDespro);
            var INGNOREN = percepciones.Sum(p => p.IngNoRta);
            var INGRENATRISFUT = percepciones.Sum(p => p.IngRtaAtribIsfut);
            var RENAFECTISFUT = percepciones.Sum(p => p.Ren1983AfecISFUT);
            var RENTAEXENTIGC = percepciones.Sum(p => p.RenExeIGC);
            var INGRENTATRIBRAP = percepciones.Sum(p => p.IngRtaAtribRap);
            var RENTAEXENTOS = percepciones.Sum(p => p.RtaEx);
            // AFECTCREDIT combines the current-year and prior-year credit columns into one figure.
            var AFECTCREDIT = percepciones.Sum(p => p.AfecCredAnio) + percepciones.Sum(p => p.AfecCredAnioAnt);
            var AFECTIDPC = percepciones.Sum(p => p.AfecIdpcVol);
            var AFECTSINCREDT = percepciones.Sum(p => p.AfecSinCred);
            var INGRENTAPERC = percepciones.Sum(p => p.IngRtaPerc);

            // Cod1180 adds all eleven totals with their signs kept and no Abs. Because none of the
            // sums can be null, .Value does not throw.
            recuadro14Dto.Cod1180 = (AFECTCREDIT + AFECTIDPC + AFECTSINCREDT + INGRENTATRIBRAP + INGRENTAPERC + PERDISTDESP +
                                   INGRENATRISFUT + RENAFECTISFUT + RENTAEXENTIGC + RENTAEXENTOS + INGNOREN).Value;

            //DISTRIBUCION RETIRO
            long? retAnteriores = 0;
            // Withdrawal distributions add their MontoAct total to a running amount that starts at
            // zero.
            retAnteriores += DistribucionRetiroBll.ObtenerDistribucionRetiro().Sum(p => p.MontoAct);

            //DISTRIBUCION DIVIDENDO
            long? divAnteriores = retAnteriores;
            // The dividend total is added on top of the withdrawal total, so Cod1182 is the
            // combined amount. For example, withdrawals of 400 and dividends of 600 give 1,000.
            divAnteriores += DistribucionDividendoBll.ObtenerDistribucionDividendo(VarGlobal.IdContribuyente).Sum(p => p.MontoAct);
            recuadro14Dto.Cod1182 = divAnteriores.Value;

            // The non-affected rejected expenses node is the starting amount for 1697, taken as an
            // absolute value before any provision amounts are added.
            long gpparProvision = Math.Abs(FuncionesDB.GetValorNodoRLIAgrupado("GastosRechazadosNoAfectosNA"));

            // These are header rows of non-affected provisioned expenses for the current taxpayer.
            // Only rows whose Id matches one of the eight GpNaCodigoGastoPendiente codes below add
            // their MontoAcumDet; other rows are ignored.
            var gastoProvisionado = GastosProvisionadosBll.ObtenerGastoProvNoAfectoCabecera(null, VarGlobal.IdContribuyente);

            foreach (var items in gastoProvisionado)
            {
                // Each check is independent, so a row adds its amount once for each code it
                // matches. A new category needs its own check here.
                if (items.Id == (long)GpNaCodigoGastoPendiente.GastosDesvinculados)
                    gpparProvision += items.MontoAcumDet;

                if (items.Id == (long)GpNaCodigoGastoPendiente.GtosProvRegimenParcial)
                    gpparProvision += items.MontoAcumDet;

                if (items.Id == (long)GpNaCodigoGastoPendiente.GtosProvRepArt31)
                    gpparProvision += items.MontoAcumDet;

                if (items.Id == (long)GpNaCodigoGastoPendiente.CorCreProvNIIF)
                    gpparProvision += items.MontoAcumDet;

                if (items.Id == (long)GpNaCodigoGastoPendiente.MayProvOtroNIIF)
                    gpparProvision += items.MontoAcumDet;

                if (items.Id == (long)GpNaCodigoGastoPendiente.MenProvRepNIIF)
                    gpparProvision += items.MontoAcumDet;

                if (items.Id == (long)GpNaCodigoGastoPendiente.GtosProvPendientes)
                    gpparProvision += items.MontoAcumDet;

                if (items.Id == (long)GpNaCodigoGastoPendiente.MenProvOtroNIIF)
                    gpparProvision += items.MontoAcumDet;
            }

            // Abs applies to the final total, so negative MontoAcumDet values reduce the sum
            // before the sign is dropped.
            recuadro14Dto.Cod1697 = Math.Abs(gpparProvision);

            //RENFE RECUADRO 14
            var renfeCarga = RenfeBll.CalculoRenfe();
            // Only the total credit field of the RENFE calculation is used, stored with the sign
            // it comes back with.
            recuadro14Dto.Cod1188 = renfeCarga.CredIgcIaRetDivEx_Tot;

            // Code 1181 comes from GetMonto1181. Each table-backed code that follows uses its
            // Recuadro12And14 value, cast to long, as the lookup key.
            recuadro14Dto.Cod1181 = GetMonto1181();

            //Código 893 Monto rentabilidad positiva.
            recuadro14Dto.Cod893 = GetMontoTablaRecuadro14((long)Recuadro12And14.Rtl_Pos_Tributaria_sgte_ejercicio);

            //Código 894 Monto rentabilidad negativa.
            recuadro14Dto.Cod894 = GetMontoTablaRecuadro14((long)Recuadro12And14.Rtl_Neg_Tributaria_sgte_ejercicio);

            //Código 1186 Monto utilidades ajustada disminuida en REFUT reajustado
            recuadro14Dto.Cod1186 = GetMontoTablaRecuadro14((long)Recuadro12And14.Utilidades_ajustada_disminuida_en_refut);

            //Código 1187 Monto Rentabilidad Positiva Pérdida del Ejercicio.
            recuadro14Dto.Cod1187 = GetMontoTablaRecuadro14((long)Recuadro12And14.Rtl_Pos_Perd_Ejer);

            //CODIGO 1189: MONTO DE IMPUESTO ADICIONAL ART42 N°2 INCISO 6° LIR DISPOSITIVO N3 LEY N°21.210
            recuadro14Dto.Cod1189 = GetMontoTablaRecuadro14((long)Recuadro12And14.Cre_Imp_Art42n2_Inc6_Lir_Dis3_Ley_21210);

            //CODIGO 1190: Banco de Terceros en el Exterior Art 42 N°2 Inciso 7° LIR Ley N°21.210
            recuadro14Dto.Cod1190 = GetMontoTablaRecuadro14((long)Recuadro12And14.Cre_Banco_Terceros_Exterior_Art42n2_Inc7_Lir_21210);

            // Adds 1145, 1177, 893, 1694, 1696, 1178, 1180, 1186, 1701, 1702 and 1189, and
            // subtracts 1146, 894, 1695, 1179, 1181, 1182, 1697, 1187, 1700, 1188 and 1190. Most
            // codes are stored as absolute values, so the signs here alone decide each code's
            // direction, and changing one means editing this expression.
            var RAI = (decimal)(
                        recuadro14Dto.Cod1145 - recuadro14Dto.Cod1146 + recuadro14Dto.Cod1177
                        + recuadro14Dto.Cod893 - recuadro14Dto.Cod894
                        + recuadro14Dto.Cod1694 - recuadro14Dto.Cod1695 + recuadro14Dto.Cod1696
                        + recuadro14Dto.Cod1178 - recuadro14Dto.Cod1179 + recuadro14Dto.Cod1180
                        - recuadro14Dto.Cod1181
                        - recuadro14Dto.Cod1182 - recuadro14Dto.Cod1697
                        + recuadro14Dto.Cod1186
                        - recuadro14Dto.Cod1187 - recuadro14Dto.Cod1700
                        - recuadro14Dto.Cod1188 + recuadro14Dto.Cod1701 + recuadro14Dto.Cod1702
                        + recuadro14Dto.Cod1189 - recuadro14Dto.Cod1190
                    );
            // A positive net result goes to 645, and a negative one goes to 646 as its absolute
            // value, so at most one of them is nonzero. For example, RAI -300 gives 645 = 0 and
            // 646 = 300, while RAI 0 gives zero in both.
            recuadro14Dto.Cod645 = Math.Max(0, (long)RAI);
            recuadro14Dto.Cod646 = Math.Abs(Math.Min(0,(long)RAI));
            // Returns the filled DTO. Unlike CargarF22Recuadro8, this method leaves any loading to
            // its caller.
            return recuadro14Dto;
        }
    }
}
