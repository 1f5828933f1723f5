/*
 * Builds a 12-entry table of indexation factors from the ipc indicator series, one VarIpcDto per
 * ending month, each holding a factor for every starting month up to it. The factors use the 2022
 * monthly values of indicator 3 plus the November and December 2021 values: the previous month's
 * value is divided by a reference value, floored at 1.000 and rounded to three decimals. The
 * string overload converts its dates and hands them to the DateTime? overload. When both dates are
 * given, the result is cut down to the end month's entry, with its Valor chosen by the start
 * month; otherwise all 12 entries are returned in month order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class VariacionBll
    {
        /// <summary>
        /// Converts both strings with the ToDate extension and leaves all the work to the DateTime?
        /// overload.
        /// </summary>
        public static List<VarIpcDto> ObtenerVariacion(string fechaInicio, string fechaTermino)
        {
            var result = ObtenerVariacion(fechaInicio.ToDate(), fechaTermino.ToDate());
            return result;
        }

        /// <summary>
        /// For ending month m, the factor for starting month k (k from 2 to m) is
        /// value(m-1)/value(k-1) over the 2022 series, while ValorMesZero and ValorMesEne divide by
        /// the November and December 2021 values; the dates are read only after the table is built,
        /// and their years never change which indicator data is loaded.
        /// </summary>
        public static List<VarIpcDto> ObtenerVariacion(DateTime? fechaInicio, DateTime? fechaTermino, bool getAll = false)
        {
            List<VarIpcDto> result = new List<VarIpcDto>();
            // One entry per month number 1 to 12; the loop below and the lookup on fechaTermino's
            // month both match entries by ContextoMes.
            for (int i = 1; i <= 12; i++) result.Add(new VarIpcDto(i));
            // Each later lookup picks a month from this 2022 list with SingleOrDefault, so a month
            // stored twice throws and a missing month yields null.
            var ipc = IndicadorBll.ObtenerIndicador(3, 2022);
            // Both 2021 values must exist: ipc21dic is dereferenced for January and for every
            // ValorMesEne, and ipc21nov for every ValorMesZero.
            var ipc21nov = IndicadorBll.ObtenerIndicador(3, 2021, 11).SingleOrDefault();
            var ipc21dic = IndicadorBll.ObtenerIndicador(3, 2021, 12).SingleOrDefault();
            decimal? valorMesActual = null;
            decimal valorDivisor = 0;
            decimal valorBase = 0;
            // Month order matters because valorMesActual is filled once, at the first month whose
            // previous value is missing, and then reused by every later month with a gap.
            foreach (var varipc in result.OrderBy(p => p.ContextoMes))
            {
                // Reset for each entry; within an entry, valorDivisor carries over between the
                // per-month blocks below, so a missing divisor month reuses the previous block's
                // divisor, or 1.000 if none was found yet.
                valorDivisor = 1.000m;
                valorBase = 1.000m;
                IndicadorDto ipcAnterior;

                // January's base is December 2021, so its ValorMesEne is always 1.000 and its
                // ValorMesZero is December over November.
                if (varipc.ContextoMes == 1) valorBase = ipc21dic.Valor;

                //SE AGREGA YA QUE EL PRIMER FACTOR DE INDEXACION SE DEBE CALCULAR SOBRE EL IPC DEL MES PREVIO
                //AL ACTUAL, PERO SI EL MES ACTUAL ES ENERO ENTONCES SE DEBE CALCULAR SOBRE EL IPC DE DICIEMBRE
                if (varipc.ContextoMes != 1)
                {
                    // The base for month m is the 2022 value of month m-1, e.g. April (4) uses
                    // March.
                    ipcAnterior = ipc.Where(p => p.Mes == varipc.ContextoMes - 1).SingleOrDefault();
                    if (ipcAnterior != null)
                        valorBase = ipcAnterior.Valor;
                    else
                    {
                        // Used when month m-1 has no value: it is set only at the first such gap,
                        // from December 2021 when m is 2 or from month m-2 otherwise, which must
                        // then exist; e.g. if 2022 data stops at March, May takes March as its
                        // base and June through December reuse that same value.
                        if (valorMesActual == null) valorMesActual = varipc.ContextoMes == 2 ? ipc21dic.Valor : ipc.Where(p => p.Mes == varipc.ContextoMes - 2).SingleOrDefault().Valor;
                        valorBase = valorMesActual.Value;
                    }
                }

                // The base is divided by November 2021; e.g. with base 110 and November 100 this
                // gives 1.100, while any ratio below 1 is raised to 1.000 before rounding half
                // away from zero to three decimals.
                varipc.ValorMesZero = valorDivisor == 0 ? 0.0m : (valorBase / ipc21nov.Valor);
                varipc.ValorMesZero = (varipc.ValorMesZero < 1.000m) ? 1.000m : varipc.ValorMesZero;
                varipc.ValorMesZero = Decimal.Round(varipc.ValorMesZero.Value, 3, MidpointRounding.AwayFromZero);

                // Same steps against December 2021: with base 110 and December 101, 110/101 =
                // 1.0891 rounds to 1.089.
                varipc.ValorMesEne = valorDivisor == 0 ? 0.0m : (valorBase / ipc21dic.Valor);
                varipc.ValorMesEne = (varipc.ValorMesEne < 1.000m) ? 1.000m : varipc.ValorMesEne;
                varipc.ValorMesEne = Decimal.Round(varipc.ValorMesEne.Value, 3, MidpointRounding.AwayFromZero);

                // Each block fills the factor for starting month k only when ending month m is at
                // least k, dividing the base by the 2022 value of month k-1, so the k = m factor
                // is 1.000 whenever month m-1 exists; fields for later starting months stay as the
                // constructor left them.
                if (varipc.ContextoMes != 1)
                {
                    ipcAnterior = ipc.Where(p => p.Mes == 1).SingleOrDefault();
                    // If January 2022 is missing, valorDivisor stays at 1.000 and the factor is
                    // the raw base value, e.g. 110.000.
                    if (ipcAnterior != null) valorDivisor = ipcAnterior.Valor;
                    // A zero divisor gives 0 instead of a division, and the floor then lifts it to
                    // 1.000; for April with base 110 and January 102, 110/102 = 1.0784 rounds to
                    // 1.078.
                    varipc.ValorMesFeb = valorDivisor == 0 ? 0.0m : (valorBase / valorDivisor);
                    varipc.ValorMesFeb = (varipc.ValorMesFeb < 1.000m) ? 1.000m : varipc.ValorMesFeb;
                    varipc.ValorMesFeb = Decimal.Round(varipc.ValorMesFeb.Value, 3, MidpointRounding.AwayFromZero);
                }

                // For April with base 110 and February 105 this gives 110/105 = 1.0476, rounded to
                // 1.048.
                if (varipc.ContextoMes > 2)
                {
                    ipcAnterior = ipc.Where(p => p.Mes == 2).SingleOrDefault();
                    if (ipcAnterior != null) valorDivisor = ipcAnterior.Valor;
                    varipc.ValorMesMar = valorDivisor == 0 ? 0.0m : (valorBase / valorDivisor);
                    varipc.ValorMesMar = (varipc.ValorMesMar < 1.000m) ? 1.000m : varipc.ValorMesMar;
                    varipc.ValorMesMar = Decimal.Round(varipc.ValorMesMar.Value, 3, MidpointRounding.AwayFromZero);
                }

                if (varipc.ContextoMes > 3)
                {
                    ipcAnterior = ipc.Where(p => p.Mes == 3).SingleOrDefault();
                    if (ipcAnterior != null) valorDivisor = ipcAnterior.Valor;
                    varipc.ValorMesAbr = valorDivisor == 0 ? 0.0m : (valorBase / valorDivisor);
                    varipc.ValorMesAbr = (varipc.ValorMesAbr < 1.000m) ? 1.000m : varipc.ValorMesAbr;
                    varipc.ValorMesAbr = Decimal.Round(varipc.ValorMesAbr.Value, 3, MidpointRounding.AwayFromZero);
                }

                if (varipc.ContextoMes > 4)
                {
                    ipcAnterior = ipc.Where(p => p.Mes == 4).SingleOrDefault();
                    if (ipcAnterior != null) valorDivisor = ipcAnterior.Valor;
                    varipc.ValorMesMay = valorDivisor == 0 ? 0.0m : (valorBase / valorDivisor);
                    varipc.ValorMesMay = (varipc.ValorMesMay < 1.000m) ? 1.000m : varipc.ValorMesMay;
                    varipc.ValorMesMay = Decimal.Round(varipc.ValorMesMay.Value, 3, MidpointRounding.AwayFromZero);
                }

                if (varipc.ContextoMes > 5)
                {
                    ipcAnterior = ipc.Where(p => p.Mes == 5).SingleOrDefault();
                    if (ipcAnterior != null) valorDivisor = ipcAnterior.Valor;
                    varipc.ValorMesJun = valorDivisor == 0 ? 0.0m : (valorBase / valorDivisor);
                    varipc.ValorMesJun = (varipc.ValorMesJun < 1.000m) ? 1.000m : varipc.ValorMesJun;
                    varipc.ValorMesJun = Decimal.Round(varipc.ValorMesJun.Value, 3, MidpointRounding.AwayFromZero);
                }

                if (varipc.ContextoMes > 6)
                {
                    ipcAnterior = ipc.Where(p => p.Mes == 6).SingleOrDefault();
                    if (ipcAnterior != null) valorDivisor = ipcAnterior.Valor;
                    varipc.ValorMesJul = valorDivisor == 0 ? 0.0m : (valorBase / valorDivisor);
                    varipc.ValorMesJul = (varipc.ValorMesJul < 1.000m) ? 1.000m : varipc.ValorMesJul;
                    varipc.ValorMesJul = Decimal.Round(varipc.ValorMesJul.Value, 3, MidpointRounding.AwayFromZero);
                }

                if (varipc.ContextoMes > 7)
                {
                    ipcAnterior = ipc.Where(p => p.Mes == 7).SingleOrDefault();
                    if (ipcAnterior != null) valorDivisor = ipcAnterior.Valor;
                    varipc.ValorMesAgo = valorDivisor == 0 ? 0.0m : (valorBase / valorDivisor);
                    varipc.ValorMesAgo = (varipc.ValorMesAgo < 1.000m) ? 1.000m : varipc.ValorMesAgo;
                    varipc.ValorMesAgo = Decimal.Round(varipc.ValorMesAgo.Value, 3, MidpointRounding.AwayFromZero);
                }

                if (varipc.ContextoMes > 8)
                {
                    ipcAnterior = ipc.Where(p => p.Mes == 8).SingleOrDefault();
                    if (ipcAnterior != null) valorDivisor = ipcAnterior.Valor;
                    varipc.ValorMesSep = valorDivisor == 0 ? 0.0m : (valorBase / valorDivisor);
                    varipc.ValorMesSep = (varipc.ValorMesSep < 1.000m) ? 1.000m : varipc.ValorMesSep;
                    varipc.ValorMesSep = Decimal.Round(varipc.ValorMesSep.Value, 3, MidpointRounding.AwayFromZero);
                }

                if (varipc.ContextoMes > 9)
                {
                    ipcAnterior = ipc.Where(p => p.Mes == 9).SingleOrDefault();
                    if (ipcAnterior != null) valorDivisor = ipcAnterior.Valor;
                    varipc.ValorMesOct = valorDivisor == 0 ? 0.0m : (valorBase / valorDivisor);
                    varipc.ValorMesOct = (varipc.ValorMesOct < 1.000m) ? 1.000m : varipc.ValorMesOct;
                    varipc.ValorMesOct = Decimal.Round(varipc.ValorMesOct.Value, 3, MidpointRounding.AwayFromZero);
                }

                if (varipc.ContextoMes > 10)
                {
                    ipcAnterior = ipc.Where(p => p.Mes == 10).SingleOrDefault();
                    if (ipcAnterior != null) valorDivisor = ipcAnterior.Valor;
                    varipc.ValorMesNov = valorDivisor == 0 ? 0.0m : (valorBase / valorDivisor);
                    varipc.ValorMesNov = (varipc.ValorMesNov < 1.000m) ? 1.000m : varipc.ValorMesNov;
                    varipc.ValorMesNov = Decimal.Round(varipc.ValorMesNov.Value, 3, MidpointRounding.AwayFromZero);
                }

                // Only December's entry reaches this block; with November 2022 present its base
                // and divisor are the same value, so ValorMesDic is 1.000.
                if (varipc.ContextoMes > 11)
                {
                    ipcAnterior = ipc.Where(p => p.Mes == 11).SingleOrDefault();
                    if (ipcAnterior != null) valorDivisor = ipcAnterior.Valor;
                    varipc.ValorMesDic = valorDivisor == 0 ? 0.0m : (valorBase / valorDivisor);
                    varipc.ValorMesDic = (varipc.ValorMesDic < 1.000m) ? 1.000m : varipc.ValorMesDic;
                    varipc.ValorMesDic = Decimal.Round(varipc.ValorMesDic.Value, 3, MidpointRounding.AwayFromZero);
                }
            }

            // When either date is null, the full table is returned sorted by ContextoMes.
            if (fechaInicio != null && fechaTermino != null)
            {
                // The entry for the ending month; all of its factors use the value of the month
                // before it as numerator.
                VarIpcDto r = result.Where(p => p.ContextoMes == fechaTermino.Value.Month).SingleOrDefault();
                // Across years, only a December start is handled, taking ValorMesZero (base over
                // November 2021); any other start month leaves r.Valor as it was.
                if (fechaInicio.Value.Year != fechaTermino.Value.Year)
                {
                    if (fechaInicio.Value.Month == 12) r.Valor = r.ValorMesZero.Value;
                }
                else
                {
                    // Within one year, the start month picks the matching factor field, and a
                    // field never filled (start after end) yields 1.000; e.g. start 2 and end 4
                    // returns 1.078 from the example above, while start 4 and end 4 returns 1.000.
                    switch (fechaInicio.Value.Month)
                    {
                        case 1:
                            // A January start uses ValorMesEne, the factor over December 2021.
                            r.Valor = r.ValorMesEne.HasValue ? r.ValorMesEne.Value : 1.000m;
                            break;
                        case 2:
                            r.Valor = r.ValorMesFeb.HasValue ? r.ValorMesFeb.Value : 1.000m;
                            break;
                        case 3:
                            r.Valor = r.ValorMesMar.HasValue ? r.ValorMesMar.Value : 1.000m;
                            break;
                        case 4:
                            r.Valor = r.ValorMesAbr.HasValue ? r.ValorMesAbr.Value : 1.000m;
                            break;
                        case 5:
                            r.Valor = r.ValorMesMay.HasValue ? r.ValorMesMay.Value : 1.000m;
                            break;
                        case 6:
                            r.Valor = r.ValorMesJun.HasValue ? r.ValorMesJun.Value : 1.000m;
                            break;
                        case 7:
                            r.Valor = r.ValorMesJul.HasValue ? r.ValorMesJul.Value : 1.000m;
                            break;
                        case 8:
                            r.Valor = r.ValorMesAgo.HasValue ? r.ValorMesAgo.Value : 1.000m;
                            break;
                        case 9:
                            r.Valor = r.ValorMesSep.HasValue ? r.ValorMesSep.Value : 1.000m;
                            break;
                        case 10:
                            r.Valor = r.ValorMesOct.HasValue ? r.ValorMesOct.Value : 1.000m;
                            break;
                        case 11:
                            r.Valor = r.ValorMesNov.HasValue ? r.ValorMesNov.Value : 1.000m;
                            break;
                        case 12:
                            r.Valor = r.ValorMesDic.HasValue ? r.ValorMesDic.Value : 1.000m;
                            break;
                    }
                }
                // The caller receives a one-element list holding only the end-month entry.
                result.Clear();
                result = new List<VarIpcDto>();
                result.Add(r);
            }
            else return result.OrderBy(p => p.ContextoMes).ToList();
            // Reached only when both dates were given.
            return result;
        }
    }
}
