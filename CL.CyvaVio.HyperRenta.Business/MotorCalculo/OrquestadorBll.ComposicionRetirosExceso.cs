/*
 * Splits company-level accumulated withdrawal and dividend amounts among partners' excess
 * withdrawals, and saves one composition row per withdrawal. The split runs in two stages. First,
 * each distinct Rut gets its share: its sum of MontoExceso divided by the company-wide excess
 * total. That share is applied to every field of the main, DDAN and NoImp accumulated compositions
 * and to the RAP book's imputed total. Second, each withdrawal of that Rut gets its own
 * MontoExceso divided by the Rut's sum, and that ratio is applied to the Rut-level figures. Each
 * product is rounded to a whole unit on its own, so sums can drift. Ajuste then returns
 * differences that are added to a single row before RetirosDal stores the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util;

using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class OrquestadorBll : IDisposable
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It reads instance state of the partial class:
        /// retirosExcesoData, composionAcumRetDiv, composionAcumRetDivDdan,
        /// composionAcumRetDivNoImp and libroRapBll. All of these must be loaded before the call.
        /// Its only output is the list passed to RetirosDal. When there are no excess withdrawals,
        /// nothing is computed or saved.
        /// </summary>
        public void DeterminaComposicionRetirosExceso()
        {
            // Holds the Rut of every excess withdrawal. A Rut with several withdrawals appears
            // here several times, and Distinct in the loop collapses the repeats. The list stays
            // empty when the source list is null or empty, which skips all later work, including
            // the save.
            List<int> listaRuts = new List<int>();
            if (retirosExcesoData.ListRetirosExceso != null && retirosExcesoData.ListRetirosExceso.Any())
            {
                listaRuts.AddRange(retirosExcesoData.ListRetirosExceso.Select(x => x.Rut));
            }

            decimal? MaxComposicionRetDiv = 0;
            // The company-wide excess total, used as the denominator of each Rut's share.
            long totalretirosSocios = retirosExcesoData.TotalRetirosSociosExceso;
            if (retirosExcesoData != null && retirosExcesoData.TotalRetirosSociosExceso != 0)
            {
                MaxComposicionRetDiv = Convert.ToDecimal(retirosExcesoData.TotalRetirosSociosExceso) / Convert.ToDecimal(retirosExcesoData.TotalRetirosSociosExceso);
            }
            // Receives one row per withdrawal across all Ruts; this is the list that is adjusted
            // and saved.
            var listaMaxComRetDiv = new List<ComposicionRetDivDto>();
            // Running sum of one Rut's excess amounts. It is the numerator of the Rut share and
            // also the denominator when that share is split among the Rut's withdrawals.
            long? totalDistribucionXExcesos = 0;
            // This variable is reused. It first holds the Rut's share of the company total, then
            // the inner loop overwrites it with each withdrawal's share of the Rut total.
            decimal porcentajeDivRetDist = 0;
            if (listaRuts != null && listaRuts.Any())
            {
                foreach (int rut in listaRuts.Distinct())
                {
                    // Rut-level working object. It is never stored itself; it only feeds the
                    // per-withdrawal rows built below.
                    ComposicionRetDivDto composicionRetiroDividendo = new ComposicionRetDivDto();
                    if (retirosExcesoData.ListRetirosExceso != null)
                        totalDistribucionXExcesos = retirosExcesoData.ListRetirosExceso.Where(x => x.Rut == rut).Sum(x => x.MontoExceso);
                    // Reset before each Rut, so that a zero company total gives a share of 0
                    // instead of the share of the previous Rut.
                    porcentajeDivRetDist = 0;
                    if (totalretirosSocios != 0)
                        porcentajeDivRetDist = Convert.ToDecimal(totalDistribucionXExcesos.Value) / Convert.ToDecimal(totalretirosSocios);
                    composicionRetiroDividendo.Rut = rut;
                    // Each accumulated amount is multiplied by the share and rounded to a whole
                    // unit. Math.Round on decimal rounds halves to the even neighbour, so 2.5
                    // becomes 2; a Total of 2505 with share 0.4 gives 1002. Convert.ToInt64 throws
                    // OverflowException if a product leaves the long range. Because every field is
                    // rounded separately, the Rut's fields need not add up to its Total.
                    composicionRetiroDividendo.Total = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.Total) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.ConCredito01 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.ConCredito01) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.ConCredito31 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.ConCredito31) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.ConCreditoIDPCVoluntario = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.ConCreditoIDPCVoluntario) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.SinCredito = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.SinCredito) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.RentasExentas = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExentas) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.INR = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.INR) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.OtrasRentas = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.OtrasRentas) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.RentasRAP = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasRAP) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.RentasIsFut = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasIsFut) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.RentasExcesoDistrD = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExcesoDistrD) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.RentasG31121983 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasG31121983) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.RentasCapPopu = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasCapPopu) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.AcumNoRestSinDev01 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumNoRestSinDev01) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.AcumNoRestConDev01 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumNoRestConDev01) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.AcumRestSinDev01 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumRestSinDev01) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.AcumRestConDev01 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumRestConDev01) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum01SinDev = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum01SinDev) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum01ConDev = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum01ConDev) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum01CreditoIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum01CreditoIPE) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum31ConDev = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum31ConDev) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum31SinDev = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum31SinDev) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum31CreditoIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum31CreditoIPE) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.CreditoImpTasaEx21Lir = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * porcentajeDivRetDist, 0));

                    // The DDAN and NoImp split percentages start at 0 for every Rut and keep that
                    // value unless the branch below sets them.
                    decimal porcentajeDdan = 0;
                    decimal porcentajeNoImp = 0;
                    // The split is computed only when this Rut's rounded share of
                    // CreditoImpTasaEx21Lir is positive. Otherwise, or when the DDAN and NoImp
                    // totals sum to zero or less, both percentages stay 0. The two split credit
                    // fields below then come out 0.
                    if (composicionRetiroDividendo.CreditoImpTasaEx21Lir > 0)
                    {
                        var totalDdanAndNoImp = composionAcumRetDivDdan.Total + composionAcumRetDivNoImp.Total;
                        if (totalDdanAndNoImp > 0)
                        {
                            // Example: a DDAN Total of 300 and a NoImp Total of 100 give 0.75 and
                            // 0.25. When this branch runs, the two percentages add to 1 up to
                            // decimal precision.
                            porcentajeDdan = Convert.ToDecimal(composionAcumRetDivDdan.Total) / Convert.ToDecimal(totalDdanAndNoImp);
                            porcentajeNoImp = Convert.ToDecimal(composionAcumRetDivNoImp.Total) / Convert.ToDecimal(totalDdanAndNoImp);
                        }
                    }
                    //Datos para DDAN reparto
                    composicionRetiroDividendo.ConCredito01Ddan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito01) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.ConCredito31Ddan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito31) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.ConCreditoIDPCVoluntarioDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCreditoIDPCVoluntario) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.SinCreditoDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.SinCredito) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum01SinDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01SinDev) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum01ConDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01ConDev) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum01CreditoIPEDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01CreditoIPE) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum31ConDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31ConDev) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum31SinDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31SinDev) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum31CreditoIPEDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31CreditoIPE) * porcentajeDivRetDist, 0));
                    // Unlike the other DDAN fields, this credit is the main accumulated
                    // CreditoImpTasaEx21Lir times porcentajeDdan alone. The Rut share affects it
                    // only through the positivity check above.
                    composicionRetiroDividendo.CreditoImpTasaEx21LirDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * porcentajeDdan, 0));

                    //Datos para NO IMP- NO DDAN
                    composicionRetiroDividendo.ConCredito01NoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito01) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.ConCredito31NoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito31) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.ConCreditoIDPCVoluntarioNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCreditoIDPCVoluntario) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.SinCreditoNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.SinCredito) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum01SinDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01SinDev) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum01ConDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01ConDev) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum01CreditoIPENoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01CreditoIPE) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum31ConDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31ConDev) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum31SinDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31SinDev) * porcentajeDivRetDist, 0));
                    composicionRetiroDividendo.Acum31CreditoIPENoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31CreditoIPE) * porcentajeDivRetDist, 0));

                    // DATOS PARA LA ACT Libro RAP Distribución y Retiros 3508
                    composicionRetiroDividendo.ImputacionesRap = Convert.ToInt64(Math.Round(Convert.ToDecimal(libroRapBll.TotalMontoImputado) * porcentajeDivRetDist, 0));


                    // This mirrors the DDAN credit. With the example split of 0.75 and 0.25, an
                    // accumulated credit of 1000 becomes 750 DDAN and 250 NoImp. The result is the
                    // same for every Rut that passes the check, because none of these inputs
                    // depend on the Rut.
                    composicionRetiroDividendo.CreditoImpTasaEx21LirNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * porcentajeNoImp, 0));
                    //Ingresar por cada Tipo de retiro
                    foreach (var retiroEx in retirosExcesoData.ListRetirosExceso.Where(x => x.Rut == rut))
                    {
                        // A fresh output row for this withdrawal; only the fields assigned below
                        // are set from the Rut-level figures.
                        ComposicionRetDivDto composicionMax = new ComposicionRetDivDto();
                        // Reset so that a Rut sum of zero gives a ratio of 0, instead of reusing
                        // the Rut share still held from above.
                        porcentajeDivRetDist = 0;
                        // Copies the Rut sum into a nullable decimal for the zero test. The
                        // division below still reads the original value.
                        decimal? totaldistXExce = totalDistribucionXExcesos;
                        if (totaldistXExce != 0)
                            porcentajeDivRetDist = Convert.ToDecimal(retiroEx.MontoExceso) / Convert.ToDecimal(totalDistribucionXExcesos);
                        // The row is keyed by the withdrawal's ExcId.
                        composicionMax.ExcId = retiroEx.ExcId;
                        // Every field below scales the Rut-level value computed above, so each row
                        // inherits the Rut's earlier rounding and adds its own.
                        composicionMax.Total = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Total) * porcentajeDivRetDist, 0));
                        composicionMax.ConCredito01 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.ConCredito01) * porcentajeDivRetDist, 0));
                        composicionMax.ConCredito31 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.ConCredito31) * porcentajeDivRetDist, 0));
                        composicionMax.ConCreditoIDPCVoluntario = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.ConCreditoIDPCVoluntario) * porcentajeDivRetDist, 0));
                        composicionMax.SinCredito = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.SinCredito) * porcentajeDivRetDist, 0));
                        composicionMax.RentasExentas = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.RentasExentas) * porcentajeDivRetDist, 0));
                        composicionMax.INR = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.INR) * porcentajeDivRetDist, 0));
                        composicionMax.OtrasRentas = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.OtrasRentas) * porcentajeDivRetDist, 0));
                        composicionMax.RentasRAP = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.RentasRAP) * porcentajeDivRetDist, 0));
                        composicionMax.RentasIsFut = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.RentasIsFut) * porcentajeDivRetDist, 0));
                        composicionMax.AcumNoRestSinDev01 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.AcumNoRestSinDev01) * porcentajeDivRetDist, 0));
                        composicionMax.RentasExcesoDistrD = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.RentasExcesoDistrD) * porcentajeDivRetDist, 0));
                        composicionMax.RentasG31121983 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.RentasG31121983) * porcentajeDivRetDist, 0));
                        composicionMax.RentasCapPopu = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.RentasCapPopu) * porcentajeDivRetDist, 0));
                        composicionMax.AcumNoRestConDev01 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.AcumNoRestConDev01) * porcentajeDivRetDist, 0));
                        composicionMax.AcumRestSinDev01 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.AcumRestSinDev01) * porcentajeDivRetDist, 0));
                        composicionMax.AcumRestConDev01 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.AcumRestConDev01) * porcentajeDivRetDist, 0));
                        composicionMax.Acum01SinDev = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum01SinDev) * porcentajeDivRetDist, 0));
                        composicionMax.Acum01ConDev = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum01ConDev) * porcentajeDivRetDist, 0));
                        composicionMax.Acum01CreditoIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum01CreditoIPE) * porcentajeDivRetDist, 0));
                        composicionMax.Acum31ConDev = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum31ConDev) * porcentajeDivRetDist, 0));
                        composicionMax.Acum31SinDev = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum31SinDev) * porcentajeDivRetDist, 0));
                        composicionMax.Acum31CreditoIPE = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum31CreditoIPE) * porcentajeDivRetDist, 0));
                        composicionMax.CreditoImpTasaEx21Lir = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.CreditoImpTasaEx21Lir) * porcentajeDivRetDist, 0));
                        composicionMax.DevCapitalArt17 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.DevCapitalArt17) * porcentajeDivRetDist, 0));

                        // DATOS PARA LA ACT Libro RAP Distribución y Retiros 3508
                        composicionMax.ImputacionesRap = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.ImputacionesRap) * porcentajeDivRetDist, 0));

                        //Datos para DDAN reparto
                        composicionMax.ConCredito01Ddan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.ConCredito01Ddan) * porcentajeDivRetDist, 0));
                        composicionMax.ConCredito31Ddan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.ConCredito31Ddan) * porcentajeDivRetDist, 0));
                        composicionMax.ConCreditoIDPCVoluntarioDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.ConCreditoIDPCVoluntarioDdan) * porcentajeDivRetDist, 0));
                        composicionMax.SinCreditoDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.SinCreditoDdan) * porcentajeDivRetDist, 0));
                        composicionMax.Acum01SinDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum01SinDevDdan) * porcentajeDivRetDist, 0));
                        composicionMax.Acum01ConDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum01ConDevDdan) * porcentajeDivRetDist, 0));
                        composicionMax.Acum01CreditoIPEDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum01CreditoIPEDdan) * porcentajeDivRetDist, 0));
                        composicionMax.Acum31ConDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum31ConDevDdan) * porcentajeDivRetDist, 0));
                        composicionMax.Acum31SinDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum31SinDevDdan) * porcentajeDivRetDist, 0));
                        composicionMax.Acum31CreditoIPEDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum31CreditoIPEDdan) * porcentajeDivRetDist, 0));
                        // Splits the Rut-level DDAN credit from the assignment after the
                        // DDAN/NoImp split, so that credit's DDAN-only scaling carries into each
                        // row.
                        composicionMax.CreditoImpTasaEx21LirDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.CreditoImpTasaEx21LirDdan) * porcentajeDivRetDist, 0));

                        //Datos para NO IMP- NO DDAN
                        composicionMax.ConCredito01NoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.ConCredito01NoImp) * porcentajeDivRetDist, 0));
                        composicionMax.ConCredito31NoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.ConCredito31NoImp) * porcentajeDivRetDist, 0));
                        composicionMax.ConCreditoIDPCVoluntarioNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.ConCreditoIDPCVoluntarioNoImp) * porcentajeDivRetDist, 0));
                        composicionMax.SinCreditoNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.SinCreditoNoImp) * porcentajeDivRetDist, 0));
                        composicionMax.Acum01SinDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum01SinDevNoImp) * porcentajeDivRetDist, 0));
                        composicionMax.Acum01ConDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum01ConDevNoImp) * porcentajeDivRetDist, 0));
                        composicionMax.Acum01CreditoIPENoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum01CreditoIPENoImp) * porcentajeDivRetDist, 0));
                        composicionMax.Acum31ConDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum31ConDevNoImp) * porcentajeDivRetDist, 0));
                        composicionMax.Acum31SinDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum31SinDevNoImp) * porcentajeDivRetDist, 0));
                        composicionMax.Acum31CreditoIPENoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.Acum31CreditoIPENoImp) * porcentajeDivRetDist, 0));
                        // Same for the NoImp credit, built from porcentajeNoImp after the same
                        // split.
                        composicionMax.CreditoImpTasaEx21LirNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composicionRetiroDividendo.CreditoImpTasaEx21LirNoImp) * porcentajeDivRetDist, 0));

                        // Rows collect across all Ruts in one list, grouped by Rut in the order
                        // Distinct yielded them.
                        listaMaxComRetDiv.Add(composicionMax);
                    }
                    // Clears the running values so one Rut's figures cannot reach the next. The
                    // sum above is also recomputed whenever the list is present.
                    totalDistribucionXExcesos = 0;
                    porcentajeDivRetDist = 0;
                }

                // An auxiliary list passed alongside the result. Both are passed by ref, so Ajuste
                // may reassign either one. Whatever listaMaxComRetDiv refers to afterwards is what
                // gets adjusted and saved.
                var listaMaxComRetDivRutAux = new List<ComposicionRetDivDto>();
                var ajustesDto = Ajuste(ref listaMaxComRetDiv, ref listaMaxComRetDivRutAux);

                // A null result leaves the rows exactly as computed.
                if (ajustesDto != null)
                {
                    // All differences go to a single row. OrderBy is a stable sort, so among rows
                    // with equal IdPersona the earliest added wins. First throws if the list is
                    // empty.
                    var ajusteDto = listaMaxComRetDiv.OrderBy(x => x.IdPersona).First();
                    // Each difference is added as is, so a negative one lowers the row. Example: a
                    // difTotal of -1 turns a Total of 752 into 751.
                    ajusteDto.Total += ajustesDto.difTotal;
                    ajusteDto.ConCredito01 += ajustesDto.difConCredito01;
                    ajusteDto.ConCredito31 += ajustesDto.difConCredito31;
                    ajusteDto.ConCreditoIDPCVoluntario += ajustesDto.difConCreditoIDPCVoluntario;
                    ajusteDto.SinCredito += ajustesDto.difSinCredito;
                    ajusteDto.RentasExentas += ajustesDto.difRentasExentas;
                    ajusteDto.INR += ajustesDto.difINR;
                    ajusteDto.OtrasRentas += ajustesDto.difOtrasRentas;
                    ajusteDto.RentasRAP += ajustesDto.difRentasRAP;
                    ajusteDto.RentasIsFut += ajustesDto.difRentasIsFut;
                    ajusteDto.RentasExcesoDistrD += ajustesDto.difRentasExcesoDistrD;
                    ajusteDto.RentasG31121983 += ajustesDto.difRentasG31121983;
                    ajusteDto.RentasCapPopu += ajustesDto.difRentasCapPopu;
                    ajusteDto.Acum01SinDev += ajustesDto.difAcum01SinDev;
                    ajusteDto.Acum01ConDev += ajustesDto.difAcum01ConDev;
                    ajusteDto.Acum31ConDev += ajustesDto.difAcum31ConDev;
                    ajusteDto.Acum31SinDev += ajustesDto.difAcum31SinDev;
                    ajusteDto.Acum31CreditoIPE += ajustesDto.difAcum31CreditoIPE;

                    // DATOS PARA LA ACT Libro RAP Distribución y Retiros 3508
                    ajusteDto.ImputacionesRap += ajustesDto.difRap;

                    //Datos para DDAN reparto                
                    ajusteDto.ConCredito01Ddan += ajustesDto.difConCredito01Ddan;
                    ajusteDto.ConCredito31Ddan += ajustesDto.difConCredito31Ddan;
                    ajusteDto.ConCreditoIDPCVoluntarioDdan += ajustesDto.difConCreditoIDPCVoluntarioDdan;
                    ajusteDto.SinCreditoDdan += ajustesDto.difSinCreditoDdan;
                    ajusteDto.Acum01SinDevDdan += ajustesDto.difAcum01SinDevDdan;
                    ajusteDto.Acum01ConDevDdan += ajustesDto.difAcum01ConDevDdan;
                    ajusteDto.Acum31ConDevDdan += ajustesDto.difAcum31ConDevDdan;
                    ajusteDto.Acum31SinDevDdan += ajustesDto.difAcum31SinDevDdan;
                    ajusteDto.Acum31CreditoIPEDdan += ajustesDto.difAcum31CreditoIPEDdan;

                    //Datos para NO IMP- NO DDAN
                    ajusteDto.ConCredito01NoImp += ajustesDto.difConCredito01NoImp;
                    // The NoImp differences also go to that row.
                    ajusteDto.ConCredito31NoImp += ajustesDto.difConCredito31NoImp;
                    ajusteDto.ConCreditoIDPCVoluntarioNoImp += ajustesDto.difConCreditoIDPCVoluntarioNoImp;
                    ajusteDto.SinCreditoNoImp += ajustesDto.difSinCreditoNoImp;
                    ajusteDto.Acum01SinDevNoImp += ajustesDto.difAcum01SinDevNoImp;
                    ajusteDto.Acum01ConDevNoImp += ajustesDto.difAcum01ConDevNoImp;
                    ajusteDto.Acum31ConDevNoImp += ajustesDto.difAcum31ConDevNoImp;
                    ajusteDto.Acum31SinDevNoImp += ajustesDto.difAcum31SinDevNoImp;
                    ajusteDto.Acum31CreditoIPENoImp += ajustesDto.difAcum31CreditoIPENoImp;
                }
                // The save runs whether or not an adjustment was applied, but only inside the
                // branch for a non-empty Rut list.
                RetirosDal.GuardarComposionRetirosExceso(listaMaxComRetDiv);
            }
        }
    }
}
