/*
 * Reconciles amount categories: for each one it adds up the values in two lists of composition
 * rows and subtracts that sum from an accumulated figure the orchestrator already holds. There are
 * three groups of categories, each checked against its own accumulated object:
 * composionAcumRetDiv, composionAcumRetDivDdan and composionAcumRetDivNoImp. One more imputation
 * check is made against libroRapBll.TotalMontoImputado. Only non-zero gaps are written to the
 * returned AjusteDto, so the result lists how far the rows fall short of, or exceed, the
 * accumulated values. Those accumulated objects are read here and not computed, so they have to be
 * filled before Ajuste runs.
 */
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class OrquestadorBll : IDisposable
    {
        /// <summary>
        /// Both lists are only read and neither is reassigned, so the ref modifiers leave the
        /// caller's variables untouched. A null list makes the first Sum call throw
        /// ArgumentNullException. A null element makes the selector lambda throw
        /// NullReferenceException. The rows of both lists count the same way in every category, so
        /// an item placed in either list contributes to each total once.
        /// </summary>
        private AjusteDto Ajuste(ref List<ComposicionRetDivDto> listComRetDiv, ref List<ComposicionRetDivDto> listComEjecucionBienes)
        {
            // Each dif field is assigned only when its gap is non-zero. A field that keeps the
            // value it had after construction therefore means that category matched exactly.
            AjusteDto dto = new AjusteDto();
            // LINQ Sum over nullable values skips null entries and returns 0 for an empty list.
            // The same pattern of both list sums added, then ?? 0, is repeated for every
            // category below, so a change to how totals are formed has to be made in each block.
            var totalImputacionesRap = listComRetDiv.Sum(x=>x.ImputacionesRap) + listComEjecucionBienes.Sum(x=>x.ImputacionesRap) ?? 0;

            // The gap is accumulated minus rows, so a positive value means the book holds more
            // than the rows carry. Example: TotalMontoImputado 1000 and ImputacionesRap of 600 and
            // 350 across the lists gives difRap 50. If the rows total 1020, difRap is -20.
            if ((libroRapBll.TotalMontoImputado - totalImputacionesRap) != 0)
                dto.difRap = (libroRapBll.TotalMontoImputado - totalImputacionesRap);

            // From here down to Acum31SinDev, each list property is compared with the property of
            // the same name on composionAcumRetDiv. Total is the one exception in naming only: it
            // still maps to composionAcumRetDiv.Total.
            var totalPestaña9 = listComRetDiv.Sum(x => x.Total) + listComEjecucionBienes.Sum(x=>x.Total) ?? 0;

            // The subtraction is written twice, once in the test and once in the assignment. Any
            // change to how a gap is formed must be made in both places, or a stored difference
            // could disagree with the condition that allowed it.
            if(composionAcumRetDiv.Total - totalPestaña9 != 0)
                dto.difTotal = (composionAcumRetDiv.Total - totalPestaña9);

            // ConCredito01, ConCredito31 and ConCreditoIDPCVoluntario are three separate credit
            // categories. Each is summed and compared on its own, with no cross-check between
            // them.
            var totalConCredito01 = listComRetDiv.Sum(x => x.ConCredito01) + listComEjecucionBienes.Sum(x=>x.ConCredito01) ?? 0;

            if (composionAcumRetDiv.ConCredito01 - totalConCredito01 != 0)
                dto.difConCredito01 = (composionAcumRetDiv.ConCredito01 - totalConCredito01);

            var totalConCredito31 = listComRetDiv.Sum(x => x.ConCredito31) + listComEjecucionBienes.Sum(x=>x.ConCredito31) ?? 0;

            if(composionAcumRetDiv.ConCredito31 - totalConCredito31 != 0)
                dto.difConCredito31 = (composionAcumRetDiv.ConCredito31 - totalConCredito31);
            
            var totalConCreditoIDPCVol = listComRetDiv.Sum(x => x.ConCreditoIDPCVoluntario) + listComEjecucionBienes.Sum(x=>x.ConCreditoIDPCVoluntario) ?? 0;

            if (composionAcumRetDiv.ConCreditoIDPCVoluntario - totalConCreditoIDPCVol != 0)
                dto.difConCreditoIDPCVoluntario = (composionAcumRetDiv.ConCreditoIDPCVoluntario - totalConCreditoIDPCVol);

            // On the first list the HasValue filter drops rows with no SinCredito. Sum ignores
            // null entries anyway, so both lists contribute their non-null values in the same way.
            // Example: rows of 10, null and 5 give 15 either way.
            var totalSinCredito = listComRetDiv.Where(x => x.SinCredito.HasValue).Sum(x => x.SinCredito) + listComEjecucionBienes.Sum(x=>x.SinCredito) ?? 0;

            if((composionAcumRetDiv.SinCredito - totalSinCredito) != 0)
                dto.difSinCredito = (composionAcumRetDiv.SinCredito - totalSinCredito);

            // RentasExentas, INR, OtrasRentas and RentasRAP each follow the plain pattern: the
            // list sum is set against the same-named accumulated property.
            var totalRE = listComRetDiv.Sum(x => x.RentasExentas) + listComEjecucionBienes.Sum(x=>x.RentasExentas) ?? 0;

            if (composionAcumRetDiv.RentasExentas - totalRE != 0)
                dto.difRentasExentas = (composionAcumRetDiv.RentasExentas - totalRE);

            var totalINR = listComRetDiv.Sum(x => x.INR) + listComEjecucionBienes.Sum(x=>x.INR) ?? 0;

            if (composionAcumRetDiv.INR - totalINR != 0)
                dto.difINR = (composionAcumRetDiv.INR - totalINR);

            var totalOR = listComRetDiv.Sum(x => x.OtrasRentas) + listComEjecucionBienes.Sum(x=>x.OtrasRentas) ?? 0;
            
            if (composionAcumRetDiv.OtrasRentas - totalOR != 0)
                dto.difOtrasRentas = (composionAcumRetDiv.OtrasRentas - totalOR);

            var totalRR = listComRetDiv.Sum(x => x.RentasRAP) + listComEjecucionBienes.Sum(x=>x.RentasRAP) ?? 0;
            
            if (composionAcumRetDiv.RentasRAP - totalRR != 0)
                dto.difRentasRAP = (composionAcumRetDiv.RentasRAP - totalRR);

            var totalIF = listComRetDiv.Sum(x => x.RentasIsFut) + listComEjecucionBienes.Sum(x=>x.RentasIsFut) ?? 0;
            
            // This is the only category where the accumulated side combines two properties.
            // RentasIsFut and RentasIsFutNormal are added together before the rows' RentasIsFut
            // sum is subtracted. Example: accumulated 100 and 50 with rows totalling 120 gives
            // difRentasIsFut 30. Comparing against RentasIsFut alone would report -20 instead.
            if ((composionAcumRetDiv.RentasIsFut + composionAcumRetDiv.RentasIsFutNormal) - totalIF != 0)
                dto.difRentasIsFut = ((composionAcumRetDiv.RentasIsFut + composionAcumRetDiv.RentasIsFutNormal) - totalIF);

            var totalREDistD = listComRetDiv.Sum(x => x.RentasExcesoDistrD) + listComEjecucionBienes.Sum(x=>x.RentasExcesoDistrD) ?? 0;
            
            if (composionAcumRetDiv.RentasExcesoDistrD - totalREDistD != 0)
                dto.difRentasExcesoDistrD = (composionAcumRetDiv.RentasExcesoDistrD - totalREDistD);

            // RentasG31121983 and RentasCapPopu are compared one to one, like the categories
            // above.
            var totalRG31121983 = listComRetDiv.Sum(x => x.RentasG31121983) + listComEjecucionBienes.Sum(x=>x.RentasG31121983) ?? 0;

            if(composionAcumRetDiv.RentasG31121983 - totalRG31121983 != 0)
                dto.difRentasG31121983 = (composionAcumRetDiv.RentasG31121983 - totalRG31121983);

            var totalRCPopu = listComRetDiv.Sum(x => x.RentasCapPopu) + listComEjecucionBienes.Sum(x=>x.RentasCapPopu) ?? 0;

            if(composionAcumRetDiv.RentasCapPopu - totalRCPopu != 0)
                dto.difRentasCapPopu = (composionAcumRetDiv.RentasCapPopu - totalRCPopu);

            // The Acum01 and Acum31 figures are split into SinDev, ConDev and CreditoIPE parts,
            // and each part has its own dif field. In this group only Acum01 has a CreditoIPE
            // check.
            var totalAcum01SinDev = listComRetDiv.Sum(x => x.Acum01SinDev) + listComEjecucionBienes.Sum(x=>x.Acum01SinDev) ?? 0;

            if(composionAcumRetDiv.Acum01SinDev - totalAcum01SinDev != 0)
                dto.difAcum01SinDev = (composionAcumRetDiv.Acum01SinDev - totalAcum01SinDev);

            var totalAcum01ConDev = listComRetDiv.Sum(x => x.Acum01ConDev) + listComEjecucionBienes.Sum(x=>x.Acum01ConDev) ?? 0;

            if(composionAcumRetDiv.Acum01ConDev - totalAcum01ConDev != 0)
                dto.difAcum01ConDev = (composionAcumRetDiv.Acum01ConDev - totalAcum01ConDev);

            var totalAcum01CreditoIPE = listComRetDiv.Sum(x => x.Acum01CreditoIPE) + listComEjecucionBienes.Sum(x=>x.Acum01CreditoIPE) ?? 0;
            
            if(composionAcumRetDiv.Acum01CreditoIPE - totalAcum01CreditoIPE != 0)
                dto.difAcum01CreditoIPE = (composionAcumRetDiv.Acum01CreditoIPE - totalAcum01CreditoIPE);

            var totalAcum31ConDev = listComRetDiv.Sum(x => x.Acum31ConDev) + listComEjecucionBienes.Sum(x=>x.Acum31ConDev) ?? 0;
           
            if(composionAcumRetDiv.Acum31ConDev - totalAcum31ConDev != 0)
                dto.difAcum31ConDev = (composionAcumRetDiv.Acum31ConDev - totalAcum31ConDev);

            var totalAcum31SinDev = listComRetDiv.Sum(x => x.Acum31SinDev) + listComEjecucionBienes.Sum(x=>x.Acum31SinDev) ?? 0;

            if (composionAcumRetDiv.Acum31SinDev - totalAcum31SinDev != 0)
                dto.difAcum31SinDev = (composionAcumRetDiv.Acum31SinDev - totalAcum31SinDev);


            //ddan
            var totalConCredito01Ddan = listComRetDiv.Sum(x => x.ConCredito01Ddan) + listComEjecucionBienes.Sum(x=>x.ConCredito01Ddan) ?? 0;

            // In this group the rows carry Ddan-suffixed properties, while composionAcumRetDivDdan
            // uses the unsuffixed names. Renaming either side means keeping each pair aligned by
            // hand. Results go to the Ddan-suffixed dif fields, so they never overwrite the main
            // group's results.
            if(composionAcumRetDivDdan.ConCredito01 - totalConCredito01Ddan != 0)
                dto.difConCredito01Ddan = (composionAcumRetDivDdan.ConCredito01 - totalConCredito01Ddan);

            var totalConCredito31Ddan = listComRetDiv.Sum(x => x.ConCredito31Ddan) + listComEjecucionBienes.Sum(x=>x.ConCredito31Ddan) ?? 0;

            if(composionAcumRetDivDdan.ConCredito31 - totalConCredito31Ddan != 0)
                dto.difConCredito31Ddan = (composionAcumRetDivDdan.ConCredito31 - totalConCredito31Ddan);

            var totalConCreditoIDPCVoluntarioddan = listComRetDiv.Sum(x => x.ConCreditoIDPCVoluntarioDdan) + listComEjecucionBienes.Sum(x=>x.ConCreditoIDPCVoluntarioDdan) ?? 0;
            
            if(composionAcumRetDivDdan.ConCreditoIDPCVoluntario - totalConCreditoIDPCVoluntarioddan != 0)
                dto.difConCreditoIDPCVoluntarioDdan = (composionAcumRetDivDdan.ConCreditoIDPCVoluntario - totalConCreditoIDPCVoluntarioddan);

            // SinCreditoDdan is summed on both lists without any HasValue filter. Nulls are still
            // skipped by Sum, so the total comes out as it would with the filter.
            var totalSinCreditoDdan = listComRetDiv.Sum(x => x.SinCreditoDdan) + listComEjecucionBienes.Sum(x=>x.SinCreditoDdan) ?? 0;
            
            if(composionAcumRetDivDdan.SinCredito - totalSinCreditoDdan != 0)
                dto.difSinCreditoDdan = (composionAcumRetDivDdan.SinCredito - totalSinCreditoDdan);

            var totalAcum01SinDevDdan = listComRetDiv.Sum(x => x.Acum01SinDevDdan) + listComEjecucionBienes.Sum(x=>x.Acum01SinDevDdan) ?? 0;

            if(composionAcumRetDivDdan.Acum01SinDev - totalAcum01SinDevDdan != 0)
                dto.difAcum01SinDevDdan = (composionAcumRetDivDdan.Acum01SinDev - totalAcum01SinDevDdan);

            var totalAcum01ConDevDdan = listComRetDiv.Sum(x => x.Acum01ConDevDdan) + listComEjecucionBienes.Sum(x=>x.Acum01ConDevDdan) ?? 0;

            if(composionAcumRetDivDdan.Acum01ConDev - totalAcum01ConDevDdan != 0)
                dto.difAcum01ConDevDdan = (composionAcumRetDivDdan.Acum01ConDev - totalAcum01ConDevDdan);

            // This group checks a CreditoIPE figure under Acum31 and has no Acum01 CreditoIPE
            // check, the reverse of the main group.
            var totalAcum31CreditoIPEDdan = listComRetDiv.Sum(x => x.Acum31CreditoIPEDdan) + listComEjecucionBienes.Sum(x=>x.Acum31CreditoIPEDdan) ?? 0;
            
            if(composionAcumRetDivDdan.Acum31CreditoIPE - totalAcum31CreditoIPEDdan != 0)
                dto.difAcum31CreditoIPEDdan = (composionAcumRetDivDdan.Acum31CreditoIPE - totalAcum31CreditoIPEDdan);

            var totalAcum31ConDevDdan = listComRetDiv.Sum(x => x.Acum31ConDevDdan) + listComEjecucionBienes.Sum(x=>x.Acum31ConDevDdan) ?? 0;

            if(composionAcumRetDivDdan.Acum31ConDev - totalAcum31ConDevDdan != 0)
                dto.difAcum31ConDevDdan = (composionAcumRetDivDdan.Acum31ConDev - totalAcum31ConDevDdan);

            var totalAcum31SinDevDdan = listComRetDiv.Sum(x => x.Acum31SinDevDdan) + listComEjecucionBienes.Sum(x=>x.Acum31SinDevDdan) ?? 0;

            if (composionAcumRetDivDdan.Acum31SinDev - totalAcum31SinDevDdan != 0)
                dto.difAcum31SinDevDdan = (composionAcumRetDivDdan.Acum31SinDev - totalAcum31SinDevDdan);

            //nr
            var totalConCredito01nr = listComRetDiv.Sum(x => x.ConCredito01NoImp) + listComEjecucionBienes.Sum(x => x.ConCredito01NoImp) ?? 0; 
            
            // The NoImp rows are paired with composionAcumRetDivNoImp under the plain property
            // names. The local variables here use an nr suffix, but the dif fields they feed are
            // the NoImp-suffixed ones.
            if (composionAcumRetDivNoImp.ConCredito01 - totalConCredito01nr != 0)
                dto.difConCredito01NoImp = (composionAcumRetDivNoImp.ConCredito01 - totalConCredito01nr); 
            
            var totalConCredito31nr = listComRetDiv.Sum(x => x.ConCredito31NoImp) + listComEjecucionBienes.Sum(x => x.ConCredito31NoImp) ?? 0; 

            if(composionAcumRetDivNoImp.ConCredito31 - totalConCredito31nr != 0)
                dto.difConCredito31NoImp = (composionAcumRetDivNoImp.ConCredito31 - totalConCredito31nr); 
            
            var totalConCreditoIDPCVoluntarionr = listComRetDiv.Sum(x => x.ConCreditoIDPCVoluntarioNoImp) + listComEjecucionBienes.Sum(x => x.ConCreditoIDPCVoluntarioNoImp) ?? 0;

            if (composionAcumRetDivNoImp.ConCreditoIDPCVoluntario - totalConCreditoIDPCVoluntarionr != 0)
                dto.difConCreditoIDPCVoluntarioNoImp = (composionAcumRetDivNoImp.ConCreditoIDPCVoluntario - totalConCreditoIDPCVoluntarionr); 
            
            // SinCreditoNoImp follows the same null handling as the other groups: null rows add
            // nothing, and empty lists sum to 0.
            var totalSinCreditonr = listComRetDiv.Sum(x => x.SinCreditoNoImp) + listComEjecucionBienes.Sum(x => x.SinCreditoNoImp) ?? 0;
            
            if (composionAcumRetDivNoImp.SinCredito - totalSinCreditonr != 0)
                dto.difSinCreditoNoImp = (composionAcumRetDivNoImp.SinCredito - totalSinCreditonr); 
            
            var totalAcum01SinDevnr = listComRetDiv.Sum(x => x.Acum01SinDevNoImp) + listComEjecucionBienes.Sum(x => x.Acum01SinDevNoImp) ?? 0;

            if(composionAcumRetDivNoImp.Acum01SinDev - totalAcum01SinDevnr != 0)
                dto.difAcum01SinDevNoImp = (composionAcumRetDivNoImp.Acum01SinDev - totalAcum01SinDevnr); 

            var totalAcum01ConDevnr = listComRetDiv.Sum(x => x.Acum01ConDevNoImp) + listComEjecucionBienes.Sum(x => x.Acum01ConDevNoImp) ?? 0;
            
            if (composionAcumRetDivNoImp.Acum01ConDev - totalAcum01ConDevnr != 0)
                dto.difAcum01ConDevNoImp = (composionAcumRetDivNoImp.Acum01ConDev - totalAcum01ConDevnr); 
            
            // Acum31CreditoIPENoImp mirrors the Ddan group's Acum31 CreditoIPE check for the NoImp
            // figures.
            var totalAcum31CreditoIPEnr = listComRetDiv.Sum(x => x.Acum31CreditoIPENoImp) + listComEjecucionBienes.Sum(x => x.Acum31CreditoIPENoImp) ?? 0;
            

            if(composionAcumRetDivNoImp.Acum31CreditoIPE - totalAcum31CreditoIPEnr != 0)
                dto.difAcum31CreditoIPENoImp = (composionAcumRetDivNoImp.Acum31CreditoIPE - totalAcum31CreditoIPEnr); 
            
            var totalAcum31ConDevnr = listComRetDiv.Sum(x => x.Acum31ConDevNoImp) + listComEjecucionBienes.Sum(x => x.Acum31ConDevNoImp) ?? 0;
            
            if (composionAcumRetDivNoImp.Acum31ConDev - totalAcum31ConDevnr != 0)
                dto.difAcum31ConDevNoImp = (composionAcumRetDivNoImp.Acum31ConDev - totalAcum31ConDevnr); 
            
            var totalAcum31SinDevnr = listComRetDiv.Sum(x => x.Acum31SinDevNoImp) + listComEjecucionBienes.Sum(x => x.Acum31SinDevNoImp) ?? 0;
            
            // This is the last category compared. Any new category must be added as another sum,
            // test and assignment block, with a matching dif field on AjusteDto.
            if (composionAcumRetDivNoImp.Acum31SinDev - totalAcum31SinDevnr != 0)
                dto.difAcum31SinDevNoImp = (composionAcumRetDivNoImp.Acum31SinDev - totalAcum31SinDevnr);
            
            // The dto holds only the non-zero gaps found above, across the imputation check and
            // the three groups. A caller can treat a dto with no dif field changed from
            // construction as a full match.
            return dto;
        }
    }
}
