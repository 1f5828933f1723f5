/*
 * Splits an entity's accumulated withdrawal and dividend composition among its partners for one
 * cut-off date, then among each partner's withdrawals, and saves the result.
 * DeterminaComposicionRetirosRegimenB first totals the withdrawals for that date in retirosData's
 * ListRetirosDtoImpNormal and ListRetirosDtoIsFutDto lists. It gives each distinct partner a share
 * of the class member composionAcumRetDiv and of the related component compositions. It then
 * divides that share across the partner's IS-FUT withdrawals and then across the ImpNormal ones.
 * Along the way it mutates retirosData: the IS-FUT pass appends virtual entries to
 * ListRetirosDtoImpNormal, and in per-date mode both passes write SinCreditoNoImp back onto the
 * withdrawal objects. Finally, the differences returned by Ajuste are added to a single row and
 * the rows are saved through RetirosDal, and the anio flag chooses the totals, the factors, the
 * fields filled and the save call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;


namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class MotorRegimenBBll : MotorCalculoBaseBll, IDisposable
    {
        /// <summary>
        /// fechaCorteRet selects which withdrawals count: every list query below compares Fecha to
        /// it with exact DateTime equality, so a stored date whose time part differs is left out.
        /// With anio false the method works on historic amounts (MontoHistorico) and fills the
        /// Ddan, Rai and NoImp field groups. With anio true it takes provisional amounts from
        /// retirosData and RetirosDal, multiplies them by variacionIpc, and fills the DdanAnio,
        /// RaiAnio and NoImp groups. Nothing is returned; the results are the saved rows and the
        /// changes made to retirosData's lists.
        /// </summary>
        public void DeterminaComposicionRetirosRegimenB(DateTime fechaCorteRet, bool anio, decimal variacionIpc)
        {
            // Partner ids from both lists for the cut-off date, duplicates included. The partner
            // loop goes over the Distinct ids, so a partner with several withdrawals, or with
            // withdrawals in both lists, gets exactly one pass and one partner-level composition.
            List<int> listPersonas = new List<int>();
            // Cut-off totals for the ImpNormal list, the IS-FUT list and their sum. They are fixed
            // before the partner loop starts. The virtual entries that loop appends to
            // ListRetirosDtoImpNormal therefore never enter the denominator of the partner shares.
            long sumaRetiros;
            long sumaRetirosFut;
            long sumaRetirosGenerales;
            // Output rows, one per withdrawal kept: every IS-FUT withdrawal that passes the annual
            // skip, and every non-virtual ImpNormal withdrawal that passes it. Each row carries
            // the withdrawal's DtrId and the partner's IdPersona. This is the list Ajuste receives
            // and RetirosDal saves.
            List<ComposicionRetDivDto> listComposicionRetDivDto = new List<ComposicionRetDivDto>();
            // Per-partner totals declared outside the loop. They start at 0 and are reset to 0 at
            // the end of every partner iteration, so when a guarded assignment below is skipped
            // the partner sees 0, not the previous partner's amount. They are also the
            // denominators of the per-withdrawal factors in the two withdrawal loops.
            long? retiroSocio = 0;
            long? retiroSocioFut = 0;
            // Used twice per partner. It first holds the partner's share of all withdrawals, then
            // the ImpNormal loop overwrites it with each withdrawal's share of retiroSocio. The
            // partner-level value has already been applied to acumRetDivDto by then, so the reuse
            // does not change that composition.
            decimal factorSocio = 0;
            // The share of one IS-FUT withdrawal within the partner's IS-FUT total. It is reset
            // for every item, so a zero or null total gives zero amounts instead of reusing the
            // factor of an earlier item.
            decimal factorSocioFut = 0;

            // A null or empty list contributes no partners here. The two collection blocks are
            // independent, so either list alone can supply every partner of the run.
            if (retirosData.ListRetirosDtoImpNormal != null && retirosData.ListRetirosDtoImpNormal.Any())
            {
                // List.AddRange enumerates this deferred query at once. Entries appended to
                // ListRetirosDtoImpNormal later in the method therefore add no partners to
                // listPersonas.
                var personasImpNormal = retirosData.ListRetirosDtoImpNormal.Where(x => x.Fecha == fechaCorteRet).Select(x => x.PerId);
                listPersonas.AddRange(personasImpNormal);
            }

            if (retirosData.ListRetirosDtoIsFutDto != null && retirosData.ListRetirosDtoIsFutDto.Any())
            {
                var personasFut = retirosData.ListRetirosDtoIsFutDto.Where(x => x.Fecha == fechaCorteRet).Select(x => x.PerId);
                listPersonas.AddRange(personasFut);
            }

            // Per-date mode sums MontoHistorico for the exact cut-off date in each list, over the
            // same rows whose partners were just collected. When the per-partner guards below
            // pass, the partners' amounts add up to these totals, and their shares add up to 1
            // before rounding.
            if(!anio)
            {
                sumaRetiros = retirosData.ListRetirosDtoImpNormal.Where(x => x.Fecha == fechaCorteRet).Sum(x => x.MontoHistorico);
                sumaRetirosFut = retirosData.ListRetirosDtoIsFutDto.Where(x => x.Fecha == fechaCorteRet).Sum(x => x.MontoHistorico);   
            }
            else
            {
                // Annual mode takes the totals from retirosData.ObtieneRetirosProvisorios, with
                // false for the ImpNormal side and true for IS-FUT, scaled by variacionIpc. The
                // cast to long truncates toward zero: a product of 1,049.9 becomes 1,049, while
                // the per-partner amounts below go through Math.Round and would give 1,050. A
                // value outside the long range makes the cast throw OverflowException.
                sumaRetiros = (long)Convert.ToDecimal(retirosData.ObtieneRetirosProvisorios(false, fechaCorteRet) * variacionIpc);
                sumaRetirosFut = (long)Convert.ToDecimal(retirosData.ObtieneRetirosProvisorios(true, fechaCorteRet) * variacionIpc);
   
            }

            // Denominator of every partner share. Example: an ImpNormal total of 900 and an IS-FUT
            // total of 300 give 1,200.
            sumaRetirosGenerales = sumaRetiros + sumaRetirosFut;

            // Holds the amount of the virtual ImpNormal entry built for each IS-FUT withdrawal. It
            // is overwritten per item and read only right after it is set.
            long? renSinCreditoNoImpAnio = 0;

            // Everything that follows sits inside this check, including Ajuste and both save
            // calls. A cut-off date with no withdrawals in either list therefore builds no rows,
            // never calls Ajuste and saves nothing.
            if (listPersonas != null && listPersonas.Any())
            {
                // Each distinct partner gets one pass. The pass builds a partner-level composition
                // (acumRetDivDto) from the entity-level data, then one output row per IS-FUT
                // withdrawal and one per real ImpNormal withdrawal of that partner.
                foreach (var perId in listPersonas.Distinct())
                {
                    // Partner-level composition. It is never added to the output list; the two
                    // withdrawal loops only use it as the source they scale down, and they read
                    // exactly the fields set on it in this iteration.
                    var acumRetDivDto = new ComposicionRetDivDto();
                    // Partner totals per mode. In per-date mode they are the sums of the partner's
                    // MontoHistorico on the cut-off date in each list.
                    if(!anio)
                    {
                        // Runs only when ListRetirosAcumSocioImpNormal is non-null. Otherwise
                        // retiroSocio keeps the 0 it was reset to at the end of the previous
                        // partner, and the partner's ImpNormal amount counts as 0 both in its
                        // share and as the ImpNormal loop's denominator. The IS-FUT assignment
                        // below follows the same rule with ListRetirosAcumSocioIsFutDto.
                        if (retirosData.ListRetirosAcumSocioImpNormal != null)
                            retiroSocio = retirosData.ListRetirosDtoImpNormal.Where(x => x.PerId == perId && x.Fecha == fechaCorteRet).Sum(x => x.MontoHistorico);
                        if (retirosData.ListRetirosAcumSocioIsFutDto != null)
                            retiroSocioFut = retirosData.ListRetirosDtoIsFutDto.Where(x => x.PerId == perId && x.Fecha == fechaCorteRet).Sum(x => x.MontoHistorico);
                    }
                    else
                    {
                        // Annual mode gets the partner's provisional amounts from RetirosDal for
                        // this partner and date, scaled by variacionIpc and rounded to a whole
                        // number. Math.Round on a decimal rounds midpoints to even: 100.5 becomes
                        // 100 and 101.5 becomes 102.
                        retiroSocio = (long)Math.Round(Convert.ToDecimal(RetirosDal.ObtieneMontoRetirosProvisoriosSocio(false, perId, fechaCorteRet) * variacionIpc),0);
                        retiroSocioFut = (long)Math.Round(Convert.ToDecimal(RetirosDal.ObtieneMontoRetirosProvisoriosSocio(true, perId, fechaCorteRet) * variacionIpc),0);
                    }
                    
                    
                    // The partner's combined amount over both lists. Its share of the grand total
                    // scales every bucket of the entity-level compositions for this partner.
                    long? sumaRetiroSocio = retiroSocioFut + retiroSocio;

                    // factorSocio is reset first so that a zero grand total leaves a zero share
                    // instead of dividing by zero. Example: a partner amount of 300 against a
                    // total of 1,200 gives a share of 0.25.
                    factorSocio = 0;
                    if (sumaRetirosGenerales != 0)
                        factorSocio = (decimal)sumaRetiroSocio.Value / sumaRetirosGenerales;

                    // IdPersona is set on the partner-level composition here. The rows that are
                    // actually saved are the withdrawal rows built below, and those set IdPersona
                    // again.
                    acumRetDivDto.IdPersona = perId;
                    // Each bucket of composionAcumRetDiv is scaled by the partner's share and
                    // rounded on its own. Example: a Total of 10,000 at 0.25 gives 2,500, while a
                    // bucket of 10 at 0.25 gives 2.5, which rounds to 2 under round-half-to-even.
                    // Because every bucket is rounded separately, a partner's buckets need not add
                    // up to its Total, and the partners' Totals need not add up to the entity's.
                    acumRetDivDto.Total = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.Total) * factorSocio,0);
                    acumRetDivDto.AcumRestSinDev01 = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumRestSinDev01) * factorSocio,0);
                    acumRetDivDto.ConCredito01 = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.ConCredito01) * factorSocio,0);
                    acumRetDivDto.ConCredito31 = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.ConCredito31) * factorSocio,0);
                    acumRetDivDto.ConCreditoIDPCVoluntario = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.ConCreditoIDPCVoluntario) * factorSocio,0);
                    acumRetDivDto.SinCredito = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.SinCredito) * factorSocio,0);
                    acumRetDivDto.RentasExentas = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExentas) * factorSocio,0);
                    acumRetDivDto.INR = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.INR) * factorSocio,0);
                    acumRetDivDto.OtrasRentas = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.OtrasRentas) * factorSocio,0);
                    acumRetDivDto.RentasRAP = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasRAP) * factorSocio,0);
                    acumRetDivDto.RentasIsFut = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasIsFut) * factorSocio,0);
                    acumRetDivDto.RentasExcesoDistrD = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExcesoDistrD) * factorSocio,0);
                    acumRetDivDto.RentasG31121983 = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasG31121983) * factorSocio,0);
                    acumRetDivDto.RentasCapPopu = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasCapPopu) * factorSocio,0);
                    acumRetDivDto.AcumNoRestSinDev01 = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumNoRestSinDev01) * factorSocio,0);
                    acumRetDivDto.AcumNoRestConDev01 = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumNoRestConDev01) * factorSocio,0);
                    // The source properties here are AcumNoRestSinDev2020 and
                    // AcumNoRestConDev2020, while the targets are AcumNoRes2020SinDev and
                    // AcumNoRes2020ConDev. The withdrawal loops and the adjustment step read and
                    // change the target names.
                    acumRetDivDto.AcumNoRes2020SinDev = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumNoRestSinDev2020) * factorSocio,0);
                    acumRetDivDto.AcumNoRes2020ConDev = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumNoRestConDev2020) * factorSocio,0);
                    acumRetDivDto.AcumRestConDev01 = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.AcumRestConDev01) * factorSocio,0);
                    acumRetDivDto.Acum01SinDev = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum01SinDev) * factorSocio,0);
                    acumRetDivDto.Acum01ConDev = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum01ConDev) * factorSocio,0);
                    acumRetDivDto.Acum01CreditoIPE = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum01CreditoIPE) * factorSocio,0);
                    acumRetDivDto.Acum31ConDev = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum31ConDev) * factorSocio,0);
                    acumRetDivDto.Acum31SinDev = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum31SinDev) * factorSocio,0);
                    acumRetDivDto.Acum31CreditoIPE = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.Acum31CreditoIPE) * factorSocio,0);

                    // The partner's scaled CreditoImpTasaEx21Lir decides, in the check below,
                    // whether the split coefficients for that credit are computed at all.
                    acumRetDivDto.CreditoImpTasaEx21Lir = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * factorSocio, 0);
                    //DC
                    decimal cof = 0;
                    // cof and the four coefficients declared with it give each component
                    // composition's share of the combined Total of five compositions: Ddan,
                    // DdanAnio, Rai, RaiAnio and NoImp. They are reset for every partner. They
                    // stay 0 unless the partner's credit is non-zero and the combined Total is
                    // positive.
                    decimal cofanio = 0;
                    decimal cofrai = 0;
                    decimal cofraianio = 0;
                    decimal coFNoImp = 0;

                    // When the partner has no credit of this kind, the coefficients stay 0 and
                    // every credit split assigned below comes out as 0.
                    if(acumRetDivDto.CreditoImpTasaEx21Lir != 0)
                    {
                        // compDc adds the five component Totals, and requiring a positive sum
                        // protects the divisions that follow. Example: Ddan 600, DdanAnio 0, Rai
                        // 300, RaiAnio 0 and NoImp 100 give 1,000, so cof is 0.6, cofrai 0.3,
                        // coFNoImp 0.1 and the other two are 0.
                        long compDc = composionAcumRetDivDdan.Total + composionAcumRetDivDdanAnio.Total + composionAcumRetDivRai.Total + composionAcumRetDivRaiAnio.Total + composionAcumRetDivNoImp.Total;
                        if (compDc > 0) 
                        {
                            // The five coefficients share one denominator, so together they come
                            // to 1 apart from decimal rounding in the last digit. Each one is used
                            // only for the credit split of its own component group.
                            cof = Convert.ToDecimal(composionAcumRetDivDdan.Total) / Convert.ToDecimal(compDc);
                            cofanio = Convert.ToDecimal(composionAcumRetDivDdanAnio.Total) / Convert.ToDecimal(compDc);
                            cofrai = Convert.ToDecimal(composionAcumRetDivRai.Total) / Convert.ToDecimal(compDc);
                            cofraianio = Convert.ToDecimal(composionAcumRetDivRaiAnio.Total) / Convert.ToDecimal(compDc);
                            coFNoImp = Convert.ToDecimal(composionAcumRetDivNoImp.Total) / Convert.ToDecimal(compDc);                        
                        } 

                    }

                    // Per-date mode fills the Ddan, Rai and NoImp groups from
                    // composionAcumRetDivDdan, composionAcumRetDivRai and
                    // composionAcumRetDivNoImp; the Anio groups are not set here. The annual
                    // branch fills DdanAnio, RaiAnio and NoImp instead. The withdrawal loops copy
                    // the same groups for the same mode, so the branches here and there must be
                    // changed together.
                    if (!anio)
                    {
                        // Each component bucket is scaled by the same partner share as the
                        // entity-level buckets, so a partner receives the same fraction of every
                        // component, each result rounded separately.
                        acumRetDivDto.ConCredito01Ddan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito01) * factorSocio, 0);
                        acumRetDivDto.ConCredito31Ddan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito31) * factorSocio, 0);
                        acumRetDivDto.ConCreditoIDPCVoluntarioDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCreditoIDPCVoluntario) * factorSocio, 0);
                        acumRetDivDto.SinCreditoDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.SinCredito) * factorSocio, 0);
                        acumRetDivDto.Acum01SinDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01SinDev) * factorSocio,0);
                        acumRetDivDto.Acum01ConDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01ConDev) * factorSocio,0);
                        acumRetDivDto.Acum01NoRestSinDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.AcumNoRestSinDev01) * factorSocio,0);
                        acumRetDivDto.Acum01NoRestConDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.AcumNoRestConDev01) * factorSocio,0);
                        acumRetDivDto.AcumNoRes2020SinDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.AcumNoRestSinDev2020) * factorSocio, 0);
                        acumRetDivDto.AcumNoRes2020ConDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.AcumNoRestConDev2020) * factorSocio, 0);
                        acumRetDivDto.Acum01RestSinDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.AcumRestSinDev01) * factorSocio,0);
                        acumRetDivDto.Acum01RestConDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.AcumRestConDev01) * factorSocio,0);
                        acumRetDivDto.Acum01CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01CreditoIPE) * factorSocio,0);
                        acumRetDivDto.Acum31ConDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31ConDev) * factorSocio,0);
                        acumRetDivDto.Acum31SinDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31SinDev) * factorSocio,0);
                        acumRetDivDto.Acum31CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31CreditoIPE) * factorSocio,0);
                        // The Ddan credit split comes out as 0 whenever cof stayed 0, that is when
                        // the partner's own credit is 0 or the five component Totals do not add up
                        // to a positive number.
                        acumRetDivDto.CreditoImpTasaEx21LirDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * cof,0);

                        // Rai group, scaled by the partner share in the same way. Its RaiAnio
                        // counterparts are filled only in the annual branch.
                        acumRetDivDto.ConCredito01Rai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.ConCredito01) * factorSocio,0);
                        acumRetDivDto.ConCredito31Rai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.ConCredito31) * factorSocio,0);
                        acumRetDivDto.ConCreditoIDPCVoluntarioRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.ConCreditoIDPCVoluntario) * factorSocio,0);
                        acumRetDivDto.SinCreditoRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.SinCredito) * factorSocio,0);
                        acumRetDivDto.Acum01NoRestSinDevRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.AcumNoRestSinDev01) * factorSocio,0);
                        acumRetDivDto.Acum01NoRestConDevRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.AcumNoRestConDev01) * factorSocio,0);
                        acumRetDivDto.AcumNoRes2020SinDevRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.AcumNoRestSinDev2020) * factorSocio, 0);
                        acumRetDivDto.AcumNoRes2020ConDevRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.AcumNoRestConDev2020) * factorSocio, 0);
                        acumRetDivDto.Acum01RestSinDevRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.AcumRestSinDev01) * factorSocio,0);
                        acumRetDivDto.Acum01RestConDevRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.AcumRestConDev01) * factorSocio,0);
                        acumRetDivDto.Acum01SinDevRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.Acum01SinDev) * factorSocio,0);
                        acumRetDivDto.Acum01ConDevRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.Acum01ConDev) * factorSocio,0);
                        acumRetDivDto.Acum01CreditoIPERai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.Acum01CreditoIPE) * factorSocio,0);
                        acumRetDivDto.Acum31ConDevRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.Acum31ConDev) * factorSocio,0);
                        acumRetDivDto.Acum31SinDevRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.Acum31SinDev) * factorSocio,0);
                        acumRetDivDto.Acum31CreditoIPERai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRai.Acum31CreditoIPE) * factorSocio,0);
                        // cofrai is 0 under the same conditions as cof, which makes this split 0
                        // as well.
                        acumRetDivDto.CreditoImpTasaEx21LirRai = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * cofrai,0);

                        // The NoImp group is filled in both modes from composionAcumRetDivNoImp.
                        // In per-date mode its SinCreditoNoImp is later divided per withdrawal and
                        // written back onto each withdrawal object.
                        acumRetDivDto.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito01) * factorSocio,0);
                        acumRetDivDto.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito31) * factorSocio,0);
                        acumRetDivDto.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCreditoIDPCVoluntario) * factorSocio, 0);
                        acumRetDivDto.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.SinCredito) * factorSocio, 0);
                        acumRetDivDto.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01SinDev) * factorSocio, 0);
                        acumRetDivDto.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01ConDev) * factorSocio, 0);
                        acumRetDivDto.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01CreditoIPE) * factorSocio, 0);
                        acumRetDivDto.AcumNoRes2020SinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestSinDev2020) * factorSocio, 0);
                        acumRetDivDto.AcumNoRes2020ConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestConDev2020) * factorSocio, 0);
                        acumRetDivDto.Acum01NoRestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestSinDev01) * factorSocio, 0);
                        acumRetDivDto.Acum01NoRestConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestConDev01) * factorSocio, 0);
                        acumRetDivDto.Acum01RestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumRestSinDev01) * factorSocio, 0);
                        acumRetDivDto.Acum01RestConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumRestConDev01) * factorSocio, 0);
                        acumRetDivDto.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31ConDev) * factorSocio, 0);
                        acumRetDivDto.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31SinDev) * factorSocio, 0);
                        acumRetDivDto.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31CreditoIPE) * factorSocio, 0);
                        // coFNoImp follows the same zero rule as the other coefficients, so this
                        // split is 0 for a partner without this credit.
                        acumRetDivDto.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * coFNoImp,0);

                    }
                    else
                    {
                        // Annual mode fills the RaiAnio fields from composionAcumRetDivRaiAnio.
                        // The SinCredito bucket of this group is stored in SinCreditoNoRaiAnio,
                        // and both withdrawal loops read that same property name.
                        acumRetDivDto.ConCredito01RaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.ConCredito01) * factorSocio, 0);
                        acumRetDivDto.ConCredito31RaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.ConCredito31) * factorSocio, 0);
                        acumRetDivDto.ConCreditoIDPCVoluntarioRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.ConCreditoIDPCVoluntario) * factorSocio, 0);
                        acumRetDivDto.SinCreditoNoRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.SinCredito) * factorSocio, 0);
                        acumRetDivDto.Acum01NoRestConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumNoRestConDev01) * factorSocio, 0);
                        acumRetDivDto.Acum01NoRestSinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumNoRestSinDev01) * factorSocio, 0);
                        acumRetDivDto.AcumNoRes2020SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumNoRestSinDev2020) * factorSocio, 0);
                        acumRetDivDto.AcumNoRes2020ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumNoRestConDev2020) * factorSocio, 0);
                        acumRetDivDto.Acum01RestConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumRestConDev01) * factorSocio, 0);
                        acumRetDivDto.Acum01RestSinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumRestSinDev01) * factorSocio, 0);
                        acumRetDivDto.Acum01SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum01SinDev) * factorSocio, 0);
                        acumRetDivDto.Acum01ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum01ConDev) * factorSocio, 0);
                        acumRetDivDto.Acum01CreditoIPERaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum01CreditoIPE) * factorSocio, 0);
                        acumRetDivDto.Acum31ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum31ConDev) * factorSocio, 0);
                        acumRetDivDto.Acum31SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum31SinDev) * factorSocio, 0);
                        acumRetDivDto.Acum31CreditoIPERaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum31CreditoIPE) * factorSocio, 0);
                        // cofraianio is 0 under the same conditions as cof, so this split is then
                        // 0 as well.
                        acumRetDivDto.CreditoImpTasaEx21LirRaiAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * cofraianio, 0);

                        // DdanAnio fields come from composionAcumRetDivDdanAnio, scaled by the
                        // same partner share and rounded per bucket.
                        acumRetDivDto.ConCredito01DdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.ConCredito01) * factorSocio,0);
                        acumRetDivDto.ConCredito31DdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.ConCredito31) * factorSocio,0);
                        acumRetDivDto.ConCreditoIDPCVoluntarioDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.ConCreditoIDPCVoluntario) * factorSocio,0);
                        acumRetDivDto.SinCreditoDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.SinCredito) * factorSocio,0);
                        acumRetDivDto.Acum01NoRestConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumNoRestConDev01) * factorSocio,0);
                        acumRetDivDto.Acum01NoRestSinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumNoRestSinDev01) * factorSocio,0);
                        acumRetDivDto.AcumNoRes2020SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumNoRestSinDev2020) * factorSocio, 0);
                        acumRetDivDto.AcumNoRes2020ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumNoRestConDev2020) * factorSocio, 0);
                        acumRetDivDto.Acum01RestConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumRestConDev01) * factorSocio,0);
                        acumRetDivDto.Acum01RestSinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumRestSinDev01) * factorSocio,0);
                        acumRetDivDto.Acum01SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum01SinDev) * factorSocio,0);
                        acumRetDivDto.Acum01ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum01ConDev) * factorSocio,0);
                        acumRetDivDto.Acum01CreditoIPEDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum01CreditoIPE) * factorSocio,0);
                        acumRetDivDto.Acum31ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum31ConDev) * factorSocio,0);
                        acumRetDivDto.Acum31SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum31SinDev) * factorSocio,0);
                        acumRetDivDto.Acum31CreditoIPEDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum31CreditoIPE) * factorSocio,0);
                        // cofanio follows the same zero rule as the other coefficients.
                        acumRetDivDto.CreditoImpTasaEx21LirDdanAnio = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * cofanio,0);

                        // The same NoImp computation as in the per-date branch, repeated so that
                        // annual rows also carry the NoImp group.
                        acumRetDivDto.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito01) * factorSocio, 0);
                        acumRetDivDto.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito31) * factorSocio, 0);
                        acumRetDivDto.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCreditoIDPCVoluntario) * factorSocio, 0);
                        acumRetDivDto.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.SinCredito) * factorSocio, 0);
                        acumRetDivDto.Acum01NoRestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestSinDev01) * factorSocio, 0);
                        acumRetDivDto.Acum01NoRestConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestConDev01) * factorSocio, 0);
                        acumRetDivDto.AcumNoRes2020SinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestSinDev2020) * factorSocio, 0);
                        acumRetDivDto.AcumNoRes2020ConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumNoRestConDev2020) * factorSocio, 0);
                        acumRetDivDto.Acum01RestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumRestSinDev01) * factorSocio, 0);
                        acumRetDivDto.Acum01RestConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.AcumRestConDev01) * factorSocio, 0);
                        acumRetDivDto.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01SinDev) * factorSocio, 0);
                        acumRetDivDto.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01ConDev) * factorSocio, 0);
                        acumRetDivDto.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01CreditoIPE) * factorSocio, 0);
                        acumRetDivDto.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31ConDev) * factorSocio, 0);
                        acumRetDivDto.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31SinDev) * factorSocio, 0);
                        acumRetDivDto.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31CreditoIPE) * factorSocio, 0);
                        acumRetDivDto.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * coFNoImp,0);
                    }


                    #region Retiros por socio IsFut

                    // Splits the partner's composition across its IS-FUT withdrawals on the
                    // cut-off date. This loop must run before the ImpNormal loop: it appends
                    // virtual entries to ListRetirosDtoImpNormal, and the ImpNormal loop then
                    // leaves them out of the output by their Virtual flag. Appending to that list
                    // here does not disturb this enumeration, which runs over
                    // ListRetirosDtoIsFutDto.
                    foreach (var itemRetIsFut in retirosData.ListRetirosDtoIsFutDto.Where(x => x.PerId == perId && x.Fecha == fechaCorteRet))
                    {

                        /* 002 27-02-2016   Cuando es declaracion anual omitir los retiros IS-FUT de tipo rentas 31/12/83 */
                        if (anio == true && (itemRetIsFut.SinCreditoNoImp == 0 || itemRetIsFut.SinCreditoNoImp == null))
                        { continue; }

                        // One output row per IS-FUT withdrawal, linked back to the withdrawal
                        // through DtrId.
                        var acumRetDiv = new ComposicionRetDivDto();
                        // In per-date mode the factor is the item's MontoHistorico over the
                        // partner's IS-FUT total: 250 of 1,000 gives 0.25. In annual mode it is
                        // the item's SinCreditoNoImp times variacionIpc, rounded, over the annual
                        // partner total: 400 at 1.05 gives 420, and 420 of 840 gives 0.5.
                        factorSocioFut = 0;
                        // By C#'s dangling-else rule, the first else belongs to the !anio test and
                        // the second to the zero-or-null test, so a zero or null retiroSocioFut
                        // leaves factorSocioFut at 0. The annual skip above guarantees that
                        // SinCreditoNoImp is non-null when the annual formula casts it to decimal.
                        if (!(retiroSocioFut == 0 || retiroSocioFut == null))
                            if (!anio)
                                factorSocioFut = (decimal)itemRetIsFut.MontoHistorico / Convert.ToDecimal(retiroSocioFut);
                            else
                                factorSocioFut = (Math.Round((decimal)itemRetIsFut.SinCreditoNoImp * variacionIpc,0) / Convert.ToDecimal(retiroSocioFut));
                        else
                            if (retiroSocioFut != null && (retiroSocioFut != 0))
                            factorSocioFut = (decimal)itemRetIsFut.MontoHistorico / Convert.ToDecimal(retiroSocioFut);

                        // DtrId ties the row to its withdrawal and IdPersona to its partner. The
                        // adjustment step later chooses its target row by IdPersona.
                        acumRetDiv.DtrId = itemRetIsFut.DtrId;
                        acumRetDiv.IdPersona = perId;
                        // Every partner-level bucket is scaled by the withdrawal's share and
                        // rounded again, so amounts go through two separate roundings on the way
                        // from the entity totals. Example: a partner Total of 2,500 at 0.25 gives
                        // 625 exactly, while a partner bucket of 3 at 0.5 gives 1.5, which rounds
                        // to 2 under round-half-to-even.
                        acumRetDiv.Total = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Total) * factorSocioFut,0);
                        acumRetDiv.ConCredito01 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01) * factorSocioFut,0);
                        acumRetDiv.ConCredito31 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31) * factorSocioFut,0);
                        acumRetDiv.ConCreditoIDPCVoluntario = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntario) * factorSocioFut,0);
                        acumRetDiv.SinCredito = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCredito) * factorSocioFut,0);
                        acumRetDiv.RentasExentas = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.RentasExentas) * factorSocioFut,0);
                        acumRetDiv.INR = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.INR) * factorSocioFut,0);
                        acumRetDiv.OtrasRentas = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.OtrasRentas) * factorSocioFut,0);
                        acumRetDiv.RentasRAP = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.RentasRAP) * factorSocioFut,0);
                        acumRetDiv.RentasIsFut = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.RentasIsFut) * factorSocioFut,0);
                        acumRetDiv.RentasExcesoDistrD = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.RentasExcesoDistrD) * factorSocioFut,0);
                        acumRetDiv.RentasG31121983 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.RentasG31121983) * factorSocioFut,0);
                        acumRetDiv.RentasCapPopu = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.RentasCapPopu) * factorSocioFut,0);
                        acumRetDiv.AcumNoRes2020SinDev = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020SinDev)*factorSocioFut,0);
                        acumRetDiv.AcumNoRes2020ConDev = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020ConDev) * factorSocioFut,0);
                        acumRetDiv.AcumNoRestSinDev01 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRestSinDev01) * factorSocioFut,0);
                        acumRetDiv.AcumNoRestConDev01 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRestConDev01) * factorSocioFut,0);
                        acumRetDiv.AcumRestSinDev01 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumRestSinDev01) * factorSocioFut,0);
                        acumRetDiv.AcumRestConDev01 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumRestConDev01) * factorSocioFut,0);
                        acumRetDiv.Acum01SinDev = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDev) * factorSocioFut,0);
                        acumRetDiv.Acum01ConDev = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDev) * factorSocioFut,0);
                        acumRetDiv.Acum01CreditoIPE = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPE) * factorSocioFut,0);
                        acumRetDiv.Acum31ConDev = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDev) * factorSocioFut,0);
                        acumRetDiv.Acum31SinDev = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDev) * factorSocioFut,0);
                        acumRetDiv.Acum31CreditoIPE = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPE) * factorSocioFut,0);

                        // The partner's CreditoImpTasaEx21Lir, already scaled by the partner
                        // share, is divided among the withdrawals with the same factor as every
                        // other bucket.
                        acumRetDiv.CreditoImpTasaEx21Lir = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21Lir) * factorSocioFut, 0);

                        acumRetDiv.ImputacionesRap = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ImputacionesRap) * factorSocioFut, 0);

                        // Only the groups that the partner-level branch of the same mode filled
                        // are copied. That means Ddan, Rai and NoImp here, and DdanAnio, RaiAnio
                        // and NoImp in the annual branch.
                        if (!anio)
                        {
                            acumRetDiv.ConCredito01Ddan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01Ddan) * factorSocioFut,0);
                            acumRetDiv.ConCredito31Ddan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31Ddan) * factorSocioFut,0);
                            acumRetDiv.ConCreditoIDPCVoluntarioDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntarioDdan) * factorSocioFut,0);
                            acumRetDiv.SinCreditoDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCreditoDdan) * factorSocioFut,0);
                            acumRetDiv.Acum01NoRestSinDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestSinDevDdan) * factorSocioFut,0);
                            acumRetDiv.Acum01NoRestConDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestConDevDdan) * factorSocioFut,0);
                            acumRetDiv.Acum01RestSinDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestSinDevDdan) * factorSocioFut,0);
                            acumRetDiv.Acum01RestConDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestConDevDdan) * factorSocioFut,0);
                            acumRetDiv.Acum01SinDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDevDdan) * factorSocioFut,0);
                            acumRetDiv.Acum01ConDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDevDdan) * factorSocioFut,0);
                            acumRetDiv.Acum01CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPEDdan) * factorSocioFut,0);
                            acumRetDiv.Acum31ConDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDevDdan) * factorSocioFut,0);
                            acumRetDiv.Acum31SinDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDevDdan) * factorSocioFut,0);
                            acumRetDiv.Acum31CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPEDdan) * factorSocioFut,0);
                            // The Ddan credit split from the partner level, including its zero
                            // case, carries through to each withdrawal in proportion to the
                            // factor.
                            acumRetDiv.CreditoImpTasaEx21LirDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21LirDdan) * factorSocioFut, 0);

                            acumRetDiv.ConCredito01Rai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01Rai) * factorSocioFut,0);
                            acumRetDiv.ConCredito31Rai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31Rai) * factorSocioFut,0);
                            acumRetDiv.ConCreditoIDPCVoluntarioRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntarioRai) * factorSocioFut,0);
                            acumRetDiv.SinCreditoRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCreditoRai) * factorSocioFut,0);
                            acumRetDiv.Acum01NoRestSinDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestSinDevRai) * factorSocioFut,0);
                            acumRetDiv.Acum01NoRestConDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestConDevRai) * factorSocioFut,0);
                            acumRetDiv.Acum01RestSinDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestSinDevRai) * factorSocioFut,0);
                            acumRetDiv.Acum01RestConDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestConDevRai) * factorSocioFut,0);
                            acumRetDiv.Acum01SinDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDevRai) * factorSocioFut,0);
                            acumRetDiv.Acum01ConDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDevRai) * factorSocioFut,0);
                            acumRetDiv.Acum01CreditoIPERai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPERai) * factorSocioFut,0);
                            acumRetDiv.Acum31ConDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDevRai) * factorSocioFut,0);
                            acumRetDiv.Acum31SinDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDevRai) * factorSocioFut,0);
                            acumRetDiv.Acum31CreditoIPERai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPERai) * factorSocioFut,0);
                            acumRetDiv.CreditoImpTasaEx21LirRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21LirRai) * factorSocioFut, 0);

                            acumRetDiv.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01NoImp) * factorSocioFut,0);
                            acumRetDiv.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31NoImp) * factorSocioFut, 0);
                            acumRetDiv.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntarioNoImp) * factorSocioFut, 0);
                            acumRetDiv.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCreditoNoImp) * factorSocioFut, 0);

                            // Writes this withdrawal's SinCreditoNoImp share back onto the IS-FUT
                            // item itself. The annual mode reads this same property, both to skip
                            // items and as the numerator of its factor.
                            itemRetIsFut.SinCreditoNoImp = acumRetDiv.SinCreditoNoImp;

                            acumRetDiv.Acum01NoRestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestSinDevNoImp) * factorSocioFut,0);
                            acumRetDiv.Acum01NoRestConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestConDevNoImp) * factorSocioFut,0);
                            acumRetDiv.Acum01RestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestSinDevNoImp) * factorSocioFut,0);
                            acumRetDiv.Acum01RestConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestConDevNoImp)* factorSocioFut, 0);
                            acumRetDiv.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDevNoImp) * factorSocioFut,0);
                            acumRetDiv.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDevNoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPENoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDevNoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDevNoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPENoImp) * factorSocioFut, 0);
                            acumRetDiv.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21LirNoImp) * factorSocioFut, 0);
                        }
                        else
                        {
                            // Annual mode scales the DdanAnio, RaiAnio and NoImp groups, including
                            // their AcumNoRes2020 fields, by the same per-withdrawal factor.
                            acumRetDiv.ConCredito01DdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01DdanAnio) * factorSocioFut, 0);
                            acumRetDiv.ConCredito31DdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31DdanAnio) * factorSocioFut, 0);
                            acumRetDiv.ConCreditoIDPCVoluntarioDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntarioDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.SinCreditoDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCreditoDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01NoRestSinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestSinDevDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01NoRestConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestConDevDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01RestSinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestSinDevDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01RestConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestConDevDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDevDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDevDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01CreditoIPEDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPEDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum31ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDevDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum31SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDevDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum31CreditoIPEDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPEDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.CreditoImpTasaEx21LirDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21LirDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.AcumNoRes2020SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020SinDevDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.AcumNoRes2020ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020ConDevDdanAnio) * factorSocioFut, 0);
                            acumRetDiv.ConCredito01RaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01RaiAnio) * factorSocioFut, 0);
                            acumRetDiv.ConCredito31RaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31RaiAnio) * factorSocioFut, 0);
                            acumRetDiv.ConCreditoIDPCVoluntarioRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntarioRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.SinCreditoNoRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCreditoNoRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01NoRestSinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestSinDevRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01NoRestConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestConDevRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01RestSinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestSinDevRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01RestConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestConDevRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDevRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDevRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum01CreditoIPERaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPERaiAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum31ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDevRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum31SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDevRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.Acum31CreditoIPERaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPERaiAnio) * factorSocioFut, 0);
                            acumRetDiv.CreditoImpTasaEx21LirRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21LirRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.AcumNoRes2020SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020SinDevRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.AcumNoRes2020ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020ConDevRaiAnio) * factorSocioFut, 0);
                            acumRetDiv.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01NoImp) * factorSocioFut, 0);
                            acumRetDiv.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31NoImp) * factorSocioFut, 0);
                            acumRetDiv.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntarioNoImp) * factorSocioFut, 0);
                            acumRetDiv.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCreditoNoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum01NoRestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestSinDevNoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum01NoRestConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestConDevNoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum01RestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestSinDevNoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum01RestConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestConDevNoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDevNoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDevNoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPENoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDevNoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDevNoImp) * factorSocioFut, 0);
                            acumRetDiv.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPENoImp) * factorSocioFut, 0);
                            acumRetDiv.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21LirNoImp) * factorSocioFut, 0);
                            acumRetDiv.AcumNoRes2020SinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020SinDevNoImp) * factorSocioFut, 0);
                            acumRetDiv.AcumNoRes2020ConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020ConDevNoImp) * factorSocioFut, 0);
                        }
                            
                        // This withdrawal's portion of the class member saldoRetDivIsFutNoImp,
                        // rounded to a whole number. It is computed in both modes and becomes the
                        // amount of the virtual ImpNormal entry built next.
                        renSinCreditoNoImpAnio = (long)Math.Round(Convert.ToDecimal(saldoRetDivIsFutNoImp) * factorSocioFut, 0);

                        // Appends a synthetic ImpNormal withdrawal for the partner with Virtual
                        // set. Only PerId, MontoHistorico and Virtual are assigned here, so Fecha,
                        // DtrId and every other property keep whatever RetirosDto gives them by
                        // default. If such an entry matches the ImpNormal loop's filter, its
                        // factor and row are still computed there, but the Virtual check keeps the
                        // row out of the output. The entry stays in ListRetirosDtoImpNormal after
                        // the method returns.
                        var item = new RetirosDto();
                        item.PerId = perId;
                        item.MontoHistorico = renSinCreditoNoImpAnio.Value;
                        item.Virtual = true;
                        retirosData.ListRetirosDtoImpNormal.Add(item);
                        // Every IS-FUT withdrawal that passes the annual skip adds a row, even one
                        // whose factor is 0 and whose amounts are therefore all 0.
                        listComposicionRetDivDto.Add(acumRetDiv);
                    }

                    #endregion Retiros por socio IsFut

                    // The same split for the partner's ImpNormal withdrawals on the cut-off date,
                    // with factorSocio now reused as each withdrawal's share of retiroSocio.
                    foreach (var itemRetImpNormal in retirosData.ListRetirosDtoImpNormal.Where(x => x.PerId == perId && x.Fecha == fechaCorteRet))
                    {
                            
                        /* 002 27-02-2016   Cuando es declaracion anual omitir los retiros IS-NORMAL de tipo rentas 31/12/83 */
                        if (anio == true && (itemRetImpNormal.SinCreditoNoImp == 0 || itemRetImpNormal.SinCreditoNoImp == null))
                        { continue; }

                        // Candidate row for this ImpNormal withdrawal. The Virtual check at the
                        // end of the iteration decides whether it is kept.
                        var acumRetDiv = new ComposicionRetDivDto();

                        // In per-date mode the factor is MontoHistorico over retiroSocio; in
                        // annual mode it is SinCreditoNoImp times variacionIpc, rounded, over
                        // retiroSocio. A zero or null retiroSocio leaves the factor at 0, as in
                        // the IS-FUT loop. Example: withdrawals of 600 and 300 against 900 give
                        // about 0.667 and 0.333, and a partner Total of 2,700 becomes 1,800 and
                        // 900 after rounding.
                        factorSocio = 0;
                        if (!(retiroSocio==0 ||retiroSocio==null))
                            if(!anio)
                                factorSocio = (decimal)itemRetImpNormal.MontoHistorico / Convert.ToDecimal(retiroSocio);
                            else
                                factorSocio = (Math.Round((decimal)itemRetImpNormal.SinCreditoNoImp * variacionIpc,0) / Convert.ToDecimal(retiroSocio));
                        else
                            if (retiroSocio != null && (retiroSocio != 0))
                                factorSocio = (decimal)itemRetImpNormal.MontoHistorico / Convert.ToDecimal(retiroSocio);

                        // The same field-by-field scaling as the IS-FUT loop, using factorSocio,
                        // which at this point is the withdrawal's share and no longer the
                        // partner's.
                        acumRetDiv.DtrId = itemRetImpNormal.DtrId;
                        acumRetDiv.IdPersona = perId;
                        acumRetDiv.Total = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Total) * factorSocio,0);
                        acumRetDiv.ConCredito01 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01) * factorSocio,0);
                        acumRetDiv.ConCredito31 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31) * factorSocio,0);
                        acumRetDiv.ConCreditoIDPCVoluntario = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntario) * factorSocio,0);
                        acumRetDiv.SinCredito = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCredito) * factorSocio, 0);
                        acumRetDiv.RentasExentas = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.RentasExentas) * factorSocio,0);
                        acumRetDiv.INR = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.INR) * factorSocio, 0);
                        acumRetDiv.OtrasRentas = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.OtrasRentas) * factorSocio, 0);
                        acumRetDiv.RentasRAP = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.RentasRAP) * factorSocio, 0);
                        acumRetDiv.RentasIsFut = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.RentasIsFut) * factorSocio, 0);
                        acumRetDiv.RentasExcesoDistrD = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.RentasExcesoDistrD) * factorSocio, 0);
                        acumRetDiv.RentasG31121983 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.RentasG31121983) * factorSocio, 0);
                        acumRetDiv.RentasCapPopu = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.RentasCapPopu) * factorSocio, 0);
                        acumRetDiv.AcumNoRes2020SinDev = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020SinDev) * factorSocio, 0);
                        acumRetDiv.AcumNoRes2020ConDev = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020ConDev) * factorSocio,0);
                        acumRetDiv.AcumNoRestSinDev01 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRestSinDev01) * factorSocio,0);
                        acumRetDiv.AcumNoRestConDev01 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRestConDev01) * factorSocio,0);
                        acumRetDiv.AcumRestSinDev01 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumRestSinDev01) * factorSocio,0);
                        acumRetDiv.AcumRestConDev01 = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumRestConDev01) * factorSocio,0);
                        acumRetDiv.Acum01SinDev = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDev) * factorSocio,0);
                        acumRetDiv.Acum01ConDev = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDev) * factorSocio,0);
                        acumRetDiv.Acum01CreditoIPE = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPE) * factorSocio,0);
                        acumRetDiv.Acum31ConDev = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDev) * factorSocio,0);
                        acumRetDiv.Acum31SinDev = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDev) * factorSocio,0);
                        acumRetDiv.Acum31CreditoIPE = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPE) * factorSocio, 0);

                        acumRetDiv.CreditoImpTasaEx21Lir = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21Lir) * factorSocio, 0);

                        // ImputacionesRap is scaled from the partner-level composition like every
                        // other bucket; the partner-level steps above do not assign it.
                        acumRetDiv.ImputacionesRap = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ImputacionesRap) * factorSocio,0);

                        // Again copies only the groups that the partner-level branch filled for
                        // this mode.
                        if (!anio)
                        {
                            acumRetDiv.ConCredito01Ddan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01Ddan) * factorSocio, 0);
                            acumRetDiv.ConCredito31Ddan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31Ddan) * factorSocio, 0);
                            acumRetDiv.ConCreditoIDPCVoluntarioDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntarioDdan) * factorSocio, 0);
                            acumRetDiv.SinCreditoDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCreditoDdan) * factorSocio, 0);
                            acumRetDiv.Acum01NoRestConDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestConDevDdan) * factorSocio, 0);
                            acumRetDiv.Acum01NoRestSinDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestSinDevDdan) * factorSocio, 0);
                            acumRetDiv.AcumNoRes2020SinDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020SinDevDdan) * factorSocio, 0);
                            acumRetDiv.AcumNoRes2020ConDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020ConDevDdan) * factorSocio, 0);
                            acumRetDiv.Acum01RestConDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestConDevDdan) * factorSocio, 0);
                            acumRetDiv.Acum01RestSinDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestSinDevDdan) * factorSocio, 0);
                            acumRetDiv.Acum01SinDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDevDdan) * factorSocio, 0);
                            acumRetDiv.Acum01ConDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDevDdan) * factorSocio, 0);
                            acumRetDiv.Acum01CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPEDdan) * factorSocio, 0);
                            acumRetDiv.Acum31ConDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDevDdan) * factorSocio, 0);
                            acumRetDiv.Acum31SinDevDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDevDdan) * factorSocio, 0);
                            acumRetDiv.Acum31CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPEDdan) * factorSocio, 0);
                            acumRetDiv.CreditoImpTasaEx21LirDdan = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21LirDdan) * factorSocio,0);

                            acumRetDiv.ConCredito01Rai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01Rai) * factorSocio, 0);
                            acumRetDiv.ConCredito31Rai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31Rai) * factorSocio, 0);
                            acumRetDiv.ConCreditoIDPCVoluntarioRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntarioRai) * factorSocio, 0);
                            acumRetDiv.SinCreditoRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCreditoRai) * factorSocio, 0);
                            acumRetDiv.Acum01NoRestConDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestConDevRai) * factorSocio, 0);
                            acumRetDiv.Acum01NoRestSinDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestSinDevRai) * factorSocio, 0);
                            acumRetDiv.AcumNoRes2020SinDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020SinDevRai) * factorSocio, 0);
                            acumRetDiv.AcumNoRes2020ConDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020ConDevRai) * factorSocio, 0);
                            acumRetDiv.Acum01RestConDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestConDevRai) * factorSocio, 0);
                            acumRetDiv.Acum01RestSinDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestSinDevRai) * factorSocio, 0);
                            acumRetDiv.Acum01SinDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDevRai) * factorSocio, 0);
                            acumRetDiv.Acum01ConDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDevRai) * factorSocio, 0);
                            acumRetDiv.Acum01CreditoIPERai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPERai) * factorSocio, 0);
                            acumRetDiv.Acum31ConDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDevRai) * factorSocio, 0);
                            acumRetDiv.Acum31SinDevRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDevRai) * factorSocio, 0);
                            acumRetDiv.Acum31CreditoIPERai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPERai) * factorSocio,0);
                            acumRetDiv.CreditoImpTasaEx21LirRai = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21LirRai) * factorSocio, 0);

                            acumRetDiv.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01NoImp) * factorSocio, 0);
                            acumRetDiv.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31NoImp) * factorSocio, 0);
                            acumRetDiv.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntarioNoImp) * factorSocio, 0);
                            acumRetDiv.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCreditoNoImp) * factorSocio, 0);

                            // Writes the withdrawal's SinCreditoNoImp share back onto the
                            // ImpNormal item, mirroring the IS-FUT loop. Virtual entries that
                            // reach this point are updated too, even though their rows are
                            // discarded below.
                            itemRetImpNormal.SinCreditoNoImp = acumRetDiv.SinCreditoNoImp;

                            acumRetDiv.Acum01NoRestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestSinDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum01NoRestConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestConDevNoImp) * factorSocio, 0);
                            acumRetDiv.AcumNoRes2020SinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020SinDevNoImp) * factorSocio, 0);
                            acumRetDiv.AcumNoRes2020ConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020ConDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum01RestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestSinDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum01RestConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestConDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPENoImp) * factorSocio, 0);
                            acumRetDiv.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPENoImp) * factorSocio, 0);
                            acumRetDiv.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21LirNoImp) * factorSocio, 0);
                        }
                        else
                        {
                            // Annual mode scales the DdanAnio, RaiAnio and NoImp groups, including
                            // their AcumNoRes2020 fields, by the withdrawal's share.
                            acumRetDiv.ConCredito01DdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01DdanAnio)*factorSocio,0);
                            acumRetDiv.ConCredito31DdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31DdanAnio) * factorSocio,0);
                            acumRetDiv.ConCreditoIDPCVoluntarioDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntarioDdanAnio) * factorSocio,0);
                            acumRetDiv.SinCreditoDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCreditoDdanAnio) * factorSocio,0);
                            acumRetDiv.Acum01NoRestSinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestSinDevDdanAnio) * factorSocio, 0);
                            acumRetDiv.Acum01NoRestConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestConDevDdanAnio) * factorSocio, 0);
                            acumRetDiv.AcumNoRes2020SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020SinDevDdanAnio) * factorSocio, 0);
                            acumRetDiv.AcumNoRes2020ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020ConDevDdanAnio) * factorSocio, 0);
                            acumRetDiv.Acum01RestSinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestSinDevDdanAnio) * factorSocio, 0);
                            acumRetDiv.Acum01RestConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestConDevDdanAnio)*factorSocio,0);
                            acumRetDiv.Acum01SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDevDdanAnio)*factorSocio,0);
                            acumRetDiv.Acum01ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDevDdanAnio)*factorSocio,0);
                            acumRetDiv.Acum01CreditoIPEDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPEDdanAnio)*factorSocio,0);
                            acumRetDiv.Acum31ConDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDevDdanAnio)*factorSocio,0);
                            acumRetDiv.Acum31SinDevDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDevDdanAnio)*factorSocio,0);
                            acumRetDiv.Acum31CreditoIPEDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPEDdanAnio)* factorSocio, 0);
                            acumRetDiv.CreditoImpTasaEx21LirDdanAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21LirDdanAnio) * factorSocio, 0);
                            acumRetDiv.ConCredito01RaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01RaiAnio)* factorSocio, 0);
                            acumRetDiv.ConCredito31RaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31RaiAnio) * factorSocio, 0);
                            acumRetDiv.ConCreditoIDPCVoluntarioRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntarioRaiAnio) * factorSocio, 0);
                            acumRetDiv.SinCreditoNoRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCreditoNoRaiAnio) * factorSocio, 0);
                            acumRetDiv.Acum01NoRestSinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestSinDevRaiAnio) * factorSocio, 0);
                            acumRetDiv.Acum01NoRestConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestConDevRaiAnio) * factorSocio, 0);
                            acumRetDiv.AcumNoRes2020SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020SinDevRaiAnio) * factorSocio, 0);
                            acumRetDiv.AcumNoRes2020ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020ConDevRaiAnio) * factorSocio, 0);
                            acumRetDiv.Acum01RestSinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestSinDevRaiAnio) * factorSocio, 0);
                            acumRetDiv.Acum01RestConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestConDevRaiAnio) * factorSocio, 0);
                            acumRetDiv.Acum01SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDevRaiAnio) * factorSocio, 0);
                            acumRetDiv.Acum01ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDevRaiAnio) * factorSocio, 0);
                            acumRetDiv.Acum01CreditoIPERaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPERaiAnio) * factorSocio, 0);
                            acumRetDiv.Acum31ConDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDevRaiAnio) * factorSocio, 0);
                            acumRetDiv.Acum31SinDevRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDevRaiAnio) * factorSocio, 0);
                            acumRetDiv.Acum31CreditoIPERaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPERaiAnio) * factorSocio, 0);
                            acumRetDiv.CreditoImpTasaEx21LirRaiAnio = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21LirRaiAnio) * factorSocio, 0);
                            acumRetDiv.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito01NoImp) * factorSocio, 0);
                            acumRetDiv.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCredito31NoImp) * factorSocio, 0);
                            acumRetDiv.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.ConCreditoIDPCVoluntarioNoImp) * factorSocio, 0);
                            acumRetDiv.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.SinCreditoNoImp) * factorSocio, 0);
                            acumRetDiv.Acum01NoRestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestSinDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum01NoRestConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01NoRestConDevNoImp) * factorSocio, 0);
                            acumRetDiv.AcumNoRes2020SinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020SinDevNoImp) * factorSocio, 0);
                            acumRetDiv.AcumNoRes2020ConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.AcumNoRes2020ConDevNoImp) * factorSocio,0);
                            acumRetDiv.Acum01RestSinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestSinDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum01RestConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01RestConDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01SinDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01ConDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum01CreditoIPENoImp) * factorSocio, 0);
                            acumRetDiv.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31ConDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31SinDevNoImp) * factorSocio, 0);
                            acumRetDiv.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.Acum31CreditoIPENoImp) * factorSocio, 0);
                            acumRetDiv.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(acumRetDivDto.CreditoImpTasaEx21LirNoImp) * factorSocio, 0);
                        }

                        // Virtual entries appended by the IS-FUT loop are dropped here. Each real
                        // ImpNormal withdrawal that passed the annual skip adds one row, and
                        // virtual ones add none.
                        if (!itemRetImpNormal.Virtual) 
                            listComposicionRetDivDto.Add(acumRetDiv);
                    }
                    // Resets both partner totals. If a guarded assignment is skipped for the next
                    // partner, that partner then starts from 0 rather than from this partner's
                    // amounts.
                    retiroSocioFut = 0;
                    retiroSocio = 0;
                }
                
                #region Ajuste
                // Both lists go to Ajuste by ref, so Ajuste may replace listComposicionRetDivDto
                // itself. The emptiness check, the row choice and the save below all use whatever
                // list it leaves behind.
                List<ComposicionRetDivDto> listaCorreccionActual = new List<ComposicionRetDivDto>();

                var ajste = Ajuste(ref listComposicionRetDivDto, ref listaCorreccionActual);
                // A null result skips the correction but not the save below.
                if (ajste != null)
                {
                    // The list can be empty, for example when every withdrawal was skipped in
                    // annual mode or every ImpNormal entry was virtual. This check is needed
                    // because First throws InvalidOperationException on an empty sequence.
                    if (listComposicionRetDivDto.Any())
                    {
                        // The whole correction goes onto one row: the row with the lowest
                        // IdPersona. OrderBy is stable, so when that partner has several rows it
                        // is the first of them in list order. The row is changed in place, so the
                        // list that is saved carries the correction.
                        var itemDiff = listComposicionRetDivDto.OrderBy(x => x.IdPersona).First();

                        // Each dif value returned by Ajuste is added to the matching field. A row
                        // can receive amounts in groups its mode never filled, such as the Anio
                        // fields in per-date mode, whenever Ajuste returns a non-zero difference
                        // for them.
                        itemDiff.Total = itemDiff.Total + ajste.difTotal;
                        itemDiff.ConCredito01 = itemDiff.ConCredito01 + ajste.difConCredito01;
                        itemDiff.ConCredito31 = itemDiff.ConCredito31 + ajste.difConCredito31;
                        itemDiff.ConCreditoIDPCVoluntario = itemDiff.ConCreditoIDPCVoluntario + ajste.difConCreditoIDPCVoluntario;
                        itemDiff.SinCredito = itemDiff.SinCredito + ajste.difSinCredito;
                        itemDiff.RentasExentas = itemDiff.RentasExentas + ajste.difRentasExentas;
                        itemDiff.INR = itemDiff.INR + ajste.difINR;
                        itemDiff.OtrasRentas = itemDiff.OtrasRentas + ajste.difOtrasRentas;
                        itemDiff.RentasRAP = itemDiff.RentasRAP + ajste.difRentasRAP;
                        itemDiff.RentasIsFut = itemDiff.RentasIsFut + ajste.difRentasIsFut;
                        itemDiff.RentasExcesoDistrD = itemDiff.RentasExcesoDistrD + ajste.difRentasExcesoDistrD;
                        itemDiff.RentasG31121983 = itemDiff.RentasG31121983 + ajste.difRentasG31121983;
                        itemDiff.RentasCapPopu = itemDiff.RentasCapPopu + ajste.difRentasCapPopu;
                        // The AcumNoRes2020 differences for every component group (Rai, Ddan,
                        // NoImp, RaiAnio, DdanAnio and the base fields) are applied together here
                        // in both modes.
                        itemDiff.AcumNoRes2020SinDevRai = itemDiff.AcumNoRes2020SinDevRai + ajste.difAcumNoRes2020SinDevRai;
                        itemDiff.AcumNoRes2020ConDevRai = itemDiff.AcumNoRes2020ConDevRai + ajste.difAcumNoRes2020ConDevRai;
                        itemDiff.AcumNoRes2020SinDevDdan = itemDiff.AcumNoRes2020SinDevDdan + ajste.difAcumNoRes2020SinDevDdan;
                        itemDiff.AcumNoRes2020ConDevDdan = itemDiff.AcumNoRes2020ConDevDdan + ajste.difAcumNoRes2020ConDevDdan;
                        itemDiff.AcumNoRes2020SinDev= itemDiff.AcumNoRes2020SinDev+ajste.difAcumNoRes2020SinDev;
                        itemDiff.AcumNoRes2020ConDev = itemDiff.AcumNoRes2020ConDev + ajste.difAcumNoRes2020ConDev;
                        itemDiff.AcumNoRes2020SinDevNoImp= itemDiff.AcumNoRes2020SinDevNoImp+ajste.difAcumNoRes2020SinDevNoImp;
                        itemDiff.AcumNoRes2020ConDevNoImp = itemDiff.AcumNoRes2020ConDevNoImp + ajste.difAcumNoRes2020ConDevNoImp;
                        itemDiff.AcumNoRes2020SinDevRaiAnio= itemDiff.AcumNoRes2020SinDevRaiAnio+ajste.difAcumNoRes2020SinDevRaiAnio;
                        itemDiff.AcumNoRes2020ConDevRaiAnio = itemDiff.AcumNoRes2020ConDevRaiAnio + ajste.difAcumNoRes2020ConDevRaiAnio;
                        itemDiff.AcumNoRes2020SinDevDdanAnio= itemDiff.AcumNoRes2020SinDevDdanAnio+ajste.difAcumNoRes2020SinDevDdanAnio;
                        itemDiff.AcumNoRes2020ConDevDdanAnio = itemDiff.AcumNoRes2020ConDevDdanAnio + ajste.difAcumNoRes2020ConDevDdanAnio;
                        // These pairings map difAcum01NoRestSinDev to AcumNoRestSinDev01, and the
                        // other Rest and NoRest differences the same way, so searching by one name
                        // does not find the other.
                        itemDiff.AcumNoRestSinDev01 = itemDiff.AcumNoRestSinDev01 + ajste.difAcum01NoRestSinDev;
                        itemDiff.AcumNoRestConDev01 = itemDiff.AcumNoRestConDev01 + ajste.difAcum01NoRestConDev;
                        itemDiff.AcumRestConDev01 = itemDiff.AcumRestConDev01 + ajste.difAcum01RestConDev;
                        itemDiff.AcumRestSinDev01 = itemDiff.AcumRestSinDev01 + ajste.difAcum01RestSinDev;
                        itemDiff.Acum01CreditoIPE = itemDiff.Acum01CreditoIPE + ajste.difAcum01CreditoIPE;
                        itemDiff.Acum01SinDev = itemDiff.Acum01SinDev + ajste.difAcum01SinDev;
                        itemDiff.Acum01ConDev = itemDiff.Acum01ConDev + ajste.difAcum01ConDev;
                        itemDiff.Acum31ConDev = itemDiff.Acum31ConDev + ajste.difAcum31ConDev;
                        itemDiff.Acum31SinDev = itemDiff.Acum31SinDev + ajste.difAcum31SinDev;
                        itemDiff.Acum31CreditoIPE = itemDiff.Acum31CreditoIPE + ajste.difAcum31CreditoIPE;

                        // The base CreditoImpTasaEx21Lir adjustment, applied separately from the
                        // component credit splits that follow in each group.
                        itemDiff.CreditoImpTasaEx21Lir = itemDiff.CreditoImpTasaEx21Lir + ajste.difCreditoImpTasaEx21Lir;

                        // Ddan group differences. In the per-date mode these are the only Ddan
                        // fields the rows received.
                        itemDiff.ConCredito01Ddan = itemDiff.ConCredito01Ddan + ajste.difConCredito01Ddan;
                        itemDiff.ConCredito31Ddan = itemDiff.ConCredito31Ddan + ajste.difConCredito31Ddan;
                        itemDiff.ConCreditoIDPCVoluntarioDdan = itemDiff.ConCreditoIDPCVoluntarioDdan + ajste.difConCreditoIDPCVoluntarioDdan;
                        itemDiff.SinCreditoDdan = itemDiff.SinCreditoDdan + ajste.difSinCreditoDdan;
                        itemDiff.Acum01NoRestConDevDdan = itemDiff.Acum01NoRestConDevDdan + ajste.difAcum01NoRestConDevDdan;
                        itemDiff.Acum01NoRestSinDevDdan = itemDiff.Acum01NoRestSinDevDdan + ajste.difAcum01NoRestSinDevDdan;
                        itemDiff.Acum01RestConDevDdan = itemDiff.Acum01RestConDevDdan + ajste.difAcum01RestConDevDdan;
                        itemDiff.Acum01RestSinDevDdan = itemDiff.Acum01RestSinDevDdan + ajste.difAcum01RestSinDevDdan;
                        itemDiff.Acum01SinDevDdan = itemDiff.Acum01SinDevDdan + ajste.difAcum01SinDevDdan;
                        itemDiff.Acum01ConDevDdan = itemDiff.Acum01ConDevDdan + ajste.difAcum01ConDevDdan;
                        itemDiff.Acum01CreditoIPEDdan = itemDiff.Acum01CreditoIPEDdan + ajste.difAcum01CreditoIPEDdan;
                        itemDiff.Acum31ConDevDdan = itemDiff.Acum31ConDevDdan + ajste.difAcum31ConDevDdan;
                        itemDiff.Acum31SinDevDdan = itemDiff.Acum31SinDevDdan + ajste.difAcum31SinDevDdan;
                        itemDiff.Acum31CreditoIPEDdan = itemDiff.Acum31CreditoIPEDdan + ajste.difAcum31CreditoIPEDdan;
                        itemDiff.CreditoImpTasaEx21LirDdan = itemDiff.CreditoImpTasaEx21LirDdan + ajste.difCreditoImpTasaEx21LirDdan;

                        // Rai group differences, applied field by field in the same way.
                        itemDiff.ConCredito01Rai = itemDiff.ConCredito01Rai + ajste.difConCredito01Rai;
                        itemDiff.ConCredito31Rai = itemDiff.ConCredito31Rai + ajste.difConCredito31Rai;
                        itemDiff.ConCreditoIDPCVoluntarioRai = itemDiff.ConCreditoIDPCVoluntarioRai + ajste.difConCreditoIDPCVoluntarioRai;
                        itemDiff.SinCreditoRai = itemDiff.SinCreditoRai + ajste.difSinCreditoRai;
                        itemDiff.Acum01NoRestConDevRai = itemDiff.Acum01NoRestConDevRai + ajste.difAcum01NoRestConDevRai;
                        itemDiff.Acum01NoRestSinDevRai = itemDiff.Acum01NoRestSinDevRai + ajste.difAcum01NoRestSinDevRai;
                        itemDiff.Acum01RestConDevRai = itemDiff.Acum01RestConDevRai + ajste.difAcum01RestConDevRai;
                        itemDiff.Acum01RestSinDevRai = itemDiff.Acum01RestSinDevRai + ajste.difAcum01RestSinDevRai;
                        itemDiff.Acum01SinDevRai = itemDiff.Acum01SinDevRai + ajste.difAcum01SinDevRai;
                        itemDiff.Acum01ConDevRai = itemDiff.Acum01ConDevRai + ajste.difAcum01ConDevRai;
                        itemDiff.Acum01CreditoIPERai = itemDiff.Acum01CreditoIPERai + ajste.difAcum01CreditoIPERai;
                        itemDiff.Acum31ConDevRai = itemDiff.Acum31ConDevRai + ajste.difAcum31ConDevRai;
                        itemDiff.Acum31SinDevRai = itemDiff.Acum31SinDevRai + ajste.difAcum31SinDevRai;
                        itemDiff.Acum31CreditoIPERai = itemDiff.Acum31CreditoIPERai + ajste.difAcum31CreditoIPERai;
                        itemDiff.CreditoImpTasaEx21LirRai = itemDiff.CreditoImpTasaEx21LirRai + ajste.difCreditoImpTasaEx21LirRai;

                        // NoImp group differences. The NoImp group is filled in both modes, so
                        // these apply to rows of either kind.
                        itemDiff.ConCredito01NoImp = itemDiff.ConCredito01NoImp + ajste.difConCredito01NoImp;
                        itemDiff.ConCredito31NoImp = itemDiff.ConCredito31NoImp + ajste.difConCredito31NoImp;
                        itemDiff.ConCreditoIDPCVoluntarioNoImp = itemDiff.ConCreditoIDPCVoluntarioNoImp + ajste.difConCreditoIDPCVoluntarioNoImp;
                        itemDiff.SinCreditoNoImp = itemDiff.SinCreditoNoImp + ajste.difSinCreditoNoImp;
                        itemDiff.Acum01NoRestConDevNoImp = itemDiff.Acum01NoRestConDevNoImp + ajste.difAcum01NoRestConDevNoImp;
                        itemDiff.Acum01NoRestSinDevNoImp = itemDiff.Acum01NoRestSinDevNoImp + ajste.difAcum01NoRestSinDevNoImp;
                        itemDiff.Acum01RestConDevNoImp = itemDiff.Acum01RestConDevNoImp + ajste.difAcum01RestConDevNoImp;
                        itemDiff.Acum01RestSinDevNoImp = itemDiff.Acum01RestSinDevNoImp + ajste.difAcum01RestSinDevNoImp;
                        itemDiff.Acum01SinDevNoImp = itemDiff.Acum01SinDevNoImp + ajste.difAcum01SinDevNoImp;
                        itemDiff.Acum01ConDevNoImp = itemDiff.Acum01ConDevNoImp + ajste.difAcum01ConDevNoImp;
                        itemDiff.Acum01CreditoIPENoImp = itemDiff.Acum01CreditoIPENoImp + ajste.difAcum01CreditoIPENoImp;
                        itemDiff.Acum31ConDevNoImp = itemDiff.Acum31ConDevNoImp + ajste.difAcum31ConDevNoImp;
                        itemDiff.Acum31SinDevNoImp = itemDiff.Acum31SinDevNoImp + ajste.difAcum31SinDevNoImp;
                        itemDiff.Acum31CreditoIPENoImp = itemDiff.Acum31CreditoIPENoImp + ajste.difAcum31CreditoIPENoImp;
                        itemDiff.CreditoImpTasaEx21LirNoImp = itemDiff.CreditoImpTasaEx21LirNoImp + ajste.difCreditoImpTasaEx21LirNoImp;

                        // DdanAnio group differences, which match fields filled only in annual
                        // mode.
                        itemDiff.ConCredito01DdanAnio = itemDiff.ConCredito01DdanAnio + ajste.difConCredito01DdanAnio;
                        itemDiff.ConCredito31DdanAnio = itemDiff.ConCredito31DdanAnio + ajste.difConCredito31DdanAnio;
                        itemDiff.ConCreditoIDPCVoluntarioDdanAnio = itemDiff.ConCreditoIDPCVoluntarioDdanAnio + ajste.difConCreditoIDPCVoluntarioDdanAnio;
                        itemDiff.SinCreditoDdanAnio = itemDiff.SinCreditoDdanAnio + ajste.difSinCreditoDdanAnio;
                        itemDiff.Acum01NoRestConDevDdanAnio = itemDiff.Acum01NoRestConDevDdanAnio + ajste.difAcum01NoRestConDevDdanAnio;
                        itemDiff.Acum01NoRestSinDevDdanAnio = itemDiff.Acum01NoRestSinDevDdanAnio + ajste.difAcum01NoRestSinDevDdanAnio;
                        itemDiff.Acum01RestSinDevDdanAnio = itemDiff.Acum01RestSinDevDdanAnio + ajste.difAcum01RestSinDevDdanAnio;
                        itemDiff.Acum01RestConDevDdanAnio = itemDiff.Acum01RestConDevDdanAnio + ajste.difAcum01RestConDevDdanAnio;
                        itemDiff.Acum01CreditoIPEDdanAnio = itemDiff.Acum01CreditoIPEDdanAnio + ajste.difAcum01CreditoIPEDdanAnio;
                        itemDiff.Acum01SinDevDdanAnio = itemDiff.Acum01SinDevDdanAnio + ajste.difAcum01SinDevDdanAnio;
                        itemDiff.Acum01ConDevDdanAnio = itemDiff.Acum01ConDevDdanAnio + ajste.difAcum01ConDevDdanAnio;
                        itemDiff.Acum31ConDevDdanAnio = itemDiff.Acum31ConDevDdanAnio + ajste.difAcum31ConDevDdanAnio;
                        itemDiff.Acum31SinDevDdanAnio = itemDiff.Acum31SinDevDdanAnio + ajste.difAcum31SinDevDdanAnio;
                        itemDiff.Acum31CreditoIPEDdanAnio = itemDiff.Acum31CreditoIPEDdanAnio + ajste.difAcum31CreditoIPEDdanAnio;
                        itemDiff.CreditoImpTasaEx21LirDdanAnio = itemDiff.CreditoImpTasaEx21LirDdanAnio + ajste.difCreditoImpTasaEx21LirDdanAnio;

                        // RaiAnio group differences. Here the SinCredito field adjusted is
                        // SinCreditoRaiAnio, while the loops above filled SinCreditoNoRaiAnio.
                        itemDiff.ConCredito01RaiAnio = itemDiff.ConCredito01RaiAnio + ajste.difConCredito01RaiAnio;
                        itemDiff.ConCredito31RaiAnio = itemDiff.ConCredito31RaiAnio + ajste.difConCredito31RaiAnio;
                        itemDiff.ConCreditoIDPCVoluntarioRaiAnio = itemDiff.ConCreditoIDPCVoluntarioRaiAnio + ajste.difConCreditoIDPCVoluntarioRaiAnio;
                        itemDiff.SinCreditoRaiAnio = itemDiff.SinCreditoRaiAnio + ajste.difSinCreditoRaiAnio;
                        itemDiff.Acum01NoRestConDevRaiAnio = itemDiff.Acum01NoRestConDevRaiAnio + ajste.difAcum01NoRestConDevRaiAnio;
                        itemDiff.Acum01NoRestSinDevRaiAnio = itemDiff.Acum01NoRestSinDevRaiAnio + ajste.difAcum01NoRestSinDevRaiAnio;
                        itemDiff.Acum01RestSinDevRaiAnio = itemDiff.Acum01RestSinDevRaiAnio + ajste.difAcum01RestSinDevRaiAnio;
                        itemDiff.Acum01RestConDevRaiAnio = itemDiff.Acum01RestConDevRaiAnio + ajste.difAcum01RestConDevRaiAnio;
                        itemDiff.Acum01CreditoIPERaiAnio = itemDiff.Acum01CreditoIPERaiAnio + ajste.difAcum01CreditoIPERaiAnio;
                        itemDiff.Acum01SinDevRaiAnio = itemDiff.Acum01SinDevRaiAnio + ajste.difAcum01SinDevRaiAnio;
                        itemDiff.Acum01ConDevRaiAnio = itemDiff.Acum01ConDevRaiAnio + ajste.difAcum01ConDevRaiAnio;
                        itemDiff.Acum31ConDevRaiAnio = itemDiff.Acum31ConDevRaiAnio + ajste.difAcum31ConDevRaiAnio;
                        itemDiff.Acum31SinDevRaiAnio = itemDiff.Acum31SinDevRaiAnio + ajste.difAcum31SinDevRaiAnio;
                        itemDiff.Acum31CreditoIPERaiAnio = itemDiff.Acum31CreditoIPERaiAnio + ajste.difAcum31CreditoIPERaiAnio;
                        itemDiff.CreditoImpTasaEx21LirRaiAnio = itemDiff.CreditoImpTasaEx21LirRaiAnio + ajste.difCreditoImpTasaEx21LirRaiAnio;
                    }
                }

                // Per-date rows go to RetirosDal.GuardarComposionRegBInicial and annual rows to
                // RetirosDal.GuardarComposionRegBAnio. An empty list saves nothing in either mode.
                if (!anio)
                {
                    if (listComposicionRetDivDto != null && listComposicionRetDivDto.Any())
                        RetirosDal.GuardarComposionRegBInicial(listComposicionRetDivDto);
                }
                else
                {
                    if (listComposicionRetDivDto != null && listComposicionRetDivDto.Any())
                        RetirosDal.GuardarComposionRegBAnio(listComposicionRetDivDto);
                }
            }

            #endregion Ajuste
        }
    } 
}
