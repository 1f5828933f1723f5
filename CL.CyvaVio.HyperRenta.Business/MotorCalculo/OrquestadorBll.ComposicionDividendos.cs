/*
 * Spreads the accumulated composition held in composionAcumRetDiv, composionAcumRetDivDdan and
 * composionAcumRetDivNoImp over each dividend and asset-execution record, one partner at a time,
 * and persists the resulting rows. DeterminaComposicionDividendos reads data that other members of
 * the partial class have already loaded into shared fields: dividendoData, ejecucionBienesData,
 * the three composition objects, libroRapBll and saldoRetDivIsFutNoImp. Each output field is an
 * accumulated amount multiplied by the record's share and rounded to a whole number. IsFut
 * dividends are prorated against TotalDividendosSociosIsFut. ImpNormal dividends and asset
 * executions are prorated against totalAcumulado, which is the grand total less the summed IsFut
 * balances. After every partner is done, the differences returned by Ajuste are folded into one
 * row, and both lists are saved through DividendosDal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using System.Data;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class OrquestadorBll : IDisposable
    {

        /// <summary>
        /// Builds one ComposicionRetDivDto per record: IsFut and ImpNormal dividends go into one
        /// list, asset executions into another. ListDividendoIsFutDto, ListDividendoImpNormalDto
        /// and ListEjecucionBienesDto are enumerated without null checks, so they must be set
        /// before the call. Because every field is rounded on its own row, the sum over rows can
        /// drift from the accumulated figures by a few units. The Ajuste step at the end returns
        /// differences that are added to a single row.
        /// </summary>
        public void DeterminaComposicionDividendos()
        {
            // Partner ids to process. An id can be added more than once, and the Distinct in the
            // main loop collapses the repeats.
            var listadoPerIdComp = new List<int>();
            // The guard tests the accumulated ImpNormal list, while the ids are read from
            // ListDividendoImpNormalDto. Partners with ImpNormal dividends therefore enter only
            // when the accumulated list has entries.
            if (dividendoData.ListDividendoAcumImpNormalDto != null && dividendoData.ListDividendoAcumImpNormalDto.Any())
            {
                // One id is added per ImpNormal dividend, so a partner with three dividends
                // contributes three copies.
                var listado = dividendoData.ListDividendoImpNormalDto.Select(x => x.PerId).ToList();
                foreach (var n in listado) listadoPerIdComp.Add(n);
            }

            // Adds partners that have accumulated IsFut amounts. A partner with IsFut dividends
            // but no accumulated IsFut entry is not added by this block.
            if (dividendoData.ListDividendoAcumIsFutDto != null && dividendoData.ListDividendoAcumIsFutDto.Any())
            {
                // Ids from the accumulated IsFut list, again one per entry.
                var listado = dividendoData.ListDividendoAcumIsFutDto.Select(x => x.PerId).ToList();
                foreach (var n in listado) listadoPerIdComp.Add(n);
            }


            if (listadoPerIdComp == null && !listadoPerIdComp.Any())
                return;

            #region Variables para determinar y guardar composición de certificados de dividendos
            // Running totals are held as long?, so a null operand in an addition makes the result
            // null. The per-partner totals are reset at the end of each loop pass.
            long? totalAcumulado = 0;
            long? totalAcumuladoPersona = 0;
            long? totalPersona = 0;
            long? totalPersonaIsFut = 0;
            long? totalEjecucionBienesPersona = 0;
            long? totalTotalDividendosSociosIsFutyRap = 0;
            long? totalIsFutDividendos = 0;
            #endregion

            #region Determinar total
            // Sums SaldoIsFut over every IsFut dividend of every partner. This amount is taken out
            // of the grand total to form totalAcumulado.
            totalIsFutDividendos = dividendoData.ListDividendoIsFutDto.Sum(x => x.SaldoIsFut);
            // Here the variable holds the company-wide total. Inside the loop it is reused for
            // each partner's own total.
            totalTotalDividendosSociosIsFutyRap = dividendoData.TotalDividendosSociosIsFut + dividendoData.TotalDividendosSociosImpNormal + ejecucionBienesData.TotalEjecucionBienes;
            // Worked example: IsFut 4000, ImpNormal 5000 and asset executions 1000 give 10000.
            // With IsFut balances summing to 4000, totalAcumulado is 6000, which becomes the
            // denominator for ImpNormal and asset-execution shares and for
            // proporcionEjecucionBienes.
            totalAcumulado = totalTotalDividendosSociosIsFutyRap - totalIsFutDividendos;
            #endregion

            #region Variables primera composición certdiv
            // IsFut and ImpNormal rows share listadoComposionDto. Asset-execution rows go to their
            // own list, and each list is saved by a different DividendosDal method.
            List<ComposicionRetDivDto> listadoComposionDto = new List<ComposicionRetDivDto>();
            List<ComposicionRetDivDto> listadoComposionEjecucionBienesDto = new List<ComposicionRetDivDto>();
            #endregion

            #region Variables para ajuste
            // proporcion feeds only the partner-level Total. proporcionEjecucionBienes scales
            // ImputacionesRap and the Ddan and NoImp buckets of IsFut rows.
            decimal proporcion = default(decimal);
            decimal proporcionEjecucionBienes = default(decimal);
            #endregion
            // Distinct processes each partner once, in order of first appearance, even when its id
            // came from both source lists or from several records.
            foreach (var perId in listadoPerIdComp.Distinct())
            {
                // Partner-level object that receives the id and the prorated total below.
                var nuevaComposicionRetDivDto = new ComposicionRetDivDto();
                #region Determina proporción
                // The partner's IsFut sums are filled only when the accumulated IsFut list has
                // entries. Otherwise they keep the zero set by the reset at the end of the
                // previous pass.
                if (dividendoData.ListDividendoAcumIsFutDto != null && dividendoData.ListDividendoAcumIsFutDto.Any())
                {
                    // totalPersona is the partner's IsFut MontoAct sum, and it is the IsFut part
                    // of the partner's share.
                    totalPersona = dividendoData.ListDividendoIsFutDto.Where(x => x.PerId == perId).Sum(x => x.MontoAct);
                    totalPersonaIsFut = dividendoData.ListDividendoIsFutDto.Where(x => x.PerId == perId).Sum(x => x.SaldoIsFut);
                }
                // Sum of the partner's accumulated ImpNormal amounts (MontoActAcum).
                if (dividendoData.ListDividendoAcumImpNormalDto != null && dividendoData.ListDividendoAcumImpNormalDto.Any())
                    totalAcumuladoPersona = dividendoData.ListDividendoAcumImpNormalDto.Where(x => x.PerId == perId).Sum(x => x.MontoActAcum);
                // Asset-execution amounts are matched on IdPersona rather than PerId.
                if (ejecucionBienesData.ListEjecucionBienesAcumDto != null && ejecucionBienesData.ListEjecucionBienesAcumDto.Any())
                    totalEjecucionBienesPersona = ejecucionBienesData.ListEjecucionBienesAcumDto.Where(x => x.IdPersona == perId).Sum(x => x.Monto);

                // Partner total: IsFut amount plus accumulated ImpNormal plus asset executions.
                // This overwrites the company-wide value held earlier.
                totalTotalDividendosSociosIsFutyRap = totalPersona + totalAcumuladoPersona + totalEjecucionBienesPersona;
                // Cleared first, so a grand total of zero or less leaves the share at 0 instead of
                // dividing by zero.
                proporcion = default(decimal);
                // Partner share of the grand total. Example: a partner sum of 2500 out of 10000
                // gives proporcion 0.25.
                if ((decimal)(dividendoData.TotalDividendosSociosImpNormal + dividendoData.TotalDividendosSociosIsFut + ejecucionBienesData.TotalEjecucionBienes) > 0)
                    proporcion = ((decimal)totalTotalDividendosSociosIsFutyRap / (decimal)(dividendoData.TotalDividendosSociosImpNormal + dividendoData.TotalDividendosSociosIsFut + ejecucionBienesData.TotalEjecucionBienes));
                #endregion

                nuevaComposicionRetDivDto.IdPersona = perId;
                // Example: composionAcumRetDiv.Total 80000 times 0.25 gives 20000. Convert.ToInt64
                // of the rounded decimal yields a whole number.
                nuevaComposicionRetDivDto.Total = Convert.ToInt64(Math.Round((Convert.ToDecimal(composionAcumRetDiv.Total) * proporcion), 0));

                // These two ratios are declared per partner and are not reset per dividend. They
                // keep the ratios of the last IsFut row whose Total was positive, and are then
                // reused for CreditoImpTasaEx21Lir in that partner's ImpNormal and asset-execution
                // rows. A partner without such an IsFut row gets 0 there.
                var ddanProporcion = default(decimal);
                var noImpProporcion = default(decimal);
                // Share of the current record. It is reset at the start of each record in all
                // three loops.
                decimal totalMontoImp = default(decimal);
                ///Dividendos IsFut Normal
                foreach (var dividendo in dividendoData.ListDividendoIsFutDto.Where(x => x.PerId == perId))
                {
                    // A fresh row per IsFut dividend, so no field leaks from the previous
                    // dividend.
                    var actCertDiv = new ComposicionRetDivDto();
                    // Both factors are reset so that, when the conditions below fail, this
                    // dividend gets 0 instead of the previous dividend's values.
                    totalMontoImp = default(decimal);
                    proporcionEjecucionBienes = default(decimal);
                    // With TotalDividendosSociosIsFut at zero, both factors stay 0, and every
                    // prorated field of this row becomes 0 except the ratio-based
                    // CreditoImpTasaEx21Lir.
                    if (dividendoData.TotalDividendosSociosIsFut != 0)
                    {
                        // Share of this dividend in all IsFut dividends. Example: MontoAct 300
                        // over 1000 gives 0.3.
                        totalMontoImp = (decimal)dividendo.MontoAct / Convert.ToDecimal(dividendoData.TotalDividendosSociosIsFut);
                        if (saldoRetDivIsFutNoImp > 0)
                        {
                            // The NoImp balance is first split by this dividend's IsFut share and
                            // rounded. Example: a balance of 5000 times 0.3 gives 1500.
                            var ajusteIsFutNoImpAImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(saldoRetDivIsFutNoImp) * totalMontoImp, 0));
                            // The split balance is then expressed as a fraction of totalAcumulado:
                            // 1500 over 6000 gives proporcionEjecucionBienes 0.25. If the balance
                            // or totalAcumulado is not positive, the fraction stays 0.
                            if (totalAcumulado > 0)
                                proporcionEjecucionBienes = (decimal)ajusteIsFutNoImpAImp / Convert.ToDecimal(totalAcumulado);
                        }
                    }

                    #region Se prorratean valores composición en los distintos dividendos
                    // DvaId links the row back to its dividend record.
                    actCertDiv.DvaId = dividendo.DvaId;
                    actCertDiv.IdPersona = perId;
                    // Rentas fields use the IsFut share. Example: RentasIsFut 20000 times 0.3
                    // gives 6000. Math.Round with no mode rounds halves to even, so 2.5 becomes 2
                    // and 3.5 becomes 4.
                    actCertDiv.RentasIsFut = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasIsFut) * totalMontoImp, 0));
                    // ImputacionesRap follows proporcionEjecucionBienes, not the IsFut share.
                    actCertDiv.ImputacionesRap = Convert.ToInt64(Math.Round(Convert.ToDecimal(libroRapBll.TotalMontoImputado) * proporcionEjecucionBienes, 0));
                    actCertDiv.RentasExentas = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExentas) * totalMontoImp, 0));
                    actCertDiv.INR = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.INR) * totalMontoImp, 0));
                    actCertDiv.OtrasRentas = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.OtrasRentas) * totalMontoImp, 0));
                    actCertDiv.RentasExcesoDistrD = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExcesoDistrD) * totalMontoImp, 0));
                    actCertDiv.RentasG31121983 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasG31121983) * totalMontoImp, 0));
                    actCertDiv.RentasCapPopu = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasCapPopu) * totalMontoImp, 0));
                    // Ddan buckets are the accumulated Ddan values times
                    // proporcionEjecucionBienes. Example: ConCredito01 8000 times 0.25 gives 2000.
                    actCertDiv.ConCredito01Ddan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito01) * proporcionEjecucionBienes, 0));
                    actCertDiv.ConCredito31Ddan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito31) * proporcionEjecucionBienes, 0));
                    actCertDiv.ConCreditoIDPCVoluntarioDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCreditoIDPCVoluntario) * proporcionEjecucionBienes, 0));
                    actCertDiv.SinCreditoDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.SinCredito) * proporcionEjecucionBienes, 0));
                    actCertDiv.Acum01SinDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01SinDev) * proporcionEjecucionBienes, 0));
                    actCertDiv.Acum01ConDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01ConDev) * proporcionEjecucionBienes, 0));
                    actCertDiv.Acum01CreditoIPEDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01CreditoIPE) * proporcionEjecucionBienes, 0));
                    actCertDiv.Acum31ConDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31ConDev) * proporcionEjecucionBienes, 0));
                    actCertDiv.Acum31SinDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31SinDev) * proporcionEjecucionBienes, 0));
                    actCertDiv.Acum31CreditoIPEDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31CreditoIPE) * proporcionEjecucionBienes, 0));
                    // NoImp buckets are scaled by the same proporcionEjecucionBienes as the Ddan
                    // buckets.
                    actCertDiv.ConCredito01NoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito01) * proporcionEjecucionBienes, 0));
                    actCertDiv.ConCredito31NoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito31) * proporcionEjecucionBienes, 0));
                    actCertDiv.ConCreditoIDPCVoluntarioNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCreditoIDPCVoluntario) * proporcionEjecucionBienes, 0));
                    actCertDiv.SinCreditoNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.SinCredito) * proporcionEjecucionBienes, 0));
                    actCertDiv.Acum01SinDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01SinDev) * proporcionEjecucionBienes, 0));
                    actCertDiv.Acum01ConDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01ConDev) * proporcionEjecucionBienes, 0));
                    actCertDiv.Acum01CreditoIPENoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01CreditoIPE) * proporcionEjecucionBienes, 0));
                    actCertDiv.Acum31ConDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31ConDev) * proporcionEjecucionBienes, 0));
                    actCertDiv.Acum31SinDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31SinDev) * proporcionEjecucionBienes, 0));
                    actCertDiv.Acum31CreditoIPENoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31CreditoIPE) * proporcionEjecucionBienes, 0));
                    
                    // When MontoAct equals SaldoIsFut, every amount except RentasIsFut is cleared.
                    // The row Total below then reduces to its RentasIsFut share.
                    if (dividendo.MontoAct - dividendo.SaldoIsFut == 0)
                    {
                        // Several fields are cleared more than once in this block, and the result
                        // is the same zero.
                        actCertDiv.ConCredito01Ddan = 0;
                        actCertDiv.Acum01SinDevDdan = 0;
                        actCertDiv.Acum01ConDevDdan = 0;
                        actCertDiv.Acum01CreditoIPEDdan = 0;
                        actCertDiv.Acum31ConDevDdan = 0;
                        actCertDiv.Acum31SinDevDdan = 0;
                        actCertDiv.Acum31CreditoIPEDdan = 0;
                        actCertDiv.ConCredito01 = 0;
                        actCertDiv.ConCredito31 = 0;
                        actCertDiv.ConCreditoIDPCVoluntario = 0;
                        actCertDiv.SinCredito = 0;

                        // Clearing ImputacionesRap and the base credit buckets means the combined
                        // credit fields below become 0 as well.
                        actCertDiv.ImputacionesRap = 0;
                        actCertDiv.ConCredito01Ddan = 0;
                        actCertDiv.ConCredito31Ddan = 0;
                        actCertDiv.ConCreditoIDPCVoluntarioDdan = 0;
                        actCertDiv.SinCreditoDdan = 0;
                        actCertDiv.ConCredito01NoImp = 0;
                        actCertDiv.ConCredito31NoImp = 0;
                        actCertDiv.ConCreditoIDPCVoluntarioNoImp = 0;
                        actCertDiv.SinCreditoNoImp = 0;

                        // RentasRAP is cleared although IsFut rows never assign it. The
                        // CreditoImpTasaEx21Lir parts cleared here are recomputed after the ratios
                        // below.
                        actCertDiv.RentasExentas = 0;
                        actCertDiv.INR = 0;
                        actCertDiv.OtrasRentas = 0;
                        actCertDiv.RentasRAP = 0;
                        actCertDiv.RentasExcesoDistrD = 0;
                        actCertDiv.RentasG31121983 = 0;
                        actCertDiv.RentasCapPopu = 0;
                        actCertDiv.ConCredito01Ddan = 0;
                        actCertDiv.ConCredito31Ddan = 0;
                        actCertDiv.ConCreditoIDPCVoluntarioDdan = 0;
                        actCertDiv.SinCreditoDdan = 0;
                        actCertDiv.Acum01SinDevDdan = 0;
                        actCertDiv.Acum01ConDevDdan = 0;
                        actCertDiv.Acum01CreditoIPEDdan = 0;
                        actCertDiv.Acum31ConDevDdan = 0;
                        actCertDiv.Acum31SinDevDdan = 0;
                        actCertDiv.Acum31CreditoIPEDdan = 0;
                        actCertDiv.CreditoImpTasaEx21LirDdan = 0;
                        actCertDiv.ConCredito01NoImp = 0;
                        actCertDiv.ConCredito31NoImp = 0;
                        actCertDiv.ConCreditoIDPCVoluntarioNoImp = 0;
                        actCertDiv.SinCreditoNoImp = 0;
                        actCertDiv.Acum01SinDevNoImp = 0;
                        actCertDiv.Acum01ConDevNoImp = 0;
                        actCertDiv.Acum01CreditoIPENoImp = 0;
                        actCertDiv.Acum31ConDevNoImp = 0;
                        actCertDiv.Acum31SinDevNoImp = 0;
                        actCertDiv.Acum31CreditoIPENoImp = 0;
                        actCertDiv.CreditoImpTasaEx21LirNoImp  = 0;

                    }
                    // Each combined bucket is the Ddan part plus the NoImp part, so the split has
                    // to be final before these lines. On long? operands, a null part makes the sum
                    // null.
                    actCertDiv.ConCredito01 = actCertDiv.ConCredito01Ddan + actCertDiv.ConCredito01NoImp;
                    actCertDiv.ConCredito31 = actCertDiv.ConCredito31Ddan + actCertDiv.ConCredito31NoImp;
                    actCertDiv.ConCreditoIDPCVoluntario = actCertDiv.ConCreditoIDPCVoluntarioDdan + actCertDiv.ConCreditoIDPCVoluntarioNoImp;
                    actCertDiv.SinCredito = actCertDiv.SinCreditoDdan + actCertDiv.SinCreditoNoImp;
                    actCertDiv.Acum01SinDev = actCertDiv.Acum01SinDevDdan + actCertDiv.Acum01SinDevNoImp;
                    actCertDiv.Acum01ConDev = actCertDiv.Acum01ConDevDdan + actCertDiv.Acum01ConDevNoImp;
                    actCertDiv.Acum01CreditoIPE = actCertDiv.Acum01CreditoIPEDdan + actCertDiv.Acum01CreditoIPENoImp;
                    actCertDiv.Acum31ConDev = actCertDiv.Acum31ConDevDdan + actCertDiv.Acum31ConDevNoImp;
                    actCertDiv.Acum31SinDev = actCertDiv.Acum31SinDevDdan + actCertDiv.Acum31SinDevNoImp;
                    actCertDiv.Acum31CreditoIPE = actCertDiv.Acum31CreditoIPEDdan + actCertDiv.Acum31CreditoIPENoImp;
                    
                    // Total adds the combined credit buckets, the Rentas fields and
                    // ImputacionesRap. RentasExentas and the Acum fields are not part of it, and
                    // GetValueOrDefault counts any null field as 0.
                    actCertDiv.Total =
                        actCertDiv.ConCredito01.GetValueOrDefault()
                        + actCertDiv.ConCredito31.GetValueOrDefault()
                        + actCertDiv.SinCredito.GetValueOrDefault()
                        + actCertDiv.ConCreditoIDPCVoluntario.GetValueOrDefault()
                        + actCertDiv.RentasIsFut.GetValueOrDefault()
                        + actCertDiv.ImputacionesRap.GetValueOrDefault()
                        + actCertDiv.INR.GetValueOrDefault()
                        + actCertDiv.OtrasRentas.GetValueOrDefault()
                        + actCertDiv.RentasRAP.GetValueOrDefault()
                        + actCertDiv.RentasExcesoDistrD.GetValueOrDefault()
                        + actCertDiv.RentasG31121983.GetValueOrDefault()
                        + actCertDiv.RentasCapPopu.GetValueOrDefault()
                        ;

                    // TotalDdan and TotalNoImp cover only the four base credit buckets of each
                    // side. They are the numerators of the ratios below.
                    actCertDiv.TotalDdan =
                        actCertDiv.ConCredito01Ddan.GetValueOrDefault()
                        + actCertDiv.ConCredito31Ddan.GetValueOrDefault()
                        + actCertDiv.SinCreditoDdan.GetValueOrDefault()
                        + actCertDiv.ConCreditoIDPCVoluntarioDdan.GetValueOrDefault();

                    actCertDiv.TotalNoImp =
                        actCertDiv.ConCredito01NoImp.GetValueOrDefault()
                        + actCertDiv.ConCredito31NoImp.GetValueOrDefault()
                        + actCertDiv.SinCreditoNoImp.GetValueOrDefault()
                        + actCertDiv.ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault();

                    // Example: TotalDdan 200 and TotalNoImp 300 over Total 1000 give ratios 0.2
                    // and 0.3. When Total is zero or negative, the ratios from this partner's
                    // previous IsFut row are kept.
                    if (actCertDiv.Total > 0)
                    {
                        ddanProporcion = (Convert.ToDecimal(actCertDiv.TotalDdan) / Convert.ToDecimal(actCertDiv.Total));
                        noImpProporcion = (Convert.ToDecimal(actCertDiv.TotalNoImp) / Convert.ToDecimal(actCertDiv.Total));
                    }

                    // The accumulated CreditoImpTasaEx21Lir is split by those ratios. Example: 500
                    // gives 150 NoImp and 100 Ddan, so the combined field is 250, not 500.
                    actCertDiv.CreditoImpTasaEx21LirNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * noImpProporcion, 0));
                    actCertDiv.CreditoImpTasaEx21LirDdan =  Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * ddanProporcion, 0));
                    actCertDiv.CreditoImpTasaEx21Lir = actCertDiv.CreditoImpTasaEx21LirDdan.GetValueOrDefault() + actCertDiv.CreditoImpTasaEx21LirNoImp.GetValueOrDefault();

                    #endregion

                    // The row is added only after every field, including the credit split, is
                    // final.
                    listadoComposionDto.Add(actCertDiv);
                }
                ///Dividendos Imp Normal
                foreach (var dividendo in dividendoData.ListDividendoImpNormalDto.Where(x => x.PerId == perId))
                {
                    // A fresh row per ImpNormal dividend. The ratios from the IsFut loop remain in
                    // scope.
                    var actCertDiv = new ComposicionRetDivDto();
                    totalMontoImp = default(decimal);
                    // An ImpNormal share is measured against totalAcumulado. Example: MontoAct
                    // 1200 over 6000 gives 0.2. A zero totalAcumulado leaves the share at 0.
                    if (totalAcumulado != 0)
                        totalMontoImp = (decimal)dividendo.MontoAct / Convert.ToDecimal(totalAcumulado);

                    #region Se prorratean valores composición en los distintos dividendos
                    // DvaId again refers to the dividend record.
                    actCertDiv.DvaId = dividendo.DvaId;
                    actCertDiv.IdPersona = perId;
                    // Every bucket here, including ImputacionesRap and the Ddan and NoImp parts,
                    // uses the same share. IsFut rows use a separate factor for these.
                    actCertDiv.RentasExentas = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExentas) * totalMontoImp, 0));
                    actCertDiv.INR = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.INR) * totalMontoImp, 0));
                    actCertDiv.OtrasRentas = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.OtrasRentas) * totalMontoImp, 0));
                    // RentasRAP is assigned only in ImpNormal and asset-execution rows.
                    actCertDiv.RentasRAP = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasRAP) * totalMontoImp, 0));
                    // RentasIsFut is taken from RentasIsFutNormal. Example: 15000 times 0.2 gives
                    // 3000.
                    actCertDiv.RentasIsFut = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasIsFutNormal) * totalMontoImp, 0));
                    actCertDiv.ImputacionesRap = Convert.ToInt64(Math.Round(Convert.ToDecimal(libroRapBll.TotalMontoImputado) * totalMontoImp, 0));
                    actCertDiv.RentasExcesoDistrD = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExcesoDistrD) * totalMontoImp, 0));
                    actCertDiv.RentasG31121983 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasG31121983) * totalMontoImp, 0));
                    actCertDiv.RentasCapPopu = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasCapPopu) * totalMontoImp, 0));
                    // Example: a Ddan ConCredito01 of 8000 times 0.2 gives 1600 for this dividend.
                    actCertDiv.ConCredito01Ddan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito01) * totalMontoImp, 0));
                    actCertDiv.ConCredito31Ddan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito31) * totalMontoImp, 0));
                    actCertDiv.ConCreditoIDPCVoluntarioDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCreditoIDPCVoluntario) * totalMontoImp, 0));
                    actCertDiv.SinCreditoDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.SinCredito) * totalMontoImp, 0));
                    actCertDiv.Acum01SinDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01SinDev) * totalMontoImp, 0));
                    actCertDiv.Acum01ConDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01ConDev) * totalMontoImp, 0));
                    actCertDiv.Acum01CreditoIPEDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01CreditoIPE) * totalMontoImp, 0));
                    actCertDiv.Acum31ConDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31ConDev) * totalMontoImp, 0));
                    actCertDiv.Acum31SinDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31SinDev) * totalMontoImp, 0));
                    actCertDiv.Acum31CreditoIPEDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31CreditoIPE) * totalMontoImp, 0));
                    // The CreditoImpTasaEx21Lir parts do not use this dividend's share. They use
                    // the ratios left by the partner's IsFut rows, so every ImpNormal row of that
                    // partner gets the same two amounts.
                    actCertDiv.CreditoImpTasaEx21LirDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * ddanProporcion, 0));
                    
                    // NoImp buckets scaled by the same ImpNormal share as the Ddan buckets.
                    actCertDiv.ConCredito01NoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito01) * totalMontoImp, 0));
                    actCertDiv.ConCredito31NoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito31) * totalMontoImp, 0));
                    actCertDiv.ConCreditoIDPCVoluntarioNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCreditoIDPCVoluntario) * totalMontoImp, 0));
                    actCertDiv.SinCreditoNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.SinCredito) * totalMontoImp, 0));
                    actCertDiv.Acum01SinDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01SinDev) * totalMontoImp, 0));
                    actCertDiv.Acum01ConDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01ConDev) * totalMontoImp, 0));
                    actCertDiv.Acum01CreditoIPENoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01CreditoIPE) * totalMontoImp, 0));
                    actCertDiv.Acum31ConDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31ConDev) * totalMontoImp, 0));
                    actCertDiv.Acum31SinDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31SinDev) * totalMontoImp, 0));
                    actCertDiv.Acum31CreditoIPENoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31CreditoIPE) * totalMontoImp, 0));
                    actCertDiv.CreditoImpTasaEx21LirNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * noImpProporcion, 0));

                    // The same combination rule as in IsFut rows: the combined value is the Ddan
                    // part plus the NoImp part.
                    actCertDiv.ConCredito01 = actCertDiv.ConCredito01Ddan + actCertDiv.ConCredito01NoImp;
                    actCertDiv.ConCredito31 = actCertDiv.ConCredito31Ddan + actCertDiv.ConCredito31NoImp;
                    actCertDiv.ConCreditoIDPCVoluntario = actCertDiv.ConCreditoIDPCVoluntarioDdan + actCertDiv.ConCreditoIDPCVoluntarioNoImp;
                    actCertDiv.SinCredito = actCertDiv.SinCreditoDdan + actCertDiv.SinCreditoNoImp;
                    actCertDiv.Acum01SinDev = actCertDiv.Acum01SinDevDdan + actCertDiv.Acum01SinDevNoImp;
                    actCertDiv.Acum01ConDev = actCertDiv.Acum01ConDevDdan + actCertDiv.Acum01ConDevNoImp;
                    actCertDiv.Acum01CreditoIPE = actCertDiv.Acum01CreditoIPEDdan + actCertDiv.Acum01CreditoIPENoImp;
                    actCertDiv.Acum31ConDev = actCertDiv.Acum31ConDevDdan + actCertDiv.Acum31ConDevNoImp;
                    actCertDiv.Acum31SinDev = actCertDiv.Acum31SinDevDdan + actCertDiv.Acum31SinDevNoImp;
                    actCertDiv.Acum31CreditoIPE = actCertDiv.Acum31CreditoIPEDdan + actCertDiv.Acum31CreditoIPENoImp;
                    // The combined CreditoImpTasaEx21Lir treats a missing part as 0.
                    actCertDiv.CreditoImpTasaEx21Lir = actCertDiv.CreditoImpTasaEx21LirDdan.GetValueOrDefault() + actCertDiv.CreditoImpTasaEx21LirNoImp.GetValueOrDefault();


                    // The Total formula matches the IsFut rows, with RentasExentas and the Acum
                    // fields again left out.
                    actCertDiv.Total =
                       actCertDiv.ConCredito01.GetValueOrDefault()
                       + actCertDiv.ConCredito31.GetValueOrDefault()
                       + actCertDiv.SinCredito.GetValueOrDefault()
                       + actCertDiv.ConCreditoIDPCVoluntario.GetValueOrDefault()
                       + actCertDiv.RentasIsFut.GetValueOrDefault()
                       + actCertDiv.ImputacionesRap.GetValueOrDefault()
                       + actCertDiv.INR.GetValueOrDefault()
                       + actCertDiv.OtrasRentas.GetValueOrDefault()
                       + actCertDiv.RentasRAP.GetValueOrDefault()
                       + actCertDiv.RentasExcesoDistrD.GetValueOrDefault()
                       + actCertDiv.RentasG31121983.GetValueOrDefault()
                       + actCertDiv.RentasCapPopu.GetValueOrDefault()
                       ;
                    #endregion

                    // ImpNormal rows share listadoComposionDto with IsFut rows.
                    listadoComposionDto.Add(actCertDiv);
                }

                // The partner's asset-execution records are prorated like ImpNormal dividends, but
                // on Monto and into their own list.
                foreach (var dividendo in ejecucionBienesData.ListEjecucionBienesDto.Where(x => x.IdPersona == perId))
                {
                    // A fresh row per asset-execution record.
                    var actCertDiv = new ComposicionRetDivDto();
                    totalMontoImp = default(decimal);
                    // Example: Monto 600 over a totalAcumulado of 6000 gives a share of 0.1. A
                    // zero total leaves it at 0.
                    if (totalAcumulado != 0)
                        totalMontoImp = (decimal)dividendo.Monto / Convert.ToDecimal(totalAcumulado);

                    #region Se prorratean valores composición en los distintos dividendos
                    // In this list DvaId holds the execution record's Id.
                    actCertDiv.DvaId = dividendo.Id;
                    actCertDiv.IdPersona = perId;
                    actCertDiv.RentasExentas = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExentas) * totalMontoImp, 0));
                    actCertDiv.INR = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.INR) * totalMontoImp, 0));
                    actCertDiv.OtrasRentas = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.OtrasRentas) * totalMontoImp, 0));
                    actCertDiv.RentasRAP = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasRAP) * totalMontoImp, 0));
                    actCertDiv.RentasIsFut = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasIsFutNormal) * totalMontoImp, 0));
                    actCertDiv.ImputacionesRap = Convert.ToInt64(Math.Round(Convert.ToDecimal(libroRapBll.TotalMontoImputado) * totalMontoImp, 0));
                    actCertDiv.RentasExcesoDistrD = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExcesoDistrD) * totalMontoImp, 0));
                    actCertDiv.RentasG31121983 = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasG31121983) * totalMontoImp, 0));
                    actCertDiv.RentasCapPopu = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasCapPopu) * totalMontoImp, 0));
                    actCertDiv.ConCredito01Ddan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito01) * totalMontoImp, 0));
                    actCertDiv.ConCredito31Ddan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito31) * totalMontoImp, 0));
                    actCertDiv.ConCreditoIDPCVoluntarioDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCreditoIDPCVoluntario) * totalMontoImp, 0));
                    actCertDiv.SinCreditoDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.SinCredito) * totalMontoImp, 0));
                    actCertDiv.Acum01SinDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01SinDev) * totalMontoImp, 0));
                    actCertDiv.Acum01ConDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01ConDev) * totalMontoImp, 0));
                    actCertDiv.Acum01CreditoIPEDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01CreditoIPE) * totalMontoImp, 0));
                    actCertDiv.Acum31ConDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31ConDev) * totalMontoImp, 0));
                    actCertDiv.Acum31SinDevDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31SinDev) * totalMontoImp, 0));
                    actCertDiv.Acum31CreditoIPEDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31CreditoIPE) * totalMontoImp, 0));
                    // As in ImpNormal rows, the CreditoImpTasaEx21Lir parts come from the ratios
                    // carried over from the partner's IsFut rows.
                    actCertDiv.CreditoImpTasaEx21LirDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * ddanProporcion, 0));

                    actCertDiv.ConCredito01NoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito01) * totalMontoImp, 0));
                    actCertDiv.ConCredito31NoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito31) * totalMontoImp, 0));
                    actCertDiv.ConCreditoIDPCVoluntarioNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCreditoIDPCVoluntario) * totalMontoImp, 0));
                    actCertDiv.SinCreditoNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.SinCredito) * totalMontoImp, 0));
                    actCertDiv.Acum01SinDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01SinDev) * totalMontoImp, 0));
                    actCertDiv.Acum01ConDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01ConDev) * totalMontoImp, 0));
                    actCertDiv.Acum01CreditoIPENoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01CreditoIPE) * totalMontoImp, 0));
                    actCertDiv.Acum31ConDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31ConDev) * totalMontoImp, 0));
                    actCertDiv.Acum31SinDevNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31SinDev) * totalMontoImp, 0));
                    actCertDiv.Acum31CreditoIPENoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31CreditoIPE) * totalMontoImp, 0));
                    // The NoImp part of CreditoImpTasaEx21Lir uses noImpProporcion, so the split
                    // is the same on every non-IsFut row of this partner.
                    actCertDiv.CreditoImpTasaEx21LirNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * noImpProporcion, 0));

                    // Combined buckets are the Ddan part plus the NoImp part, as in the dividend
                    // loops.
                    actCertDiv.ConCredito01 = actCertDiv.ConCredito01Ddan + actCertDiv.ConCredito01NoImp;
                    actCertDiv.ConCredito31 = actCertDiv.ConCredito31Ddan + actCertDiv.ConCredito31NoImp;
                    actCertDiv.ConCreditoIDPCVoluntario = actCertDiv.ConCreditoIDPCVoluntarioDdan + actCertDiv.ConCreditoIDPCVoluntarioNoImp;
                    actCertDiv.SinCredito = actCertDiv.SinCreditoDdan + actCertDiv.SinCreditoNoImp;
                    actCertDiv.Acum01SinDev = actCertDiv.Acum01SinDevDdan + actCertDiv.Acum01SinDevNoImp;
                    actCertDiv.Acum01ConDev = actCertDiv.Acum01ConDevDdan + actCertDiv.Acum01ConDevNoImp;
                    actCertDiv.Acum01CreditoIPE = actCertDiv.Acum01CreditoIPEDdan + actCertDiv.Acum01CreditoIPENoImp;
                    actCertDiv.Acum31ConDev = actCertDiv.Acum31ConDevDdan + actCertDiv.Acum31ConDevNoImp;
                    actCertDiv.Acum31SinDev = actCertDiv.Acum31SinDevDdan + actCertDiv.Acum31SinDevNoImp;
                    actCertDiv.Acum31CreditoIPE = actCertDiv.Acum31CreditoIPEDdan + actCertDiv.Acum31CreditoIPENoImp;
                    actCertDiv.CreditoImpTasaEx21Lir = actCertDiv.CreditoImpTasaEx21LirDdan.GetValueOrDefault() + actCertDiv.CreditoImpTasaEx21LirNoImp.GetValueOrDefault();


                    // Same Total formula as the dividend rows.
                    actCertDiv.Total =
                       actCertDiv.ConCredito01.GetValueOrDefault()
                       + actCertDiv.ConCredito31.GetValueOrDefault()
                       + actCertDiv.SinCredito.GetValueOrDefault()
                       + actCertDiv.ConCreditoIDPCVoluntario.GetValueOrDefault()
                       + actCertDiv.RentasIsFut.GetValueOrDefault()
                       + actCertDiv.ImputacionesRap.GetValueOrDefault()
                       + actCertDiv.INR.GetValueOrDefault()
                       + actCertDiv.OtrasRentas.GetValueOrDefault()
                       + actCertDiv.RentasRAP.GetValueOrDefault()
                       + actCertDiv.RentasExcesoDistrD.GetValueOrDefault()
                       + actCertDiv.RentasG31121983.GetValueOrDefault()
                       + actCertDiv.RentasCapPopu.GetValueOrDefault()
                       ;
                    #endregion

                    // Kept apart from dividend rows, so the adjustment below never touches these
                    // rows.
                    listadoComposionEjecucionBienesDto.Add(actCertDiv);
                }

                // Resets the per-partner values. The sums above are assigned only when their
                // source list has entries, so without this reset a partner missing from a list
                // would inherit the previous partner's sum.
                totalTotalDividendosSociosIsFutyRap = 0;
                totalEjecucionBienesPersona = 0;
                totalAcumuladoPersona = 0;
                totalPersona = 0;
                proporcion = default(decimal);
                proporcionEjecucionBienes = default(decimal);
                totalMontoImp = default(decimal);
                
            }


            ///Ajuste
            var dto = Ajuste(ref listadoComposionDto, ref listadoComposionEjecucionBienesDto);
            // Both lists are passed by reference, so Ajuste can replace either one. A non-null
            // result is added to one row: the first of listadoComposionDto ordered by IdPersona.
            // OrderBy is stable, so among the lowest partner's rows this is the first one added.
            // First throws on an empty sequence, so a non-null result needs at least one row in
            // that list.
            if (dto != null)
            {
                //se agrega ajuste en el primer registro
                var registroActualizar = listadoComposionDto.OrderBy(x => x.IdPersona).First();
                // Each difference is added to the matching nullable field. A null on either side
                // of += leaves the field null.
                registroActualizar.Total += dto.difTotal;
                registroActualizar.ConCredito01 += dto.difConCredito01;
                registroActualizar.ConCredito31 += dto.difConCredito31;
                registroActualizar.ConCreditoIDPCVoluntario += dto.difConCreditoIDPCVoluntario;
                registroActualizar.SinCredito += dto.difSinCredito;
                registroActualizar.RentasExentas += dto.difRentasExentas;
                registroActualizar.INR += dto.difINR;
                registroActualizar.OtrasRentas += dto.difOtrasRentas;
                registroActualizar.RentasRAP += dto.difRentasRAP;
                registroActualizar.RentasIsFut += dto.difRentasIsFut;
                registroActualizar.RentasExcesoDistrD += dto.difRentasExcesoDistrD;
                registroActualizar.RentasG31121983 += dto.difRentasG31121983;
                registroActualizar.RentasCapPopu += dto.difRentasCapPopu;
                registroActualizar.Acum01SinDev += dto.difAcum01SinDev;
                registroActualizar.Acum01ConDev += dto.difAcum01ConDev;
                registroActualizar.Acum31ConDev += dto.difAcum31ConDev;
                registroActualizar.Acum31SinDev += dto.difAcum31SinDev;
                registroActualizar.Acum31CreditoIPE += dto.difAcum31CreditoIPE;
                registroActualizar.ImputacionesRap += dto.difRap;
                registroActualizar.CreditoImpTasaEx21Lir += dto.difCreditoImpTasaEx21Lir;

                // The combined fields above are adjusted directly, not recomputed from these
                // parts. After this step, combined equals Ddan plus NoImp only if Ajuste returns
                // matching differences.
                registroActualizar.ConCredito01Ddan += dto.difConCredito01Ddan;
                registroActualizar.ConCredito31Ddan += dto.difConCredito31Ddan;
                registroActualizar.ConCreditoIDPCVoluntarioDdan += dto.difConCreditoIDPCVoluntarioDdan;
                registroActualizar.SinCreditoDdan += dto.difSinCreditoDdan;
                registroActualizar.Acum01SinDevDdan += dto.difAcum01SinDevDdan;
                registroActualizar.Acum01ConDevDdan += dto.difAcum01ConDevDdan;
                registroActualizar.Acum31ConDevDdan += dto.difAcum31ConDevDdan;
                registroActualizar.Acum31SinDevDdan += dto.difAcum31SinDevDdan;
                registroActualizar.Acum31CreditoIPEDdan += dto.difAcum31CreditoIPEDdan;
                registroActualizar.CreditoImpTasaEx21LirDdan += dto.difCreditoImpTasaEx21LirDdan;

                // NoImp differences, applied to the same row as the Ddan and combined ones.
                registroActualizar.ConCredito01NoImp += dto.difConCredito01NoImp;
                registroActualizar.ConCredito31NoImp += dto.difConCredito31NoImp;
                registroActualizar.ConCreditoIDPCVoluntarioNoImp += dto.difConCreditoIDPCVoluntarioNoImp;
                registroActualizar.SinCreditoNoImp += dto.difSinCreditoNoImp;
                registroActualizar.Acum01SinDevNoImp += dto.difAcum01SinDevNoImp;
                registroActualizar.Acum01ConDevNoImp += dto.difAcum01ConDevNoImp;
                registroActualizar.Acum31ConDevNoImp += dto.difAcum31ConDevNoImp;
                registroActualizar.Acum31SinDevNoImp += dto.difAcum31SinDevNoImp;
                registroActualizar.Acum31CreditoIPENoImp += dto.difAcum31CreditoIPENoImp;
                registroActualizar.CreditoImpTasaEx21LirNoImp += dto.difCreditoImpTasaEx21LirNoImp;

            }

            #region Guardar Composiciones de certificados
            // Each list is saved only when it has rows, so a run with no partners calls neither
            // DividendosDal method.
            if (listadoComposionDto != null && listadoComposionDto.Any())
                DividendosDal.GuardarComposion(listadoComposionDto);
            if (listadoComposionEjecucionBienesDto != null && listadoComposionEjecucionBienesDto.Any())
                DividendosDal.GuardarComposionEjecucionBienes(listadoComposionEjecucionBienesDto);
            #endregion
        }
    }
}
