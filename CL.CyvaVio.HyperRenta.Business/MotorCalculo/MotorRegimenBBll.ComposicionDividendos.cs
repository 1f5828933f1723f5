/*
 * Splits an entity-wide dividend composition among the people with dividends or asset executions
 * on a cut-off date, and then among each person's individual entries. Person ids are gathered from
 * three source lists. Each person's share of the date's withdrawals scales every field of the
 * instance's composionAcumRetDiv objects into a person-level composition. A second weight per
 * dividend or execution entry scales that into ComposicionRetDivDto rows, which Ajuste may correct
 * before they go to DividendosDal. The anio flag switches the weight sources, the field groups
 * filled and the save calls. The non-annual path writes SinCreditoNoImp back onto source entries.
 */
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class MotorRegimenBBll : MotorCalculoBaseBll, IDisposable
    {
        #region Determina Composcion Dividendos y Ejecucion de Bienes Regimen B

        /// <summary>
        /// Builds and saves composition rows for fechaCorte. When anio is true, weights come from
        /// DividendosProvisorios and each entry's SinCreditoNoImp, both inflated by variacionIpc,
        /// and the Anio field groups are filled. Otherwise historic amounts (MontoHist,
        /// MontoHistAcum, Monto) are used as they are, and the Ddan, Rai and NoImp groups are
        /// filled. variacionIpc is read only on the annual path, so its value does not affect a
        /// non-annual call. The method reads the instance's dividendoData, ejecucionBienesData,
        /// DividendosProvisorios and composionAcumRetDiv* objects, and it changes entries of the
        /// source lists.
        /// </summary>
        public void DeterminaComposicionDividendosRegimenB(DateTime fechaCorte, bool anio, decimal variacionIpc)
        {
            // Collects the PerId of every entry with activity on the cut-off date from three
            // sources. Duplicates are kept here and removed by Distinct at the person loop, so a
            // person listed in several sources is processed once. This list only decides which
            // people are visited and whether anything runs at all; amounts are read again later.
            var listPersonas = new List<int>();
            // Each source is checked for null and emptiness, so a missing list contributes no
            // people instead of stopping the gathering step. Only entries whose Fecha equals
            // fechaCorte exactly are counted, so the time part of the DateTime must match as well
            // as the day.
            if (dividendoData.ListDividendoImpNormalDto != null && dividendoData.ListDividendoImpNormalDto.Any())
            {
                var lstPersonas = dividendoData.ListDividendoImpNormalDto.Where(x => x.Fecha == fechaCorte).Select(x => x.PerId);
                listPersonas.AddRange(lstPersonas);
            }

            // Owners of accumulated IsFut entries on the date are added with the same date filter
            // as the imp-normal source above.
            if (dividendoData.ListDividendoAcumIsFutDto != null && dividendoData.ListDividendoAcumIsFutDto.Any())
            {
                var lstPersonas = dividendoData.ListDividendoAcumIsFutDto.Where(x => x.Fecha == fechaCorte).Select(x => x.PerId);
                listPersonas.AddRange(lstPersonas);
            }

            // Owners of asset executions on the date are added as well, so a person with
            // executions but no dividends on that date is still visited and gets rows in
            // listadoEjec.
            if (ejecucionBienesData.ListEjecucionBienesDto != null && ejecucionBienesData.ListEjecucionBienesDto.Any())
            {
                var lstPersonas = ejecucionBienesData.ListEjecucionBienesDto.Where(x => x.Fecha == fechaCorte).Select(x => x.PerId);
                listPersonas.AddRange(lstPersonas);
            }
            
            // With no person on the date, the method returns before any total, ratio or save is
            // computed, so nothing is written for that cut-off. Every later step can therefore
            // assume at least one person to visit.
            if (!listPersonas.Any()) return;
            // Date-wide totals that together form the denominator of each person's share. Each one
            // stays 0 on any path that does not assign it; for example, totalEjecBienes is never
            // assigned on the annual path.
            long totalDividendos = 0;
            long totalDividendosIsFut = 0;
            long totalEjecBienes = 0;
            // On the non-annual path, totals are the plain historic amounts of the date. These
            // sums read the lists without the null checks used in the gathering step, so on this
            // path ListDividendoImpNormalDto, ListDividendoIsFutDto and ListEjecucionBienesDto
            // must all be set.
            if (!anio)
            {
                // MontoHist is summed over the imp-normal dividends of the date; for example,
                // entries of 400 and 200 give totalDividendos = 600.
                totalDividendos = dividendoData.ListDividendoImpNormalDto.Where(x => x.Fecha == fechaCorte).Sum(x => x.MontoHist);
                // The IsFut total for the denominator is read from ListDividendoIsFutDto, the same
                // list whose entries are prorated one by one in the IsFut loop further down.
                totalDividendosIsFut = dividendoData.ListDividendoIsFutDto.Where(x => x.Fecha == fechaCorte).Sum(x => x.MontoHist);
                // Execution amounts use Monto, not MontoHist. With 300 from IsFut and 100 here,
                // totalRetiros below becomes 600 + 300 + 100 = 1000.
                totalEjecBienes = ejecucionBienesData.ListEjecucionBienesDto.Where(x => x.Fecha == fechaCorte).Sum(x => x.Monto);
            }
            else
            {
                // On the annual path, totals come only from provisional dividends, split by the
                // ImputarIsFut flag. Executions add nothing, so totalEjecBienes stays 0. If
                // DividendosProvisorios has no items, both totals stay 0, totalRetiros is 0, and
                // every person's share ends up 0.
                if (DividendosProvisorios.Any())
                {
                    // Sums SinCreditoNoImp, counting null as 0, for the non-IsFut provisional
                    // dividends of the date, then inflates the sum by variacionIpc. The (long)
                    // cast truncates toward zero rather than rounding: 999 × 1.0355 = 1034.4645
                    // gives 1034, and 1000 × 1.0359 = 1035.9 gives 1035. The cast throws
                    // OverflowException if the product is outside the long range.
                    totalDividendos = (long)Convert.ToDecimal(DividendosProvisorios.Where(x => x.Fecha == fechaCorte && !x.ImputarIsFut).Sum(x => x.SinCreditoNoImp.GetValueOrDefault()) * variacionIpc);
                    // The same computation restricted to provisional dividends flagged
                    // ImputarIsFut. The two filters are complementary, so each provisional
                    // dividend on the date lands in exactly one of the two totals.
                    totalDividendosIsFut = (long)Convert.ToDecimal(DividendosProvisorios.Where(x => x.Fecha == fechaCorte && x.ImputarIsFut).Sum(x => x.SinCreditoNoImp.GetValueOrDefault()) * variacionIpc);
                }
            }

            // Denominator for every person's share: all withdrawals of the date, for example 600 +
            // 300 + 100 = 1000. When it is 0, the guard further down leaves the share at 0 rather
            // than dividing by zero.
            var totalRetiros = totalDividendos + totalDividendosIsFut + totalEjecBienes;

            // Rows for dividend entries, IsFut and imp-normal alike, accumulate here across all
            // people. This is the list Ajuste may correct, and its first row by IdPersona absorbs
            // the returned differences.
            var listado = new List<ComposicionRetDivDto>();
            // Rows for asset executions are kept apart so they can be saved with their own DAL
            // call. The += correction after the loop changes only one row of listado, never a row
            // of this list.
            var listadoEjec = new List<ComposicionRetDivDto>();

            // Per-person accumulators, declared outside the loop and set back to 0 at the end of
            // each person. divAcumImp and divAcumIsfut are the person's imp-normal and IsFut
            // bases, which later also serve as denominators for the person's own entries of each
            // kind.
            long? divAcumImp = 0;
            long? divAcumIsfut = 0;
            long? divAcumImpIsfuto = 0;
            // ejecAcum is assigned only on the non-annual path. On the annual path it keeps 0, so
            // there the person's accrued base is made of dividends only.
            long? ejecAcum = 0;
            // A shared ratio variable. It first holds the person's share of totalRetiros, and is
            // then reused inside the IsFut loop as each entry's share of divAcumIsfut. That reuse
            // is harmless only because retLetraD is fully computed before the loop starts.
            decimal porcPerDiv = 0;
            decimal porcPerDivImpNormal = 0;
            // Each execution's share of the person's accrued base. It is assigned afresh for every
            // execution, so it needs no reset at the end of the person loop.
            decimal porcpPorEjec = 0;

            // Distinct keeps first-seen order: imp-normal owners, then accumulated IsFut owners,
            // then execution owners. That order decides the row order in listado and listadoEjec.
            // The correction target after the loop is picked by lowest IdPersona, not by this
            // order.
            foreach (var perId in listPersonas.Distinct())
            {
                // retLetraD is the person-level composition: the global composition scaled by the
                // person's share. It is never added to a list or saved itself; the entry loops
                // below scale it a second time for each dividend or execution.
                var retLetraD = new ComposicionRetDivDto();

                // Non-annual bases come from accumulated historic amounts for this person and
                // date. Each source is read only when it is present and non-empty; otherwise the 0
                // left by the reset at the end of the previous person stays in place.
                if (!anio)
                {
                    // divAcumImp sums MontoHistAcum over the person's accumulated imp-normal
                    // entries on the date, for example 400. It weights the person's share and is
                    // the denominator for their imp-normal rows.
                    if (dividendoData.ListDividendoAcumImpNormalDto != null &&
                        dividendoData.ListDividendoAcumImpNormalDto.Any())
                        divAcumImp =
                            dividendoData.ListDividendoAcumImpNormalDto.Where(x => x.PerId == perId && x.Fecha == fechaCorte)
                                .Sum(x => x.MontoHistAcum);
                    // divAcumIsfut is built the same way from accumulated IsFut entries, for
                    // example 200. It also becomes the denominator for each IsFut entry's
                    // MontoHist further down.
                    if (dividendoData.ListDividendoAcumIsFutDto != null &&
                        dividendoData.ListDividendoAcumIsFutDto.Any())
                        divAcumIsfut = dividendoData.ListDividendoAcumIsFutDto.Where(x => x.PerId == perId && x.Fecha == fechaCorte)
                            .Sum(x => x.MontoHistAcum);
                    // ejecAcum sums the person's execution Monto on the date, for example 100. It
                    // joins the two dividend bases in the accrued total that sets the person's
                    // share.
                    if (ejecucionBienesData.ListEjecucionBienesDto != null && ejecucionBienesData.ListEjecucionBienesDto.Any())
                        ejecAcum = ejecucionBienesData.ListEjecucionBienesDto.Where(x => x.PerId == perId && x.Fecha == fechaCorte).Sum(x => x.Monto);

                }
                else
                {
                    // Annual bases are the person's provisional dividends on the date, split by
                    // ImputarIsFut. Null SinCreditoNoImp values count as 0, and Convert.ToInt64
                    // turns each sum into a long before inflation.
                    divAcumImp = Convert.ToInt64(
                        DividendosProvisorios.Where(x => x.Fecha == fechaCorte && !x.ImputarIsFut && x.PerId == perId).Sum(x => x.SinCreditoNoImp.GetValueOrDefault()));
                    divAcumIsfut = Convert.ToInt64(
                        DividendosProvisorios.Where(x => x.Fecha == fechaCorte && x.ImputarIsFut && x.PerId == perId).Sum(x => x.SinCreditoNoImp.GetValueOrDefault()));
                    
                    // Inflation is applied after the per-person sum and rounded with Math.Round's
                    // default half-to-even rule. For example, 999 × 1.0355 = 1034.4645 → 1034, and
                    // 1034.5 → 1034 while 1035.5 → 1036. The date totals above truncate instead,
                    // so per-person bases and date totals are not guaranteed to match to the unit.
                    divAcumImp = (long)Math.Round(Convert.ToDecimal(divAcumImp.GetValueOrDefault()) * variacionIpc, 0);
                    divAcumIsfut = (long)Math.Round(Convert.ToDecimal(divAcumIsfut.GetValueOrDefault()) * variacionIpc, 0);
                }
                // Combined dividend base of the person, IsFut plus imp-normal. With the non-annual
                // examples this is 200 + 400 = 600. Adding ejecAcum 100 gives an accrued total of
                // 700, used for the person's share and as the execution denominator.
                divAcumImpIsfuto = divAcumIsfut + divAcumImp;
                //totals 
                var totalDividendoDevengado = divAcumImpIsfuto + ejecAcum;

                // Reset before each person so that a zero totalRetiros cannot leave the previous
                // person's ratio, or a leftover entry weight, in place.
                porcPerDiv = 0;
                // Share of the date's withdrawals: 700 / 1000 = 0.7. Decimal division keeps the
                // fraction. The guard keeps the share at 0 instead of throwing
                // DivideByZeroException when totalRetiros is 0.
                if (totalRetiros != 0)
                    porcPerDiv = ((decimal)totalDividendoDevengado.Value/ (decimal)totalRetiros);

                // Only IdPersona is set on retLetraD besides the amounts. It carries no DvaId
                // because it stands for the person as a whole, not for a single entry.
                retLetraD.IdPersona = perId;
                #region DIVIDENDOS
                // Every field in this region is the global value × porcPerDiv, rounded half to
                // even to whole units and cast to long. For example, Total 50,000 × 0.7 = 35,000,
                // and ConCredito01 1,234 × 0.7 = 863.8 → 864. Each field is rounded on its own, so
                // the parts need not add up exactly to Total.
                retLetraD.Total = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.Total) * porcPerDiv, 0);
                retLetraD.ConCredito01 =
                    (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.ConCredito01) * porcPerDiv, 0);
                retLetraD.ConCredito31 =
                    (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.ConCredito31) * porcPerDiv, 0);
                retLetraD.ConCreditoIDPCVoluntario =
                    (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.ConCreditoIDPCVoluntario) * porcPerDiv, 0);
                retLetraD.SinCredito =
                    (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.SinCredito) * porcPerDiv, 0);
                retLetraD.RentasExentas =
                    (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExentas) * porcPerDiv, 0);
                retLetraD.INR =
                    (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.INR) * porcPerDiv, 0);
                retLetraD.OtrasRentas =
                    (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.OtrasRentas) * porcPerDiv, 0);
                retLetraD.RentasRAP =
                    (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasRAP) * porcPerDiv, 0);
                retLetraD.RentasIsFut =
                    (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasIsFut) * porcPerDiv, 0);
                retLetraD.RentasExcesoDistrD =
                    (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExcesoDistrD) * porcPerDiv, 0);
                retLetraD.RentasG31121983 =
                    (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasG31121983) * porcPerDiv, 0);
                retLetraD.RentasCapPopu =
                    (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasCapPopu) * porcPerDiv, 0);
                retLetraD.AcumNoRestSinDev01 =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumNoRestSinDev01) * porcPerDiv, 0);
                retLetraD.AcumNoRestConDev01 =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumNoRestConDev01) * porcPerDiv, 0);
                // Source and target names differ in word order here, reading AcumNoRestSinDev2020
                // and writing AcumNoRes2020SinDev, and the same happens on the next assignment.
                // Keep this pairing when adding or renaming fields.
                retLetraD.AcumNoRes2020SinDev =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumNoRestSinDev2020) * porcPerDiv, 0);
                retLetraD.AcumNoRes2020ConDev =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumNoRestConDev2020) * porcPerDiv, 0);
                retLetraD.AcumRestSinDev01 =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumRestSinDev01) * porcPerDiv, 0);
                retLetraD.AcumRestConDev01 =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumRestConDev01) * porcPerDiv, 0);
                retLetraD.Acum01SinDev =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum01SinDev) * porcPerDiv, 0);
                retLetraD.Acum01ConDev =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum01ConDev) * porcPerDiv, 0);
                // The two credit IPE fields are scaled by the person share like all the others.
                // Only CreditoImpTasaEx21Lir below gets an extra split into attribute groups.
                retLetraD.Acum01CreditoIPE =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum01CreditoIPE) * porcPerDiv,0);
                retLetraD.Acum31ConDev =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum31ConDev) * porcPerDiv, 0);
                retLetraD.Acum31SinDev =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum31SinDev) * porcPerDiv, 0);
                retLetraD.Acum31CreditoIPE =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum31CreditoIPE) * porcPerDiv, 0);
                // This person-level credit also gates the split below. Only when it ends up above
                // 0 are the Ddan, DdanAnio, Rai, RaiAnio and NoImp proportions computed. With a
                // zero share or a zero global credit, all five proportions stay 0.
                retLetraD.CreditoImpTasaEx21Lir =
                    (long)
                        Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * porcPerDiv, 0);
                #endregion
                // Proportions for dividing the credit among the five attribute compositions. They
                // default to 0, so the split-credit fields come out as 0 whenever the gate below
                // is not passed.
                decimal proporcionImputarDdan = 0;
                decimal proporcionImputarDdanDdanAnio = 0;
                decimal proporcionImputarRai = 0;
                decimal proporcionImputarRaiRaiAnio = 0;
                decimal proporcionImputarNoImp = 0;

                if (retLetraD.CreditoImpTasaEx21Lir > 0)
                {
                    // The denominator is the sum of all five compositions' Total, whatever the
                    // value of anio, although each path then uses only three of the proportions.
                    var totalTipoAtributoDdan = composionAcumRetDivDdan.Total + composionAcumRetDivDdanAnio.Total + composionAcumRetDivRai.Total + composionAcumRetDivRaiAnio.Total + composionAcumRetDivNoImp.Total;
                    if (totalTipoAtributoDdan > 0)
                    {
                        // Each proportion is one composition's Total over that sum: Totals of 200,
                        // 0, 300, 0 and 500 give 0.2, 0, 0.3, 0 and 0.5. The check above rules out
                        // a zero or negative denominator.
                        proporcionImputarDdan = Convert.ToDecimal(composionAcumRetDivDdan.Total) / Convert.ToDecimal(totalTipoAtributoDdan);
                        proporcionImputarDdanDdanAnio = Convert.ToDecimal(composionAcumRetDivDdanAnio.Total) / Convert.ToDecimal(totalTipoAtributoDdan);
                        proporcionImputarRai = Convert.ToDecimal(composionAcumRetDivRai.Total) / Convert.ToDecimal(totalTipoAtributoDdan);
                        proporcionImputarRaiRaiAnio = Convert.ToDecimal(composionAcumRetDivRaiAnio.Total) / Convert.ToDecimal(totalTipoAtributoDdan);
                        proporcionImputarNoImp = Convert.ToDecimal(composionAcumRetDivNoImp.Total) / Convert.ToDecimal(totalTipoAtributoDdan);
                    }
                }

                // The non-annual path fills the Ddan, Rai and NoImp field groups from their own
                // compositions, each scaled by the same person share. The 2020 non-restricted
                // fields are not set for these groups on this path.
                if (!anio)
                {
                    // Ddan group: each field is composionAcumRetDivDdan's value × porcPerDiv,
                    // rounded like the base fields; for example, 1,000 × 0.7 = 700.
                    retLetraD.ConCredito01Ddan =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito01) * porcPerDiv, 0);
                    retLetraD.ConCredito31Ddan =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito31) * porcPerDiv, 0);
                    retLetraD.ConCreditoIDPCVoluntarioDdan =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCreditoIDPCVoluntario) * porcPerDiv, 0);
                    retLetraD.SinCreditoDdan =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.SinCredito) * porcPerDiv, 0);
                    retLetraD.Acum01NoRestConDevDdan =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.AcumNoRestConDev01) * porcPerDiv, 0);
                    retLetraD.Acum01NoRestSinDevDdan =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.AcumNoRestSinDev01) * porcPerDiv, 0);
                    retLetraD.Acum01RestConDevDdan =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.AcumRestConDev01) * porcPerDiv, 0);
                    retLetraD.Acum01RestSinDevDdan =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.AcumRestSinDev01) * porcPerDiv, 0);
                    retLetraD.Acum01SinDevDdan =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01SinDev) * porcPerDiv, 0);
                    retLetraD.Acum01ConDevDdan =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01ConDev) * porcPerDiv, 0);
                    retLetraD.Acum01CreditoIPEDdan =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01CreditoIPE) * porcPerDiv, 0);
                    retLetraD.Acum31ConDevDdan =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31ConDev) * porcPerDiv, 0);
                    retLetraD.Acum31SinDevDdan =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31SinDev) * porcPerDiv, 0);
                    retLetraD.Acum31CreditoIPEDdan =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31CreditoIPE) * porcPerDiv, 0);
                    // The credit split differs from the other fields: it takes the global
                    // composionAcumRetDiv credit times proportionImputarDdan, with no porcPerDiv.
                    // With a global credit of 10,000 and a proportion of 0.2, every person whose
                    // scaled credit is positive gets 2,000 here.
                    retLetraD.CreditoImpTasaEx21LirDdan =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * proporcionImputarDdan, 0);
                    // The Rai group follows the same pattern as Ddan, reading
                    // composionAcumRetDivRai and applying the person share.
                    retLetraD.ConCredito01Rai =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.ConCredito01) * porcPerDiv, 0);
                    retLetraD.ConCredito31Rai =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.ConCredito31) * porcPerDiv, 0);
                    retLetraD.ConCreditoIDPCVoluntarioRai =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRai.ConCreditoIDPCVoluntario) * porcPerDiv, 0);
                    retLetraD.SinCreditoRai =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.SinCredito) * porcPerDiv, 0);
                    retLetraD.Acum01NoRestConDevRai =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRai.AcumNoRestConDev01) * porcPerDiv, 0);
                    retLetraD.Acum01NoRestSinDevRai =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRai.AcumNoRestSinDev01) * porcPerDiv, 0);
                    retLetraD.Acum01RestConDevRai =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRai.AcumRestConDev01) * porcPerDiv, 0);
                    retLetraD.Acum01RestSinDevRai =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRai.AcumRestSinDev01) * porcPerDiv, 0);
                    retLetraD.Acum01SinDevRai =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.Acum01SinDev) * porcPerDiv, 0);
                    retLetraD.Acum01ConDevRai =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.Acum01ConDev) * porcPerDiv, 0);
                    retLetraD.Acum01CreditoIPERai =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRai.Acum01CreditoIPE) * porcPerDiv, 0);
                    retLetraD.Acum31ConDevRai =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.Acum31ConDev) * porcPerDiv, 0);
                    retLetraD.Acum31SinDevRai =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.Acum31SinDev) * porcPerDiv, 0);
                    retLetraD.Acum31CreditoIPERai =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.Acum31CreditoIPE) * porcPerDiv, 0);
                    // Rai credit split: the global credit × proportionImputarRai, for example
                    // 10,000 × 0.3 = 3,000, again without the person share.
                    retLetraD.CreditoImpTasaEx21LirRai =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * proporcionImputarRai, 0);

                    //letra N
                    retLetraD.ConCredito01NoImp =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito01) * porcPerDiv, 0);
                    // NoImp group: the same person-share scaling, reading
                    // composionAcumRetDivNoImp. The annual branch repeats this block and adds the
                    // 2020 fields.
                    retLetraD.ConCredito31NoImp =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito31) * porcPerDiv, 0);
                    retLetraD.ConCreditoIDPCVoluntarioNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCreditoIDPCVoluntario) * porcPerDiv, 0);
                    retLetraD.SinCreditoNoImp =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.SinCredito) * porcPerDiv, 0);
                    retLetraD.Acum01NoRestConDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestConDev01) * porcPerDiv, 0);
                    retLetraD.Acum01NoRestSinDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestSinDev01) * porcPerDiv, 0);
                    retLetraD.Acum01RestConDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumRestConDev01) * porcPerDiv, 0);
                    retLetraD.Acum01RestSinDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumRestSinDev01) * porcPerDiv, 0);
                    retLetraD.Acum01SinDevNoImp =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01SinDev) * porcPerDiv, 0);
                    retLetraD.Acum01ConDevNoImp =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01ConDev) * porcPerDiv, 0);
                    retLetraD.Acum01CreditoIPENoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01CreditoIPE) * porcPerDiv, 0);
                    retLetraD.Acum31ConDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31ConDev) * porcPerDiv, 0);
                    retLetraD.Acum31SinDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31SinDev) * porcPerDiv, 0);
                    retLetraD.Acum31CreditoIPENoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31CreditoIPE) * porcPerDiv, 0);
                    // NoImp credit split: the global credit × proportionImputarNoImp, for example
                    // 10,000 × 0.5 = 5,000. The three non-annual splits add up to the global
                    // credit only when the DdanAnio and RaiAnio Totals are 0.
                    retLetraD.CreditoImpTasaEx21LirNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * proporcionImputarNoImp, 0);
                }
                else
                {
                    // The annual path fills the DdanAnio, RaiAnio and NoImp groups instead,
                    // including the 2020 non-restricted fields. All are scaled by the porcPerDiv
                    // computed from the inflated provisional bases.
                    retLetraD.ConCredito01DdanAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.ConCredito01) * porcPerDiv, 0);
                    retLetraD.ConCredito31DdanAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.ConCredito31) * porcPerDiv, 0);
                    retLetraD.ConCreditoIDPCVoluntarioDdanAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.ConCreditoIDPCVoluntario) * porcPerDiv, 0);
                    retLetraD.SinCreditoDdanAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.SinCredito) * porcPerDiv, 0);
                    retLetraD.Acum01NoRestConDevDdanAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumNoRestConDev01) * porcPerDiv, 0);
                    retLetraD.Acum01NoRestSinDevDdanAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumNoRestSinDev01) * porcPerDiv, 0);
                    // The 2020 fields read AcumNoRestSinDev2020 and AcumNoRestConDev2020 from the
                    // DdanAnio composition, with the same word-order difference between source and
                    // target names as in the base fields.
                    retLetraD.AcumNoRes2020SinDevDdanAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumNoRestSinDev2020) * porcPerDiv, 0);
                    retLetraD.AcumNoRes2020ConDevDdanAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumNoRestConDev2020) * porcPerDiv, 0);
                    retLetraD.Acum01RestConDevDdanAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumRestConDev01) * porcPerDiv, 0);
                    retLetraD.Acum01RestSinDevDdanAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumRestSinDev01) * porcPerDiv, 0);
                    retLetraD.Acum01SinDevDdanAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum01SinDev) * porcPerDiv, 0);
                    retLetraD.Acum01ConDevDdanAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum01ConDev) * porcPerDiv, 0);
                    retLetraD.Acum01CreditoIPEDdanAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum01CreditoIPE) * porcPerDiv, 0);
                    retLetraD.Acum31ConDevDdanAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum31ConDev) * porcPerDiv, 0);
                    retLetraD.Acum31SinDevDdanAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum31SinDev) * porcPerDiv, 0);
                    retLetraD.Acum31CreditoIPEDdanAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum31CreditoIPE) * porcPerDiv, 0);
                    // Annual credit split for DdanAnio: the global credit ×
                    // proportionImputarDdanDdanAnio. Like the non-annual splits, it does not use
                    // porcPerDiv.
                    retLetraD.CreditoImpTasaEx21LirDdanAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * proporcionImputarDdanDdanAnio, 0);
                    retLetraD.ConCredito01RaiAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.ConCredito01) * porcPerDiv, 0);
                    retLetraD.ConCredito31RaiAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.ConCredito31) * porcPerDiv, 0);
                    retLetraD.ConCreditoIDPCVoluntarioRaiAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.ConCreditoIDPCVoluntario) * porcPerDiv, 0);
                    // RaiAnio's SinCredito is stored in the property named SinCreditoNoRaiAnio.
                    // The entry loops below copy it under that same name.
                    retLetraD.SinCreditoNoRaiAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.SinCredito) * porcPerDiv, 0);
                    retLetraD.Acum01NoRestConDevRaiAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumNoRestConDev01) * porcPerDiv, 0);
                    retLetraD.Acum01NoRestSinDevRaiAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumNoRestSinDev01) * porcPerDiv, 0);
                    retLetraD.AcumNoRes2020SinDevRaiAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumNoRestSinDev2020) * porcPerDiv, 0);
                    retLetraD.AcumNoRes2020ConDevRaiAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumNoRestConDev2020) * porcPerDiv, 0);
                    retLetraD.Acum01RestConDevRaiAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumRestConDev01) * porcPerDiv, 0);
                    retLetraD.Acum01RestSinDevRaiAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumRestSinDev01) * porcPerDiv, 0);
                    retLetraD.Acum01SinDevRaiAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum01SinDev) * porcPerDiv, 0);
                    retLetraD.Acum01ConDevRaiAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum01ConDev) * porcPerDiv, 0);
                    retLetraD.Acum01CreditoIPERaiAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum01CreditoIPE) * porcPerDiv, 0);
                    retLetraD.Acum31ConDevRaiAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum31ConDev) * porcPerDiv, 0);
                    retLetraD.Acum31SinDevRaiAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum31SinDev) * porcPerDiv, 0);
                    retLetraD.Acum31CreditoIPERaiAnio =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum31CreditoIPE) * porcPerDiv, 0);
                    // RaiAnio credit split: the global credit × proportionImputarRaiRaiAnio, for
                    // example 10,000 × 0 = 0 when the RaiAnio composition Total is 0.
                    retLetraD.CreditoImpTasaEx21LirRaiAnio =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * proporcionImputarRaiRaiAnio, 0);

                    //letra N
                    retLetraD.ConCredito01NoImp =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito01) * porcPerDiv, 0);
                    // The annual NoImp block sets the same fields as the non-annual one. It also
                    // sets the two 2020 fields, which the annual entry copies below then read.
                    retLetraD.ConCredito31NoImp =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito31) * porcPerDiv, 0);
                    retLetraD.ConCreditoIDPCVoluntarioNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCreditoIDPCVoluntario) * porcPerDiv, 0);
                    retLetraD.SinCreditoNoImp =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.SinCredito) * porcPerDiv, 0);
                    retLetraD.Acum01NoRestConDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestConDev01) * porcPerDiv, 0);
                    retLetraD.Acum01NoRestSinDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestSinDev01) * porcPerDiv, 0);
                    // The 2020 NoImp fields are filled only on this path. On a non-annual run they
                    // keep their defaults on both retLetraD and the rows built from it.
                    retLetraD.AcumNoRes2020SinDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestSinDev2020) * porcPerDiv, 0);
                    retLetraD.AcumNoRes2020ConDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestConDev2020) * porcPerDiv, 0);
                    retLetraD.Acum01RestConDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumRestConDev01) * porcPerDiv, 0);
                    retLetraD.Acum01RestSinDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumRestSinDev01) * porcPerDiv, 0);
                    retLetraD.Acum01SinDevNoImp =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01SinDev) * porcPerDiv, 0);
                    retLetraD.Acum01ConDevNoImp =
                        (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01ConDev) * porcPerDiv, 0);
                    retLetraD.Acum01CreditoIPENoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01CreditoIPE) * porcPerDiv, 0);
                    retLetraD.Acum31ConDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31ConDev) * porcPerDiv, 0);
                    retLetraD.Acum31SinDevNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31SinDev) * porcPerDiv, 0);
                    retLetraD.Acum31CreditoIPENoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31CreditoIPE) * porcPerDiv, 0);
                    // NoImp credit on the annual path is computed exactly as on the non-annual
                    // path: the global credit × proportionImputarNoImp.
                    retLetraD.CreditoImpTasaEx21LirNoImp =
                        (long)
                            Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * proporcionImputarNoImp, 0);


                }
                // Splits the person's composition across their IsFut dividend entries on the date,
                // one row per entry. The loop reads ListDividendoIsFutDto without a null check, so
                // that list must be set whenever a person is visited.
                foreach (var dividendo in dividendoData.ListDividendoIsFutDto.Where(x => x.PerId == perId && x.Fecha == fechaCorte))
                {
                    // On the annual path, entries whose SinCreditoNoImp is null or 0 are skipped
                    // and get no row. On the non-annual path every entry gets a row, even one
                    // whose weight is 0.
                    if (anio && (dividendo.SinCreditoNoImp == null || dividendo.SinCreditoNoImp == 0))
                    {
                        continue;
                    }

                    // A fresh row for each entry. Nothing carries over from the previous entry
                    // except porcPerDiv, which is reset on the next line.
                    var newDividendo = new ComposicionRetDivDto();
                    // Reset for each entry. This also overwrites the person share, which is no
                    // longer needed because retLetraD is already filled.
                    porcPerDiv = 0;
                    // Annual weight: the entry's SinCreditoNoImp, inflated and rounded, divided by
                    // the person's inflated IsFut base. For example, 500 × 1.03 = 515, and 515 /
                    // 1030 = 0.5. Both sides are whole numbers before the division.
                    if (divAcumIsfut != 0 && anio)
                    {
                        porcPerDiv = Math.Round((decimal)dividendo.SinCreditoNoImp.GetValueOrDefault() * variacionIpc, 0) / Convert.ToDecimal(divAcumIsfut);
                    }
                    else
                    {
                        // Non-annual weight: historic MontoHist divided by the accumulated IsFut
                        // base, for example 150 / 200 = 0.75. With a zero base the weight stays 0
                        // on either path, and the row is still added, holding zeros.
                        if (divAcumIsfut.HasValue && divAcumIsfut != 0)
                            porcPerDiv = (decimal) dividendo.MontoHist/Convert.ToDecimal(divAcumIsfut);
                    }

                    // DvaId links the row back to its dividend entry. IdPersona repeats the person
                    // so rows can be grouped or ordered by it.
                    newDividendo.DvaId = dividendo.DvaId;
                    newDividendo.IdPersona = perId;
                    // Second-level scaling: each field is the person-level value × the entry
                    // weight, rounded again. For example, a person Total of 35,000 × 0.75 =
                    // 26,250. Because rounding happens twice, a person's rows need not add up
                    // exactly to the person's values.
                    newDividendo.Total = (long)Math.Round(Convert.ToDecimal(retLetraD.Total) * porcPerDiv, 0);
                    newDividendo.ConCredito01 = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01) * porcPerDiv, 0);
                    newDividendo.ConCredito31 = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31) * porcPerDiv, 0);
                    newDividendo.ConCreditoIDPCVoluntario = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntario) * porcPerDiv, 0);
                    newDividendo.SinCredito = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCredito) * porcPerDiv, 0);
                    newDividendo.RentasExentas = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasExentas) * porcPerDiv, 0);
                    newDividendo.INR = (long)Math.Round(Convert.ToDecimal(retLetraD.INR) * porcPerDiv, 0);
                    newDividendo.OtrasRentas = (long)Math.Round(Convert.ToDecimal(retLetraD.OtrasRentas) * porcPerDiv, 0);
                    newDividendo.RentasRAP = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasRAP) * porcPerDiv, 0);
                    newDividendo.RentasIsFut = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasIsFut) * porcPerDiv, 0);
                    newDividendo.RentasExcesoDistrD = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasExcesoDistrD) * porcPerDiv, 0);
                    newDividendo.RentasG31121983 = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasG31121983) * porcPerDiv, 0);
                    newDividendo.RentasCapPopu = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasCapPopu) * porcPerDiv, 0);
                    newDividendo.AcumNoRestSinDev01 = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRestSinDev01) * porcPerDiv, 0);
                    newDividendo.AcumNoRestConDev01 = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRestConDev01) * porcPerDiv, 0);
                    newDividendo.AcumNoRes2020SinDev = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020SinDev) * porcPerDiv, 0);
                    newDividendo.AcumNoRes2020ConDev = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020ConDev) * porcPerDiv, 0);
                    newDividendo.AcumRestSinDev01 = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumRestSinDev01) * porcPerDiv, 0);
                    newDividendo.AcumRestConDev01 = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumRestConDev01) * porcPerDiv, 0);
                    newDividendo.Acum01SinDev = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDev) * porcPerDiv, 0);
                    newDividendo.Acum01ConDev = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDev) * porcPerDiv, 0);
                    newDividendo.Acum01CreditoIPE = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPE) * porcPerDiv, 0);
                    newDividendo.Acum31ConDev = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDev) * porcPerDiv, 0);
                    newDividendo.Acum31SinDev = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDev) * porcPerDiv, 0);
                    newDividendo.Acum31CreditoIPE = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPE) * porcPerDiv, 0);
                    // Base fields are copied in both modes. The mode-specific groups follow, and
                    // only the groups matching anio are set; the others keep
                    // ComposicionRetDivDto's defaults.
                    newDividendo.CreditoImpTasaEx21Lir = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21Lir) * porcPerDiv, 0);

                    // Non-annual groups: Ddan, Rai and NoImp, including their credit splits, each
                    // scaled by the same entry weight.
                    if (!anio)
                    {
                        newDividendo.ConCredito01Ddan = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01Ddan) * porcPerDiv, 0);
                        newDividendo.ConCredito31Ddan = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31Ddan) * porcPerDiv, 0);
                        newDividendo.ConCreditoIDPCVoluntarioDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioDdan) * porcPerDiv, 0);
                        newDividendo.SinCreditoDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoDdan) * porcPerDiv, 0);
                        newDividendo.Acum01NoRestConDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevDdan) * porcPerDiv, 0);
                        newDividendo.Acum01NoRestSinDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevDdan) * porcPerDiv, 0);
                        newDividendo.Acum01RestConDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevDdan) * porcPerDiv, 0);
                        newDividendo.Acum01RestSinDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevDdan) * porcPerDiv, 0);
                        newDividendo.Acum01SinDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevDdan) * porcPerDiv, 0);
                        newDividendo.Acum01ConDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevDdan) * porcPerDiv, 0);
                        newDividendo.Acum01CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPEDdan) * porcPerDiv, 0);
                        newDividendo.Acum31ConDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevDdan) * porcPerDiv, 0);
                        newDividendo.Acum31SinDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevDdan) * porcPerDiv, 0);
                        newDividendo.Acum31CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPEDdan) * porcPerDiv, 0);
                        newDividendo.CreditoImpTasaEx21LirDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirDdan) * porcPerDiv, 0);
                        newDividendo.ConCredito01Rai = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01Rai) * porcPerDiv, 0);
                        newDividendo.ConCredito31Rai = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31Rai) * porcPerDiv, 0);
                        newDividendo.ConCreditoIDPCVoluntarioRai = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioRai) * porcPerDiv, 0);
                        newDividendo.SinCreditoRai = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoRai) * porcPerDiv, 0);
                        newDividendo.Acum01NoRestConDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevRai) * porcPerDiv, 0);
                        newDividendo.Acum01NoRestSinDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevRai) * porcPerDiv, 0);
                        newDividendo.Acum01RestConDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevRai) * porcPerDiv, 0);
                        newDividendo.Acum01RestSinDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevRai) * porcPerDiv, 0);
                        newDividendo.Acum01SinDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevRai) * porcPerDiv, 0);
                        newDividendo.Acum01ConDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevRai) * porcPerDiv, 0);
                        newDividendo.Acum01CreditoIPERai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPERai) * porcPerDiv, 0);
                        newDividendo.Acum31ConDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevRai) * porcPerDiv, 0);
                        newDividendo.Acum31SinDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevRai) * porcPerDiv, 0);
                        newDividendo.Acum31CreditoIPERai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPERai) * porcPerDiv, 0);
                        newDividendo.CreditoImpTasaEx21LirRai = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirRai) * porcPerDiv, 0);
                        newDividendo.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01NoImp) * porcPerDiv, 0);
                        newDividendo.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31NoImp) * porcPerDiv, 0);
                        newDividendo.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioNoImp) * porcPerDiv, 0);
                        newDividendo.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoNoImp) * porcPerDiv, 0);
                        // Writes the row's SinCreditoNoImp back onto the source IsFut dividend, so
                        // it must follow the line that computes it. The annual path reads
                        // SinCreditoNoImp from these same entries to decide whether to skip them
                        // and how to weight them.
                        dividendo.SinCreditoNoImp = newDividendo.SinCreditoNoImp;
                        newDividendo.Acum01NoRestConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01NoRestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01RestConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01RestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPENoImp) * porcPerDiv, 0);
                        newDividendo.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPENoImp) * porcPerDiv, 0);
                        newDividendo.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirNoImp) * porcPerDiv, 0);
                    }
                    else
                    {
                        // Annual groups: DdanAnio, RaiAnio and NoImp with the 2020 fields. On this
                        // path nothing is written back to the source entry.
                        newDividendo.ConCredito01DdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01DdanAnio) * porcPerDiv, 0);
                        newDividendo.ConCredito31DdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31DdanAnio) * porcPerDiv, 0);
                        newDividendo.ConCreditoIDPCVoluntarioDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioDdanAnio) * porcPerDiv, 0);
                        newDividendo.SinCreditoDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoDdanAnio) * porcPerDiv, 0);
                        newDividendo.Acum01NoRestConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevDdanAnio) * porcPerDiv, 0);
                        newDividendo.Acum01NoRestSinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevDdanAnio) * porcPerDiv, 0);
                        newDividendo.AcumNoRes2020SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020SinDevDdanAnio) * porcPerDiv, 0);
                        newDividendo.AcumNoRes2020ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020ConDevDdanAnio) * porcPerDiv, 0);
                        newDividendo.Acum01RestConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevDdanAnio) * porcPerDiv, 0);
                        newDividendo.Acum01RestSinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevDdanAnio) * porcPerDiv, 0);
                        newDividendo.Acum01SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevDdanAnio) * porcPerDiv, 0);
                        newDividendo.Acum01ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevDdanAnio) * porcPerDiv, 0);
                        newDividendo.Acum01CreditoIPEDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPEDdanAnio) * porcPerDiv, 0);
                        newDividendo.Acum31ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevDdanAnio) * porcPerDiv, 0);
                        newDividendo.Acum31SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevDdanAnio) * porcPerDiv, 0);
                        newDividendo.Acum31CreditoIPEDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPEDdanAnio) * porcPerDiv, 0);
                        newDividendo.CreditoImpTasaEx21LirDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirDdanAnio) * porcPerDiv, 0);
                        newDividendo.ConCredito01RaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01RaiAnio) * porcPerDiv, 0);
                        newDividendo.ConCredito31RaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31RaiAnio) * porcPerDiv, 0);
                        newDividendo.ConCreditoIDPCVoluntarioRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioRaiAnio) * porcPerDiv, 0);
                        newDividendo.SinCreditoNoRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoNoRaiAnio) * porcPerDiv, 0);
                        newDividendo.Acum01NoRestConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevRaiAnio) * porcPerDiv, 0);
                        newDividendo.Acum01NoRestSinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevRaiAnio) * porcPerDiv, 0);
                        newDividendo.AcumNoRes2020SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020SinDevRaiAnio) * porcPerDiv, 0);
                        newDividendo.AcumNoRes2020ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020ConDevRaiAnio) * porcPerDiv, 0);
                        newDividendo.Acum01RestConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevRaiAnio) * porcPerDiv, 0);
                        newDividendo.Acum01RestSinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevRaiAnio) * porcPerDiv, 0);
                        newDividendo.Acum01SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevRaiAnio) * porcPerDiv, 0);
                        newDividendo.Acum01ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevRaiAnio) * porcPerDiv, 0);
                        newDividendo.Acum01CreditoIPERaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPERaiAnio) * porcPerDiv, 0);
                        newDividendo.Acum31ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevRaiAnio) * porcPerDiv, 0);
                        newDividendo.Acum31SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevRaiAnio) * porcPerDiv, 0);
                        newDividendo.Acum31CreditoIPERaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPERaiAnio) * porcPerDiv, 0);
                        newDividendo.CreditoImpTasaEx21LirRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirRaiAnio) * porcPerDiv, 0);
                        //n
                        newDividendo.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01NoImp) * porcPerDiv, 0);
                        newDividendo.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31NoImp) * porcPerDiv, 0);
                        newDividendo.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioNoImp) * porcPerDiv, 0);
                        newDividendo.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01NoRestConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01NoRestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevNoImp) * porcPerDiv, 0);
                        newDividendo.AcumNoRes2020SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020SinDevNoImp) * porcPerDiv, 0);
                        newDividendo.AcumNoRes2020ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020ConDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01RestConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01RestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPENoImp) * porcPerDiv, 0);
                        newDividendo.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevNoImp) * porcPerDiv, 0);
                        newDividendo.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPENoImp) * porcPerDiv, 0);
                        newDividendo.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirNoImp) * porcPerDiv, 0);


                    }

                    // IsFut rows join listado together with the imp-normal rows added below, so
                    // both dividend kinds are saved and corrected as one list.
                    listado.Add(newDividendo);
                }

                // The same split for the person's imp-normal dividends, weighted against
                // divAcumImp instead of divAcumIsfut. This loop also has no null check, so
                // ListDividendoImpNormalDto must be set when a person is visited.
                foreach (var dividendo in dividendoData.ListDividendoImpNormalDto.Where(x => x.PerId == perId && x.Fecha == fechaCorte))
                {
                    // The same annual skip rule as for IsFut entries: a null or zero
                    // SinCreditoNoImp means no row.
                    if (anio && (dividendo.SinCreditoNoImp == null || dividendo.SinCreditoNoImp == 0)) continue;

                    var newDividendo = new ComposicionRetDivDto();
                    // Reset for each entry, so a zero base leaves 0 rather than the previous
                    // entry's weight.
                    porcPerDivImpNormal = 0;
                    // A zero base leaves the weight at 0 in both modes. Annual weight:
                    // round(SinCreditoNoImp × variacionIpc) / divAcumImp; for example, 300 × 1.02
                    // = 306, and 306 / 612 = 0.5. Non-annual weight: MontoHist / divAcumImp, for
                    // example 100 / 400 = 0.25.
                    if (divAcumImp != 0)
                    {
                        if (anio)
                        {
                            porcPerDivImpNormal = Math.Round((decimal)dividendo.SinCreditoNoImp.GetValueOrDefault() * variacionIpc, 0) / Convert.ToDecimal(divAcumImp);
                        }
                        else
                        {
                            if (divAcumImp.HasValue && divAcumImp != 0)
                                porcPerDivImpNormal = (decimal)dividendo.MontoHist / Convert.ToDecimal(divAcumImp);

                        }
                    }

                    // The source entry's DvaId and the person id identify the row, exactly as in
                    // the IsFut loop.
                    newDividendo.DvaId = dividendo.DvaId;
                    newDividendo.IdPersona = perId;
                    // Base fields are scaled by the imp-normal weight; for example, a person Total
                    // of 35,000 × 0.25 = 8,750.
                    newDividendo.Total = (long)Math.Round(Convert.ToDecimal(retLetraD.Total) * porcPerDivImpNormal, 0);
                    newDividendo.ConCredito01 = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01) * porcPerDivImpNormal, 0);
                    newDividendo.ConCredito31 = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31) * porcPerDivImpNormal, 0);
                    newDividendo.ConCreditoIDPCVoluntario = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntario) * porcPerDivImpNormal, 0);
                    newDividendo.SinCredito = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCredito) * porcPerDivImpNormal, 0);
                    newDividendo.RentasExentas = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasExentas) * porcPerDivImpNormal, 0);
                    newDividendo.INR = (long)Math.Round(Convert.ToDecimal(retLetraD.INR) * porcPerDivImpNormal, 0);
                    newDividendo.OtrasRentas = (long)Math.Round(Convert.ToDecimal(retLetraD.OtrasRentas) * porcPerDivImpNormal, 0);
                    newDividendo.RentasRAP = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasRAP) * porcPerDivImpNormal, 0);
                    newDividendo.RentasIsFut = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasIsFut) * porcPerDivImpNormal, 0);
                    newDividendo.RentasExcesoDistrD = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasExcesoDistrD) * porcPerDivImpNormal, 0);
                    newDividendo.RentasG31121983 = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasG31121983) * porcPerDivImpNormal, 0);
                    newDividendo.RentasCapPopu = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasCapPopu) * porcPerDivImpNormal, 0);
                    newDividendo.AcumNoRestSinDev01 = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRestSinDev01) * porcPerDivImpNormal, 0);
                    newDividendo.AcumNoRestConDev01 = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRestConDev01) * porcPerDivImpNormal, 0);
                    newDividendo.AcumNoRes2020SinDev = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020SinDev) * porcPerDivImpNormal, 0);
                    newDividendo.AcumNoRes2020ConDev = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020ConDev) * porcPerDivImpNormal, 0);
                    newDividendo.AcumRestSinDev01 = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumRestSinDev01) * porcPerDivImpNormal, 0);
                    newDividendo.AcumRestConDev01 = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumRestConDev01) * porcPerDivImpNormal, 0);
                    newDividendo.Acum01SinDev = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDev) * porcPerDivImpNormal, 0);
                    newDividendo.Acum01ConDev = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDev) * porcPerDivImpNormal, 0);
                    newDividendo.Acum01CreditoIPE = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPE) * porcPerDivImpNormal, 0);
                    newDividendo.Acum31ConDev = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDev) * porcPerDivImpNormal, 0);
                    newDividendo.Acum31SinDev = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDev) * porcPerDivImpNormal, 0);
                    newDividendo.Acum31CreditoIPE = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPE) * porcPerDivImpNormal, 0);
                    newDividendo.CreditoImpTasaEx21Lir = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21Lir) * porcPerDivImpNormal, 0);

                    // The non-annual groups for imp-normal rows mirror the IsFut loop; only the
                    // weight differs.
                    if (!anio)
                    {
                        newDividendo.ConCredito01Ddan = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01Ddan) * porcPerDivImpNormal, 0);
                        newDividendo.ConCredito31Ddan = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31Ddan) * porcPerDivImpNormal, 0);
                        newDividendo.ConCreditoIDPCVoluntarioDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioDdan) * porcPerDivImpNormal, 0);
                        newDividendo.SinCreditoDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoDdan) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01NoRestConDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevDdan) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01NoRestSinDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevDdan) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01RestConDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevDdan) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01RestSinDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevDdan) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01SinDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevDdan) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01ConDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevDdan) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPEDdan) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31ConDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevDdan) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31SinDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevDdan) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPEDdan) * porcPerDivImpNormal, 0);
                        newDividendo.CreditoImpTasaEx21LirDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirDdan) * porcPerDivImpNormal, 0);
                        newDividendo.ConCredito01Rai = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01Rai) * porcPerDivImpNormal, 0);
                        newDividendo.ConCredito31Rai = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31Rai) * porcPerDivImpNormal, 0);
                        newDividendo.ConCreditoIDPCVoluntarioRai = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioRai) * porcPerDivImpNormal, 0);
                        newDividendo.SinCreditoRai = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoRai) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01NoRestConDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevRai) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01NoRestSinDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevRai) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01RestConDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevRai) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01RestSinDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevRai) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01SinDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevRai) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01ConDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevRai) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01CreditoIPERai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPERai) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31ConDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevRai) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31SinDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevRai) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31CreditoIPERai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPERai) * porcPerDivImpNormal, 0);
                        newDividendo.CreditoImpTasaEx21LirRai = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirRai) * porcPerDivImpNormal, 0);
                        newDividendo.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01NoImp) * porcPerDivImpNormal, 0);
                        newDividendo.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31NoImp) * porcPerDivImpNormal, 0);
                        newDividendo.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01NoRestConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01NoRestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01RestConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01RestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevNoImp) * porcPerDivImpNormal, 0);
                        // Writes the row's SinCreditoNoImp back to the imp-normal source entry. It
                        // sits among the other assignments but must stay after the line that
                        // computes newDividendo.SinCreditoNoImp, or the entry would receive the
                        // value from before this row.
                        dividendo.SinCreditoNoImp = newDividendo.SinCreditoNoImp;
                        newDividendo.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPENoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPENoImp) * porcPerDivImpNormal, 0);
                        newDividendo.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirNoImp) * porcPerDivImpNormal, 0);
                    }
                    else
                    {
                        // Annual groups for imp-normal rows. The assignments come in a different
                        // order than in the IsFut loop, but each field is independent, so the
                        // order has no effect on the result.
                        newDividendo.ConCredito01DdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01DdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.ConCredito31DdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31DdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.ConCreditoIDPCVoluntarioDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01NoRestConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01NoRestSinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.AcumNoRes2020SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020SinDevDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.AcumNoRes2020ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020ConDevDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01RestConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01RestSinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.SinCreditoDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01CreditoIPEDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPEDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31CreditoIPEDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPEDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.CreditoImpTasaEx21LirDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirDdanAnio) * porcPerDivImpNormal, 0);
                        newDividendo.ConCredito01RaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01RaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.ConCredito31RaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31RaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.ConCreditoIDPCVoluntarioRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.SinCreditoNoRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoNoRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01NoRestConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01NoRestSinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.AcumNoRes2020SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020SinDevRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.AcumNoRes2020ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020ConDevRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01RestConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01RestSinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01CreditoIPERaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPERaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31CreditoIPERaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPERaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.CreditoImpTasaEx21LirRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirRaiAnio) * porcPerDivImpNormal, 0);
                        newDividendo.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01NoImp) * porcPerDivImpNormal, 0);
                        newDividendo.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31NoImp) * porcPerDivImpNormal, 0);
                        newDividendo.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01NoRestConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01NoRestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.AcumNoRes2020SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020SinDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.AcumNoRes2020ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020ConDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01RestConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01RestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPENoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevNoImp) * porcPerDivImpNormal, 0);
                        newDividendo.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPENoImp) * porcPerDivImpNormal, 0);
                        newDividendo.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirNoImp) * porcPerDivImpNormal, 0);
                    }

                    // Imp-normal rows follow the person's IsFut rows in listado. So the first row
                    // of the lowest IdPersona is an IsFut row whenever that person has one that
                    // was not skipped.
                    listado.Add(newDividendo);
                }

                // Splits the person's composition across their asset executions on the date and
                // puts the rows in listadoEjec. The execution list is read here without a null
                // check.
                foreach (var ejec in ejecucionBienesData.ListEjecucionBienesDto.Where(x => x.PerId == perId && x.Fecha == fechaCorte))
                {
                    // The same annual skip rule as for dividends: executions with a null or zero
                    // SinCreditoNoImp get no row.
                    if (anio && (ejec.SinCreditoNoImp == null || ejec.SinCreditoNoImp == 0)) continue;
                    var newEjec = new ComposicionRetDivDto();
                    // Reset for each execution so a zero base yields 0 rather than the weight of
                    // the previous execution.
                    porcpPorEjec = 0;
                    // The annual ratio divides by the owner's full accrued base (dividends plus
                    // executions), and the guard checks that same base.
                    if (totalDividendoDevengado.GetValueOrDefault() != 0 && anio)
                        porcpPorEjec = Math.Round((decimal)ejec.SinCreditoNoImp.GetValueOrDefault() * variacionIpc, 0) / Convert.ToDecimal(totalDividendoDevengado);
                    else
                    {
                        // Non-annual weight: the execution's Monto over the person's full accrued
                        // base, dividends plus executions, not over ejecAcum alone; for example,
                        // 100 / 700 ≈ 0.142857. A null or zero base leaves the weight at 0.
                        if (totalDividendoDevengado.HasValue && totalDividendoDevengado != 0)
                        {
                            porcpPorEjec = (decimal)ejec.Monto / Convert.ToDecimal(totalDividendoDevengado);
                        }
                    }

                    // The execution's Id is stored in DvaId, the same property that dividend rows
                    // use for their source entry id.
                    newEjec.DvaId = ejec.Id;
                    newEjec.IdPersona = perId;
                    // Scaled like the dividend rows: a person Total of 35,000 × 0.142857… = 5,000
                    // after rounding.
                    newEjec.Total = (long)Math.Round(Convert.ToDecimal(retLetraD.Total) * porcpPorEjec, 0);
                    newEjec.ConCredito01 = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01) * porcpPorEjec, 0);
                    newEjec.ConCredito31 = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31) * porcpPorEjec, 0);
                    newEjec.ConCreditoIDPCVoluntario = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntario) * porcpPorEjec, 0);
                    newEjec.SinCredito = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCredito) * porcpPorEjec, 0);
                    newEjec.RentasExentas = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasExentas) * porcpPorEjec, 0);
                    newEjec.INR = (long)Math.Round(Convert.ToDecimal(retLetraD.INR) * porcpPorEjec, 0);
                    newEjec.OtrasRentas = (long)Math.Round(Convert.ToDecimal(retLetraD.OtrasRentas) * porcpPorEjec, 0);
                    newEjec.RentasRAP = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasRAP) * porcpPorEjec, 0);
                    newEjec.RentasIsFut = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasIsFut) * porcpPorEjec, 0);
                    newEjec.RentasExcesoDistrD = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasExcesoDistrD) * porcpPorEjec, 0);
                    newEjec.RentasG31121983 = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasG31121983) * porcpPorEjec, 0);
                    newEjec.RentasCapPopu = (long)Math.Round(Convert.ToDecimal(retLetraD.RentasCapPopu) * porcpPorEjec, 0);
                    newEjec.AcumNoRestSinDev01 = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRestSinDev01) * porcpPorEjec, 0);
                    newEjec.AcumNoRestConDev01 = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRestConDev01) * porcpPorEjec, 0);
                    newEjec.AcumNoRes2020SinDev = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020SinDev) * porcpPorEjec, 0);
                    newEjec.AcumNoRes2020ConDev = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020ConDev) * porcpPorEjec, 0);
                    newEjec.AcumRestSinDev01 = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumRestSinDev01) * porcpPorEjec, 0);
                    newEjec.AcumRestConDev01 = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumRestConDev01) * porcpPorEjec, 0);
                    newEjec.Acum01SinDev = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDev) * porcpPorEjec, 0);
                    newEjec.Acum01ConDev = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDev) * porcpPorEjec, 0);
                    newEjec.Acum01CreditoIPE = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPE) * porcpPorEjec, 0);
                    newEjec.Acum31ConDev = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDev) * porcpPorEjec, 0);
                    newEjec.Acum31SinDev = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDev) * porcpPorEjec, 0);
                    newEjec.Acum31CreditoIPE = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPE) * porcpPorEjec, 0);
                    newEjec.CreditoImpTasaEx21Lir = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21Lir) * porcpPorEjec, 0);

                    // Non-annual execution groups: Ddan, Rai and NoImp, including their credit
                    // splits, all scaled by the execution weight.
                    if (!anio)
                    {
                        newEjec.ConCredito01Ddan = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01Ddan) * porcpPorEjec, 0);
                        newEjec.ConCredito31Ddan = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31Ddan) * porcpPorEjec, 0);
                        newEjec.ConCreditoIDPCVoluntarioDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioDdan) * porcpPorEjec, 0);
                        newEjec.SinCreditoDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoDdan) * porcpPorEjec, 0);
                        newEjec.Acum01NoRestConDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevDdan) * porcpPorEjec, 0);
                        newEjec.Acum01NoRestSinDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevDdan) * porcpPorEjec, 0);
                        newEjec.Acum01RestConDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevDdan) * porcpPorEjec, 0);
                        newEjec.Acum01RestSinDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevDdan) * porcpPorEjec, 0);
                        newEjec.Acum01SinDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevDdan) * porcpPorEjec, 0);
                        newEjec.Acum01ConDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevDdan) * porcpPorEjec, 0);
                        newEjec.Acum01CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPEDdan) * porcpPorEjec, 0);
                        newEjec.Acum31ConDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevDdan) * porcpPorEjec, 0);
                        newEjec.Acum31SinDevDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevDdan) * porcpPorEjec, 0);
                        newEjec.Acum31CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPEDdan) * porcpPorEjec, 0);
                        newEjec.CreditoImpTasaEx21LirDdan = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirDdan) * porcpPorEjec, 0);
                        newEjec.ConCredito01Rai = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01Rai) * porcpPorEjec, 0);
                        newEjec.ConCredito31Rai = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31Rai) * porcpPorEjec, 0);
                        newEjec.ConCreditoIDPCVoluntarioRai = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioRai) * porcpPorEjec, 0);
                        newEjec.Acum01NoRestConDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevRai) * porcpPorEjec, 0);
                        newEjec.Acum01NoRestSinDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevRai) * porcpPorEjec, 0);
                        newEjec.Acum01RestConDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevRai) * porcpPorEjec, 0);
                        newEjec.Acum01RestSinDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevRai) * porcpPorEjec, 0);
                        newEjec.SinCreditoRai = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoRai) * porcpPorEjec, 0);
                        newEjec.Acum01SinDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevRai) * porcpPorEjec, 0);
                        newEjec.Acum01ConDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevRai) * porcpPorEjec, 0);
                        newEjec.Acum01CreditoIPERai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPERai) * porcpPorEjec, 0);
                        newEjec.Acum31ConDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevRai) * porcpPorEjec, 0);
                        newEjec.Acum31SinDevRai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevRai) * porcpPorEjec, 0);
                        newEjec.Acum31CreditoIPERai = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPERai) * porcpPorEjec, 0);
                        newEjec.CreditoImpTasaEx21LirRai = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirRai) * porcpPorEjec, 0);
                        newEjec.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01NoImp) * porcpPorEjec, 0);
                        newEjec.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31NoImp) * porcpPorEjec, 0);
                        newEjec.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioNoImp) * porcpPorEjec, 0);
                        newEjec.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoNoImp) * porcpPorEjec, 0);
                        // Writes the row's SinCreditoNoImp back to the source execution, after
                        // newEjec.SinCreditoNoImp is computed. The annual path reads
                        // ejec.SinCreditoNoImp to skip or weight executions.
                        ejec.SinCreditoNoImp = newEjec.SinCreditoNoImp;
                        newEjec.Acum01NoRestConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01NoRestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01RestConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01RestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPENoImp) * porcpPorEjec, 0);
                        newEjec.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPENoImp) * porcpPorEjec, 0);
                        newEjec.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirNoImp) * porcpPorEjec, 0);
                    }
                    else
                    {
                        // Annual execution groups with the 2020 fields. The source execution is
                        // left unchanged on this path.
                        newEjec.ConCredito01DdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01DdanAnio) * porcpPorEjec, 0);
                        newEjec.ConCredito31DdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31DdanAnio) * porcpPorEjec, 0);
                        newEjec.ConCreditoIDPCVoluntarioDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioDdanAnio) * porcpPorEjec, 0);
                        newEjec.SinCreditoDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoDdanAnio) * porcpPorEjec, 0);
                        newEjec.Acum01NoRestConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevDdanAnio) * porcpPorEjec, 0);
                        newEjec.Acum01NoRestSinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevDdanAnio) * porcpPorEjec, 0);
                        newEjec.AcumNoRes2020SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020SinDevDdanAnio) * porcpPorEjec, 0);
                        newEjec.AcumNoRes2020ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020ConDevDdanAnio) * porcpPorEjec, 0);
                        newEjec.Acum01RestConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevDdanAnio) * porcpPorEjec, 0);
                        newEjec.Acum01RestSinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevDdanAnio) * porcpPorEjec, 0);
                        newEjec.Acum01SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevDdanAnio) * porcpPorEjec, 0);
                        newEjec.Acum01ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevDdanAnio) * porcpPorEjec, 0);
                        newEjec.Acum01CreditoIPEDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPEDdanAnio) * porcpPorEjec, 0);
                        newEjec.Acum31ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevDdanAnio) * porcpPorEjec, 0);
                        newEjec.Acum31SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevDdanAnio) * porcpPorEjec, 0);
                        newEjec.Acum31CreditoIPEDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPEDdanAnio) * porcpPorEjec, 0);
                        newEjec.CreditoImpTasaEx21LirDdanAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirDdanAnio) * porcpPorEjec, 0);
                        newEjec.ConCredito01RaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01RaiAnio) * porcpPorEjec, 0);
                        newEjec.ConCredito31RaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31RaiAnio) * porcpPorEjec, 0);
                        newEjec.ConCreditoIDPCVoluntarioRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioRaiAnio) * porcpPorEjec, 0);
                        newEjec.SinCreditoNoRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoNoRaiAnio) * porcpPorEjec, 0);
                        newEjec.Acum01NoRestConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevRaiAnio) * porcpPorEjec, 0);
                        newEjec.Acum01NoRestSinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevRaiAnio) * porcpPorEjec, 0);
                        newEjec.AcumNoRes2020SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020SinDevRaiAnio) * porcpPorEjec, 0);
                        newEjec.AcumNoRes2020ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020ConDevRaiAnio) * porcpPorEjec, 0);
                        newEjec.Acum01RestConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevRaiAnio) * porcpPorEjec, 0);
                        newEjec.Acum01RestSinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevRaiAnio) * porcpPorEjec, 0);
                        newEjec.Acum01SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevRaiAnio) * porcpPorEjec, 0);
                        newEjec.Acum01ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevRaiAnio) * porcpPorEjec, 0);
                        newEjec.Acum01CreditoIPERaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPERaiAnio) * porcpPorEjec, 0);
                        newEjec.Acum31ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevRaiAnio) * porcpPorEjec, 0);
                        newEjec.Acum31SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevRaiAnio) * porcpPorEjec, 0);
                        newEjec.Acum31CreditoIPERaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPERaiAnio) * porcpPorEjec, 0);
                        newEjec.CreditoImpTasaEx21LirRaiAnio = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirRaiAnio) * porcpPorEjec, 0);
                        newEjec.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito01NoImp) * porcpPorEjec, 0);
                        newEjec.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCredito31NoImp) * porcpPorEjec, 0);
                        newEjec.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.ConCreditoIDPCVoluntarioNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01NoRestConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestConDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01NoRestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01NoRestSinDevNoImp) * porcpPorEjec, 0);
                        newEjec.AcumNoRes2020SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020SinDevNoImp) * porcpPorEjec, 0);
                        newEjec.AcumNoRes2020ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.AcumNoRes2020ConDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01RestConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestConDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01RestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01RestSinDevNoImp) * porcpPorEjec, 0);
                        newEjec.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.SinCreditoNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01SinDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01ConDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum01CreditoIPENoImp) * porcpPorEjec, 0);
                        newEjec.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31ConDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31SinDevNoImp) * porcpPorEjec, 0);
                        newEjec.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.Acum31CreditoIPENoImp) * porcpPorEjec, 0);
                        newEjec.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(retLetraD.CreditoImpTasaEx21LirNoImp) * porcpPorEjec, 0);
                    }
                    // Execution rows stay out of listado, so the differences applied after the
                    // loop are never added to them.
                    listadoEjec.Add(newEjec);
                }


                #region valores iniciales para siguiente iteracion
                // Sets the per-person accumulators back to 0 so the next person starts clean.
                // Without this, a person absent from an accumulated source would inherit the
                // previous person's base on the non-annual path, because those sums are assigned
                // only when the source list has items.
                divAcumImp = 0;
                divAcumIsfut = 0;
                divAcumImpIsfuto = 0;
                ejecAcum = 0;
                porcPerDiv = 0;
                porcPerDivImpNormal = 0;
                #endregion
            }

            // The correction runs only when at least one dividend row exists. With execution rows
            // alone, Ajuste is not called.
            if (listado.Any())
            {
                // Ajuste receives both lists by ref, so it may replace either list reference
                // before the saves below. A null result means no difference is applied.
                var dife = Ajuste(ref listado, ref listadoEjec);
                if (dife != null)
                {
                                        // Differences go to a single row: the first row of the
                                        // lowest IdPersona. OrderBy is stable, so among that
                                        // person's rows the first one added is chosen; for
                                        // example, with persons 12 and 7, a row of person 7
                                        // receives them.
                                        var ajustar =
                                            listado.OrderBy(x => x.IdPersona).First();
                    // Each dif value is added to the matching field of that one row, so every
                    // other row keeps its prorated value unchanged.
                    ajustar.Total += dife.difTotal;
                    ajustar.ConCredito01 += dife.difConCredito01;
                    ajustar.ConCredito31 += dife.difConCredito31;
                    ajustar.ConCreditoIDPCVoluntario += dife.difConCreditoIDPCVoluntario;
                    ajustar.SinCredito += dife.difSinCredito;
                    ajustar.RentasExentas += dife.difRentasExentas;
                    ajustar.INR += dife.difINR;
                    ajustar.OtrasRentas += dife.difOtrasRentas;
                    ajustar.RentasRAP += dife.difRentasRAP;
                    ajustar.RentasIsFut += dife.difRentasIsFut;
                    ajustar.RentasExcesoDistrD += dife.difRentasExcesoDistrD;
                    ajustar.RentasG31121983 += dife.difRentasG31121983;
                    ajustar.RentasCapPopu += dife.difRentasCapPopu;
                    // Field names on the two sides differ in word order, for example
                    // AcumNoRestSinDev01 receives difAcum01NoRestSinDev. Keep these pairs aligned
                    // when adding fields.
                    ajustar.AcumNoRestSinDev01 += dife.difAcum01NoRestSinDev;
                    ajustar.AcumNoRestConDev01 += dife.difAcum01NoRestConDev;
                    ajustar.AcumNoRes2020SinDev += dife.difAcumNoRes2020SinDev;
                    ajustar.AcumNoRes2020ConDev += dife.difAcumNoRes2020ConDev;
                    ajustar.AcumRestConDev01 += dife.difAcum01RestConDev;
                    ajustar.AcumRestSinDev01 += dife.difAcum01RestSinDev;
                    ajustar.Acum01CreditoIPE += dife.difAcum01CreditoIPE;
                    ajustar.Acum01SinDev += dife.difAcum01SinDev;
                    ajustar.Acum01ConDev += dife.difAcum01ConDev;
                    ajustar.Acum31ConDev += dife.difAcum31ConDev;
                    ajustar.Acum31SinDev += dife.difAcum31SinDev;
                    ajustar.Acum31CreditoIPE += dife.difAcum31CreditoIPE;
                    ajustar.CreditoImpTasaEx21Lir += dife.difCreditoImpTasaEx21Lir;
                    // The non-annual Ddan, Rai and NoImp differences follow, then the annual
                    // DdanAnio and RaiAnio ones. The row receives all of them whichever path
                    // filled it.
                    ajustar.ConCredito01Ddan += dife.difConCredito01Ddan;
                    ajustar.ConCredito31Ddan += dife.difConCredito31Ddan;
                    ajustar.ConCreditoIDPCVoluntarioDdan += dife.difConCreditoIDPCVoluntarioDdan;
                    ajustar.SinCreditoDdan += dife.difSinCreditoDdan;
                    ajustar.Acum01NoRestConDevDdan += dife.difAcum01NoRestConDevDdan;
                    ajustar.Acum01NoRestSinDevDdan += dife.difAcum01NoRestSinDevDdan;
                    ajustar.AcumNoRes2020SinDevDdan += dife.difAcumNoRes2020SinDevDdan;
                    ajustar.AcumNoRes2020ConDevDdan += dife.difAcumNoRes2020ConDevDdan;
                    ajustar.Acum01RestConDevDdan += dife.difAcum01RestConDevDdan;
                    ajustar.Acum01RestSinDevDdan += dife.difAcum01RestSinDevDdan;
                    ajustar.Acum01CreditoIPEDdan += dife.difAcum01CreditoIPEDdan;
                    ajustar.Acum01SinDevDdan += dife.difAcum01SinDevDdan;
                    ajustar.Acum01ConDevDdan += dife.difAcum01ConDevDdan;
                    ajustar.Acum31ConDevDdan += dife.difAcum31ConDevDdan;
                    ajustar.Acum31SinDevDdan += dife.difAcum31SinDevDdan;
                    ajustar.Acum31CreditoIPEDdan += dife.difAcum31CreditoIPEDdan;
                    ajustar.CreditoImpTasaEx21LirDdan += dife.difCreditoImpTasaEx21LirDdan;
                    ajustar.ConCredito01Rai += dife.difConCredito01Rai;
                    ajustar.ConCredito31Rai += dife.difConCredito31Rai;
                    ajustar.ConCreditoIDPCVoluntarioRai += dife.difConCreditoIDPCVoluntarioRai;
                    ajustar.Acum01NoRestConDevRai += dife.difAcum01NoRestConDevRai;
                    ajustar.Acum01NoRestSinDevRai += dife.difAcum01NoRestSinDevRai;
                    ajustar.AcumNoRes2020SinDevRai += dife.difAcumNoRes2020SinDevRai;
                    ajustar.AcumNoRes2020ConDevRai += dife.difAcumNoRes2020ConDevRai;
                    ajustar.Acum01RestConDevRai += dife.difAcum01RestConDevRai;
                    ajustar.Acum01RestSinDevRai += dife.difAcum01RestSinDevRai;
                    ajustar.SinCreditoRai += dife.difSinCreditoRai;
                    ajustar.Acum01SinDevRai += dife.difAcum01SinDevRai;
                    ajustar.Acum01ConDevRai += dife.difAcum01ConDevRai;
                    ajustar.Acum01CreditoIPERai += dife.difAcum01CreditoIPERai;
                    ajustar.Acum31ConDevRai += dife.difAcum31ConDevRai;
                    ajustar.Acum31SinDevRai += dife.difAcum31SinDevRai;
                    ajustar.Acum31CreditoIPERai += dife.difAcum31CreditoIPERai;
                    ajustar.CreditoImpTasaEx21LirRai += dife.difCreditoImpTasaEx21LirRai;
                    ajustar.ConCredito01NoImp += dife.difConCredito01NoImp;
                    ajustar.ConCredito31NoImp += dife.difConCredito31NoImp;
                    ajustar.ConCreditoIDPCVoluntarioNoImp += dife.difConCreditoIDPCVoluntarioNoImp;
                    ajustar.SinCreditoNoImp += dife.difSinCreditoNoImp;
                    ajustar.Acum01NoRestConDevNoImp += dife.difAcum01NoRestConDevNoImp;
                    ajustar.Acum01NoRestSinDevNoImp += dife.difAcum01NoRestSinDevNoImp;
                    ajustar.AcumNoRes2020SinDevNoImp += dife.difAcumNoRes2020SinDevNoImp;
                    ajustar.AcumNoRes2020ConDevNoImp += dife.difAcumNoRes2020ConDevNoImp;
                    ajustar.Acum01RestConDevNoImp += dife.difAcum01RestConDevNoImp;
                    ajustar.Acum01RestSinDevNoImp += dife.difAcum01RestSinDevNoImp;
                    ajustar.Acum01SinDevNoImp += dife.difAcum01SinDevNoImp;
                    ajustar.Acum01ConDevNoImp += dife.difAcum01ConDevNoImp;
                    ajustar.Acum01CreditoIPENoImp += dife.difAcum01CreditoIPENoImp;
                    ajustar.Acum31ConDevNoImp += dife.difAcum31ConDevNoImp;
                    ajustar.Acum31SinDevNoImp += dife.difAcum31SinDevNoImp;
                    ajustar.Acum31CreditoIPENoImp += dife.difAcum31CreditoIPENoImp;
                    ajustar.CreditoImpTasaEx21LirNoImp += dife.difCreditoImpTasaEx21LirNoImp;
                    // The annual DdanAnio and RaiAnio differences. On a non-annual run these are
                    // added to fields the proration left at their defaults.
                    ajustar.ConCredito01DdanAnio += dife.difConCredito01DdanAnio;
                    ajustar.ConCredito31DdanAnio += dife.difConCredito31DdanAnio;
                    ajustar.ConCreditoIDPCVoluntarioDdanAnio += dife.difConCreditoIDPCVoluntarioDdanAnio;
                    ajustar.SinCreditoDdanAnio += dife.difSinCreditoDdanAnio;
                    ajustar.Acum01NoRestConDevDdanAnio += dife.difAcum01NoRestConDevDdanAnio;
                    ajustar.Acum01NoRestSinDevDdanAnio += dife.difAcum01NoRestSinDevDdanAnio;
                    ajustar.AcumNoRes2020SinDevDdanAnio += dife.difAcumNoRes2020SinDevDdanAnio;
                    ajustar.AcumNoRes2020ConDevDdanAnio += dife.difAcumNoRes2020ConDevDdanAnio;
                    ajustar.Acum01RestConDevDdanAnio += dife.difAcum01RestConDevDdanAnio;
                    ajustar.Acum01RestSinDevDdanAnio += dife.difAcum01RestSinDevDdanAnio;
                    ajustar.Acum01CreditoIPEDdanAnio += dife.difAcum01CreditoIPEDdanAnio;
                    ajustar.Acum01SinDevDdanAnio += dife.difAcum01SinDevDdanAnio;
                    ajustar.Acum01ConDevDdanAnio += dife.difAcum01ConDevDdanAnio;
                    ajustar.Acum31ConDevDdanAnio += dife.difAcum31ConDevDdanAnio;
                    ajustar.Acum31SinDevDdanAnio += dife.difAcum31SinDevDdanAnio;
                    ajustar.Acum31CreditoIPEDdanAnio += dife.difAcum31CreditoIPEDdanAnio;
                    ajustar.CreditoImpTasaEx21LirDdanAnio += dife.difCreditoImpTasaEx21LirDdanAnio;
                    ajustar.ConCredito01RaiAnio += dife.difConCredito01RaiAnio;
                    ajustar.ConCredito31RaiAnio += dife.difConCredito31RaiAnio;
                    ajustar.ConCreditoIDPCVoluntarioRaiAnio += dife.difConCreditoIDPCVoluntarioRaiAnio;
                    ajustar.Acum01NoRestConDevRaiAnio += dife.difAcum01NoRestConDevRaiAnio;
                    ajustar.Acum01NoRestSinDevRaiAnio += dife.difAcum01NoRestSinDevRaiAnio;
                    ajustar.AcumNoRes2020SinDevRaiAnio += dife.difAcumNoRes2020SinDevRaiAnio;
                    ajustar.AcumNoRes2020ConDevRaiAnio += dife.difAcumNoRes2020ConDevRaiAnio;
                    ajustar.Acum01RestConDevRaiAnio += dife.difAcum01RestConDevRaiAnio;
                    ajustar.Acum01RestSinDevRaiAnio += dife.difAcum01RestSinDevRaiAnio;
                    ajustar.SinCreditoRaiAnio += dife.difSinCreditoRaiAnio;
                    ajustar.Acum01SinDevRaiAnio += dife.difAcum01SinDevRaiAnio;
                    ajustar.Acum01ConDevRaiAnio += dife.difAcum01ConDevRaiAnio;
                    ajustar.Acum01CreditoIPERaiAnio += dife.difAcum01CreditoIPERaiAnio;
                    ajustar.Acum31ConDevRaiAnio += dife.difAcum31ConDevRaiAnio;
                    ajustar.Acum31SinDevRaiAnio += dife.difAcum31SinDevRaiAnio;
                    ajustar.Acum31CreditoIPERaiAnio += dife.difAcum31CreditoIPERaiAnio;
                    ajustar.CreditoImpTasaEx21LirRaiAnio += dife.difCreditoImpTasaEx21LirRaiAnio;
                }
            }


            // Which save calls run depends on anio: annual rows go to the Anio methods, the others
            // to the plain ones. Each list is passed on only if it has rows.
            if (anio)
            {
                if (listado != null && listado.Any())
                {
                    // Dividend rows of the annual run, IsFut and imp-normal, after any correction.
                    DividendosDal.GuardarComposionAnio(listado);
                }
                if (listadoEjec != null && listadoEjec.Any())
                {
                    // Execution rows of the annual run, which the difference correction did not
                    // change.
                    DividendosDal.GuardarComposionEjecucionBienesAnio(listadoEjec);
                }
            }
            else
            {
                if (listado != null && listado.Any())
                {
                    // Non-annual dividend rows. Their source entries were already updated by the
                    // SinCreditoNoImp write-backs during the loops.
                    DividendosDal.GuardarComposion(listado);
                }
                if (listadoEjec != null && listadoEjec.Any())
                {
                    // Non-annual execution rows, whose source executions also received their
                    // SinCreditoNoImp during the loop.
                    DividendosDal.GuardarComposionEjecucionBienes(listadoEjec);
                }
            }
        }


        #endregion


    }
}
