/*
 * Builds F22 tax-form box values from two sources and, for boxes 13 and 18, stores them through
 * the data layer. TraerRecuadro1714D3 walks the annex structure from TransversalBll and adds each
 * item's rescued amount into the DTO field matching its concept code. It then derives the chained
 * totals COD1410, COD1729, COD1440 and COD1450. Recuadro13 and Recuadro18 copy the same ten final
 * RAI figures into two different sets of box codes. The Cargar methods call those builders first
 * and then wrap each value in an F22Dto row for MaTraspasoF22Dal.CargaF22. No state is shared
 * between calls, so each public call fetches its data again.
 */
using System;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    public static partial class MaTraspasoF22Bll
    {
        #region procesos internos
        /// <summary>
        /// Trae datos para el traspaso de f22 del recuadro 17.1 y 4.3
        /// </summary>
        /// <returns>lista de Recuadro1714D3Dto</returns>
        private static List<Recuadro1714D3Dto> TraerRecuadro1714D3()
        {
            // The returned list only ever holds the one DTO built below, so callers get a list
            // with exactly one element.
            var recuadro = new List<Recuadro1714D3Dto>();
            // Every item in this structure is inspected once. Its Concepto decides which field, if
            // any, receives the amount.
            var estructuraAnexoSii = TransversalBll.ObtenerEstructuraAnexoSii();
            // A single accumulator is shared by all iterations. Several structure items with the
            // same concept code are summed into one field, not kept apart.
            var rdto = new Recuadro1714D3Dto();

            // Items whose Concepto matches no case are skipped without error. COD1729, COD1440 and
            // COD1450 have no case here because they are only computed after the loop.
            foreach (var item in estructuraAnexoSii)
            {
                // Reset per item. Each case overwrites it before use, so no amount carries over
                // from one item to the next.
                long recuadroValue = 0;
                switch (item.Concepto)
                {
                    /* se suman los valores*/
                    case 1400:
                        // A lifted `+=` on a nullable field that is still null leaves it null. The
                        // `.Value` reads after the loop then throw InvalidOperationException, so
                        // these fields must start non-null for the totals to work.
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1400 += recuadroValue;
                        break;
                    case 1817:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1817 += recuadroValue;
                        break;
                    case 1401:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1401 += recuadroValue;
                        break;
                    case 1402:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1402 += recuadroValue;
                        break;
                    case 1403:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1403 += recuadroValue;
                        break;
                    case 1587:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1587 += recuadroValue;
                        break;
                    case 1588:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1588 += recuadroValue;
                        break;
                    case 1404:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1404 += recuadroValue;
                        break;
                    case 1405:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1405 += recuadroValue;
                        break;
                    case 1410:
                        // This case and the 1430 case pass the concept code as RescataValor's
                        // second argument, while every other case passes 0. Anything summed into
                        // COD1410 here is replaced by the assignment after the loop.
                        recuadroValue = RescataValor(item.IdEstructura, item.Concepto);

                        rdto.COD1410 += recuadroValue;
                        break;
                    case 1406:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1406 += recuadroValue;
                        break;
                    case 1407:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1407 += recuadroValue;
                        break;
                    case 1408:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1408 += recuadroValue;
                        break;
                    case 1409:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1409 += recuadroValue;
                        break;
                    case 1818:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1818 += recuadroValue;
                        break;
                    case 1429:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1429 += recuadroValue;
                        break;
                    case 1411:
                        // Same accumulation as the other cases, written with a local and an
                        // explicit addition instead of `+=`.
                        var dato = RescataValor(item.IdEstructura, 0);
                        rdto.COD1411 = rdto.COD1411 + dato;
                        break;
                    case 1412:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1412 += recuadroValue;
                        break;
                    case 1413:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1413 += recuadroValue;
                        break;
                    case 1415:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1415 += recuadroValue;
                        break;
                    case 1416:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1416 += recuadroValue;
                        break;
                    case 1417:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1417 += recuadroValue;
                        break;
                    case 1418:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1418 += recuadroValue;
                        break;
                    case 1419:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1419 += recuadroValue;
                        break;
                    case 1420:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1420 += recuadroValue;
                        break;
                    case 1421:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1421 += recuadroValue;
                        break;
                    case 1422:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1422 += recuadroValue;
                        break;
                    case 1423:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1423 += recuadroValue;
                        break;
                    case 1424:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1424 += recuadroValue;
                        break;
                    case 1425:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1425 += recuadroValue;
                        break;
                    case 1426:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1426 += recuadroValue;
                        break;
                    case 1427:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1427 += recuadroValue;
                        break;
                    case 1428:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1428 += recuadroValue;
                        break;
                    case 1430:
                        // COD1430 is later used through Math.Abs. Its sign does not matter to the
                        // totals: it is always subtracted as a positive amount.
                        recuadroValue = RescataValor(item.IdEstructura, item.Concepto);

                        rdto.COD1430 += recuadroValue;
                        break;
                    case 1431:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1431 += recuadroValue;
                        break;
                    case 1432:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1432 += recuadroValue;
                        break;
                    case 1433:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1433 += recuadroValue;
                        break;
                    case 1434:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1434 += recuadroValue;
                        break;
                    case 1435:
                        recuadroValue = RescataValor(item.IdEstructura, 0);

                        rdto.COD1435 += recuadroValue;
                        break;
                }
            } //fin foreach

            // COD1410 is recomputed as the sum of the nine component codes 1400, 1817, 1401 to
            // 1403, 1587, 1588, 1404 and 1405. This discards whatever the loop accumulated for it.
            // Each `.Value` throws if that component is null.
            rdto.COD1410 = rdto.COD1400.Value + rdto.COD1817.Value + rdto.COD1401.Value + rdto.COD1402.Value + rdto.COD1403.Value + rdto.COD1587.Value + rdto.COD1588.Value + rdto.COD1404.Value + rdto.COD1405.Value;
            // The absolute value of 1430 is taken before subtracting. For example, with 1410 =
            // 1000, 1430 = -200 and 1431 = 50, the result is 1000 - 200 + 50 = 850. A null COD1431
            // makes the lifted sum null, and `.Value` then throws.
            rdto.COD1729 = (rdto.COD1410 - Math.Abs(rdto.COD1430.Value) + rdto.COD1431).Value;
            // Continues the chain from COD1729. With 1729 = 850, 1432 = 100 and 1433 = 30, the
            // result is 720. A null 1432 or 1433 makes the expression null and `.Value` throws.
            rdto.COD1440 = (rdto.COD1729 - rdto.COD1432 - rdto.COD1433).Value;
            // Only the final total is forced non-negative. With 1440 = 720, 1434 = 10 and 1435 =
            // -800, the sum is -70, which is stored as 70.
            rdto.COD1450 = Math.Abs((rdto.COD1440 + rdto.COD1434 + rdto.COD1435).Value);

            // Added only after all derived totals are set, so the caller never sees a partially
            // computed DTO.
            recuadro.Add(rdto);

            return recuadro;
        }

        #endregion procesos internos


        /// <summary>
        /// devuelve un objeto con los valores del recuadro13
        /// </summary>
        /// <param name="tipoRegimen">tipo de regimen</param>
        /// <returns>Recuadro13Dto</returns>
        public static Recuadro13Dto Recuadro13(string tipoRegimen)
        {
            // Recuadro13 and Recuadro18 both fetch the final RAI data anew on every call. Loading
            // both boxes therefore queries the same regime twice.
            var raiFinal =  DeterRaiFinalBll.ObtenerRaiFinal(tipoRegimen);
            var recuadro13 = new Recuadro13Dto();
            // Every source property is read with `.Value`, so a null figure in the RAI result
            // throws here instead of becoming zero. The ten figures map one-to-one onto the box 13
            // codes.
            recuadro13.Cod1698 = raiFinal.CapPropioTribPositivo.Value;
            recuadro13.Cod1717 = raiFinal.CapPropioTribNegativo.Value;
            recuadro13.Cod1692 = raiFinal.RegREXNegativo.Value;
            recuadro13.Cod1699 = raiFinal.RetRemDisRea.Value;
            recuadro13.Cod1718 = raiFinal.RegSubtotalPositivo.Value;
            recuadro13.Cod1693 = raiFinal.RegREXPositivo.Value;
            recuadro13.Cod844 = raiFinal.CapAportadoReajustado.Value;
            recuadro13.Cod982 = raiFinal.SaldoFUR.Value;
            recuadro13.Cod1198 = raiFinal.SobrePrecio.Value;
            recuadro13.Cod1199 = raiFinal.RentasAfectasRai.Value;

            return recuadro13;
        }
        
        ///<summary>
        /// carga los valores del F22, Recuadro 13 de la tabla Datos
        ///</summary>
        /// <param name="tipoRegimen">regimen 14D3 o 14A</param>
        public static void CargarF22Recuadro13(string tipoRegimen)
        {
            // The values are built before the rows, so a failure while computing RAI leaves
            // nothing sent to CargaF22.
            var recuadro13 = Recuadro13(tipoRegimen);

            // Each row carries the form code, its value, the box number 13 and a description. The
            // code in each row must match the Recuadro13Dto property read for it, or the value
            // lands under the wrong code.
            var f = new List<F22Dto>
            {
                new F22Dto(1698, recuadro13.Cod1698, 13, "Capital propio tributario positivo"),
                new F22Dto(1717, recuadro13.Cod1717, 13, "Capital propio tributario negativo"),
                new F22Dto(1692, recuadro13.Cod1692, 13, "Saldo negativo del Registro REX al término del ejercicio"),
                new F22Dto(1699, recuadro13.Cod1699, 13, "Remesas, retiros o dividendos distribuidos en el ejercicio, reajustados"),
                new F22Dto(1718, recuadro13.Cod1718, 13, "Subtotal"),
                new F22Dto(1693, recuadro13.Cod1693, 13, "Saldo positivo del Registro REX al término del ejercicio, antes de imputaciones"),
                new F22Dto(844, recuadro13.Cod844, 13, "Capital aportado debidamente reajustado (incluye aumentos y disminuciones efectivas)"),
                new F22Dto(982, recuadro13.Cod982, 13, "Saldo FUR  (cuando no haya sido considerado dentro del valor del capital aportado a la empresa)"),
                new F22Dto(1198, recuadro13.Cod1198, 13, "Sobreprecio obtenido en la colocación de acciones de propia emisión, debidamente reajustado"),
                new F22Dto(1199, recuadro13.Cod1199, 13, "Rentas afectas a IGC o IA (RAI) del ejercicio")               
            };

            // All ten rows go to the data layer in a single call, which does the actual storing.
            MaTraspasoF22Dal.CargaF22(f);
        }


        /// <summary>
        /// devuelve un objeto con los valores del recuadro18
        /// </summary>
        /// <param name="tipoRegimen">tipo de regimen</param>
        /// <returns>Recuadro18Dto</returns>
        public static Recuadro18Dto Recuadro18(string tipoRegimen)
        {
            // This reads the same RAI properties as Recuadro13. Only the receiving codes differ,
            // for example CapPropioTribPositivo becomes 1703 here instead of 1698.
            var raiFinal =  DeterRaiFinalBll.ObtenerRaiFinal(tipoRegimen);
            var recuadro18 = new Recuadro18Dto();


            // Each `.Value` throws on a null source figure, exactly as in Recuadro13.
            recuadro18.Cod1703 = raiFinal.CapPropioTribPositivo.Value;
            recuadro18.Cod1719 = raiFinal.CapPropioTribNegativo.Value;
            recuadro18.Cod1492 = raiFinal.RegREXNegativo.Value;
            recuadro18.Cod1704 = raiFinal.RetRemDisRea.Value;
            recuadro18.Cod1720 = raiFinal.RegSubtotalPositivo.Value;
            recuadro18.Cod1493 = raiFinal.RegREXPositivo.Value;
            recuadro18.Cod1494 = raiFinal.CapAportadoReajustado.Value;
            recuadro18.Cod1725 = raiFinal.SaldoFUR.Value;
            recuadro18.Cod1727 = raiFinal.SobrePrecio.Value;
            recuadro18.Cod1500 = raiFinal.RentasAfectasRai.Value;

            return recuadro18;
        }

        ///<summary>
        /// carga los valores del Recuado 18
        ///</summary>
        /// <param name="tipoRegimen">regimen 14D3 o 14A</param>
        public static void CargarF22Recuadro18(string tipoRegimen)
        {
            // Built through Recuadro18, so the same null rule applies before any row exists.
            var recuadro18 = Recuadro18(tipoRegimen);

            // Rows are tagged with box number 18. Codes and values must stay paired with their
            // Recuadro18Dto properties, since the data layer receives only these tuples.
            var f = new List<F22Dto>
            {   new F22Dto(1703, recuadro18.Cod1703, 18, "Capital propio tributario simplificado positivo"),
                new F22Dto(1719, recuadro18.Cod1719, 18, "Capital propio tributario simplificado negativo "),
                new F22Dto(1492, recuadro18.Cod1492, 18, "Saldo negativo del Registro REX al término del ejercicio"),
                new F22Dto(1704, recuadro18.Cod1704, 18, "Remesas, retiros o dividendos distribuidos del ejercicio, históricos"),
                new F22Dto(1720, recuadro18.Cod1720, 18, "Subtotal"),
                new F22Dto(1493, recuadro18.Cod1493, 18, "Saldo positivo del Registro REX al término del ejercicio, antes de imputaciones"),
                new F22Dto(1494, recuadro18.Cod1494, 18, "Capital aportado debidamente reajustado (incluye aumentos y disminuciones efectivas)"),
                new F22Dto(1725, recuadro18.Cod1725, 18, "Saldo FUR  (cuando no haya sido considerado dentro del valor del capital aportado a la empresa)"),
                new F22Dto(1727, recuadro18.Cod1727, 18, "Sobreprecio obtenido en la colocación de acciones de propia emisión, históricos"),
                new F22Dto(1500, recuadro18.Cod1500, 18, "Rentas afectas a impuestos global complementario o adicional (RAI) del ejercicio ")
            };

            // Hands the ten box-18 rows to the same loader used for box 13. Box 18 differs only in
            // the codes and box number passed.
            MaTraspasoF22Dal.CargaF22(f);
        }
    }
}
