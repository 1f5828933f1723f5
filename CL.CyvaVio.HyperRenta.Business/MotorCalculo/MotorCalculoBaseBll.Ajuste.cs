/*
 * Reconciles six register objects held on the class instance against totals built from two lists
 * of composition rows, and reports each category where they disagree. Ajuste first sums ninety
 * categories over both lists together. It then compares each sum with the matching member of one
 * register: the main register, or its Ddan, Rai, NoImp, DdanAnio or RaiAnio counterpart. The six
 * composionAcumRetDiv fields are only read here, so they must be filled on the instance before the
 * call. Only categories that differ get a value in the returned AjusteDto.
 */
using System.Collections.Generic;
using System.Linq;

using CL.CyvaVio.HyperRenta.Entity.MotorCalculo ;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class MotorCalculoBaseBll
    {
        #region Metodos
        /// <summary>
        /// Builds an AjusteDto whose dif fields hold register value minus summed rows, for
        /// categories where that difference is not zero. Both lists are passed by ref, but this
        /// method only calls Sum on them: it neither reassigns nor changes them, so callers see the
        /// same lists and rows afterwards. Neither list may be null, since Sum on a null source
        /// throws. Each of the six register fields it reads must also be non-null, or member access
        /// throws NullReferenceException before a result is returned.
        /// </summary>
        public AjusteDto Ajuste(ref List<ComposicionRetDivDto> listComRetDiv, ref List<ComposicionRetDivDto> listComEjecucionBienes)

        {
            // A new result is made for every call, and no field is written unless its category
            // differs. Any dif field not touched below keeps whatever value AjusteDto gives it on
            // construction. That lets the caller tell matching categories apart from differing
            // ones.
            AjusteDto result = new AjusteDto();

            // Each category total adds the sums of both lists once, up front, so the comparisons
            // below reuse the same figure. Sum over nullable members skips null entries, and an
            // empty list sums to zero, so rows without a value in a category do not break the
            // total. For example, rows holding 400, null and 350 give 750.
            var TotalEjecuciones = listComRetDiv.Sum(x => x.Total) + listComEjecucionBienes.Sum(x => x.Total) ?? 0;
            // The null-coalescing operator binds more loosely than addition, so the 0 fallback
            // applies to the combined sum, not just the second list. For example, 600 from
            // listComRetDiv plus 300 from listComEjecucionBienes gives 900. The lowercase name
            // matters only because the comparison of the main register's ConCredito01 refers to it
            // exactly as spelled.
            var conCredito01Ejecuciones = listComRetDiv.Sum(x => x.ConCredito01) + listComEjecucionBienes.Sum(x => x.ConCredito01) ?? 0;
            var conCredito31Ejecuciones = listComRetDiv.Sum(x => x.ConCredito31) + listComEjecucionBienes.Sum(x => x.ConCredito31) ?? 0;
            // Same pattern as the lines around it, summing ConCreditoIDPCVoluntario over both
            // lists. Its counterpart is the main register's ConCreditoIDPCVoluntario member, and a
            // nonzero gap there is written to difConCreditoIDPCVoluntario.
            var conCreditoIDPCVoluntarioEjecuciones = listComRetDiv.Sum(x => x.ConCreditoIDPCVoluntario) + listComEjecucionBienes.Sum(x => x.ConCreditoIDPCVoluntario) ?? 0;
            var SinCreditoEjecuciones = listComRetDiv.Sum(x => x.SinCredito) + listComEjecucionBienes.Sum(x => x.SinCredito) ?? 0;
            // The totals from here through RentasCapPopu exist only for the main register. None of
            // the other five registers is compared on these categories, so their differences
            // appear only in the unsuffixed dif fields.
            var RentasExentasEjecuciones = listComRetDiv.Sum(x => x.RentasExentas) + listComEjecucionBienes.Sum(x => x.RentasExentas) ?? 0;
            var INREjecuciones = listComRetDiv.Sum(x => x.INR) + listComEjecucionBienes.Sum(x => x.INR) ?? 0;
            var OtrasRentasEjecuciones = listComRetDiv.Sum(x => x.OtrasRentas) + listComEjecucionBienes.Sum(x => x.OtrasRentas) ?? 0;
            var RentasRAPEjecuciones = listComRetDiv.Sum(x => x.RentasRAP) + listComEjecucionBienes.Sum(x => x.RentasRAP) ?? 0;
            var RentasIsFutEjecuciones = listComRetDiv.Sum(x => x.RentasIsFut) + listComEjecucionBienes.Sum(x => x.RentasIsFut) ?? 0;
            var RentasExcesoDistrDEjecuciones = listComRetDiv.Sum(x => x.RentasExcesoDistrD) + listComEjecucionBienes.Sum(x => x.RentasExcesoDistrD) ?? 0;
            // The row member and the register member here share the name RentasG31121983. The
            // digits are part of the name, and the code treats them only as a label.
            var RentasG31121983Ejecuciones = listComRetDiv.Sum(x => x.RentasG31121983) + listComEjecucionBienes.Sum(x => x.RentasG31121983) ?? 0;
            var RentasCapPopuEjecuciones = listComRetDiv.Sum(x => x.RentasCapPopu) + listComEjecucionBienes.Sum(x => x.RentasCapPopu) ?? 0;
            // All ten variables from here through the Acum31CreditoIPE total carry the same
            // NoRestConDev suffix, whatever member they sum. Match each one to its comparison by
            // the member named inside the lambdas, not by the variable name.
            var AcumNoRestSinDev01NoRestConDevEjecuciones = listComRetDiv.Sum(x => x.AcumNoRestSinDev01) + listComEjecucionBienes.Sum(x => x.AcumNoRestSinDev01) ?? 0;
            var AcumNoRestConDev01NoRestConDevEjecuciones = listComRetDiv.Sum(x => x.AcumNoRestConDev01) + listComEjecucionBienes.Sum(x => x.AcumNoRestConDev01) ?? 0;
            // The row member summed here is AcumNoRes2020SinDev. The register member it is
            // compared against is spelled AcumNoRestSinDev2020, so the row DTO and the register
            // type use different member names for the categories paired in this method.
            var AcumNoRestSinDev2020NoRestConDevEjecuciones = listComRetDiv.Sum(x => x.AcumNoRes2020SinDev) + listComEjecucionBienes.Sum(x => x.AcumNoRes2020SinDev) ?? 0;
            var AcumNoRes2020ConDevNoRestConDevEjecuciones = listComRetDiv.Sum(x => x.AcumNoRes2020ConDev) + listComEjecucionBienes.Sum(x => x.AcumNoRes2020ConDev) ?? 0;
            var AcumRestSinDev01NoRestConDevEjecuciones = listComRetDiv.Sum(x => x.AcumRestSinDev01) + listComEjecucionBienes.Sum(x => x.AcumRestSinDev01) ?? 0;
            var AcumRestConDev01NoRestConDevEjecuciones = listComRetDiv.Sum(x => x.AcumRestConDev01) + listComEjecucionBienes.Sum(x => x.AcumRestConDev01) ?? 0;
            // Sums the rows' Acum01CreditoIPE. It is paired with the main register's member of the
            // same name, and a nonzero gap is written to difAcum01CreditoIPE.
            var Acum01CreditoIPENoRestConDevEjecuciones = listComRetDiv.Sum(x => x.Acum01CreditoIPE) + listComEjecucionBienes.Sum(x => x.Acum01CreditoIPE) ?? 0;
            var Acum31SinDevNoRestConDevEjecuciones = listComRetDiv.Sum(x => x.Acum31SinDev) + listComEjecucionBienes.Sum(x => x.Acum31SinDev) ?? 0;
            var Acum31ConDevNoRestConDevEjecuciones = listComRetDiv.Sum(x => x.Acum31ConDev) + listComEjecucionBienes.Sum(x => x.Acum31ConDev) ?? 0;
            var Acum31CreditoIPENoRestConDevEjecuciones = listComRetDiv.Sum(x => x.Acum31CreditoIPE) + listComEjecucionBienes.Sum(x => x.Acum31CreditoIPE) ?? 0;
            // The fourteen totals from here through Acum31CreditoIPEDdan read Ddan-suffixed row
            // members. They are checked only against composionAcumRetDivDdan, whose members carry
            // no suffix. For example, the rows' ConCredito01Ddan total is set against
            // composionAcumRetDivDdan.ConCredito01.
            var ConCredito01DdanEjecuciones = listComRetDiv.Sum(x => x.ConCredito01Ddan) + listComEjecucionBienes.Sum(x => x.ConCredito01Ddan) ?? 0;
            var ConCredito31DdanEjecuciones = listComRetDiv.Sum(x => x.ConCredito31Ddan) + listComEjecucionBienes.Sum(x => x.ConCredito31Ddan) ?? 0;
            var ConCreditoIDPCVoluntarioDdanEjecuciones = listComRetDiv.Sum(x => x.ConCreditoIDPCVoluntarioDdan) + listComEjecucionBienes.Sum(x => x.ConCreditoIDPCVoluntarioDdan) ?? 0;
            var SinCreditoDdanEjecuciones = listComRetDiv.Sum(x => x.SinCreditoDdan) + listComEjecucionBienes.Sum(x => x.SinCreditoDdan) ?? 0;
            // Row members in this group put the 01 after Acum, as in Acum01NoRestSinDevDdan. The
            // register members they are compared with put it at the end, as in AcumNoRestSinDev01.
            var Acum01NoRestSinDevDdanEjecuciones = listComRetDiv.Sum(x => x.Acum01NoRestSinDevDdan) + listComEjecucionBienes.Sum(x => x.Acum01NoRestSinDevDdan) ?? 0;
            var Acum01NoRestConDevDdanEjecuciones = listComRetDiv.Sum(x => x.Acum01NoRestConDevDdan) + listComEjecucionBienes.Sum(x => x.Acum01NoRestConDevDdan) ?? 0;
            var AcumNoRes2020SinDevDdanEjecuciones = listComRetDiv.Sum(x => x.AcumNoRes2020SinDevDdan) + listComEjecucionBienes.Sum(x => x.AcumNoRes2020SinDevDdan) ?? 0;
            var AcumNoRes2020ConDevDdanEjecuciones = listComRetDiv.Sum(x => x.AcumNoRes2020ConDevDdan) + listComEjecucionBienes.Sum(x => x.AcumNoRes2020ConDevDdan) ?? 0;
            var Acum01RestSinDevDdanEjecuciones = listComRetDiv.Sum(x => x.Acum01RestSinDevDdan) + listComEjecucionBienes.Sum(x => x.Acum01RestSinDevDdan) ?? 0;
            var Acum01RestConDevDdanEjecuciones = listComRetDiv.Sum(x => x.Acum01RestConDevDdan) + listComEjecucionBienes.Sum(x => x.Acum01RestConDevDdan) ?? 0;
            var Acum01CreditoIPEDdanEjecuciones = listComRetDiv.Sum(x => x.Acum01CreditoIPEDdan) + listComEjecucionBienes.Sum(x => x.Acum01CreditoIPEDdan) ?? 0;
            var Acum31SinDevDdanEjecuciones = listComRetDiv.Sum(x => x.Acum31SinDevDdan) + listComEjecucionBienes.Sum(x => x.Acum31SinDevDdan) ?? 0;
            var Acum31ConDevDdanEjecuciones = listComRetDiv.Sum(x => x.Acum31ConDevDdan) + listComEjecucionBienes.Sum(x => x.Acum31ConDevDdan) ?? 0;
            var Acum31CreditoIPEDdanEjecuciones = listComRetDiv.Sum(x => x.Acum31CreditoIPEDdan) + listComEjecucionBienes.Sum(x => x.Acum31CreditoIPEDdan) ?? 0;
            // The fourteen Rai totals mirror the Ddan group member for member and feed only the
            // comparisons against composionAcumRetDivRai. A change to a Ddan category usually
            // needs the same change here, in the Anio groups, and in the matching comparison
            // blocks.
            var ConCredito01RaiEjecuciones = listComRetDiv.Sum(x => x.ConCredito01Rai) + listComEjecucionBienes.Sum(x => x.ConCredito01Rai) ?? 0;
            var ConCredito31RaiEjecuciones = listComRetDiv.Sum(x => x.ConCredito31Rai) + listComEjecucionBienes.Sum(x => x.ConCredito31Rai) ?? 0;
            var ConCreditoIDPCVoluntarioRaiEjecuciones = listComRetDiv.Sum(x => x.ConCreditoIDPCVoluntarioRai) + listComEjecucionBienes.Sum(x => x.ConCreditoIDPCVoluntarioRai) ?? 0;
            var SinCreditoRaiEjecuciones = listComRetDiv.Sum(x => x.SinCreditoRai) + listComEjecucionBienes.Sum(x => x.SinCreditoRai) ?? 0;
            var Acum01NoRestSinDevRaiEjecuciones = listComRetDiv.Sum(x => x.Acum01NoRestSinDevRai) + listComEjecucionBienes.Sum(x => x.Acum01NoRestSinDevRai) ?? 0;
            var Acum01NoRestConDevRaiEjecuciones = listComRetDiv.Sum(x => x.Acum01NoRestConDevRai) + listComEjecucionBienes.Sum(x => x.Acum01NoRestConDevRai) ?? 0;
            var AcumNoRes2020SinDevRaiEjecuciones = listComRetDiv.Sum(x => x.AcumNoRes2020SinDevRai) + listComEjecucionBienes.Sum(x => x.AcumNoRes2020SinDevRai) ?? 0;
            var AcumNoRes2020ConDevRaiEjecuciones = listComRetDiv.Sum(x => x.AcumNoRes2020ConDevRai) + listComEjecucionBienes.Sum(x => x.AcumNoRes2020ConDevRai) ?? 0;
            var Acum01RestSinDevRaiEjecuciones = listComRetDiv.Sum(x => x.Acum01RestSinDevRai) + listComEjecucionBienes.Sum(x => x.Acum01RestSinDevRai) ?? 0;
            var Acum01RestConDevRaiEjecuciones = listComRetDiv.Sum(x => x.Acum01RestConDevRai) + listComEjecucionBienes.Sum(x => x.Acum01RestConDevRai) ?? 0;
            var Acum01CreditoIPERaiEjecuciones = listComRetDiv.Sum(x => x.Acum01CreditoIPERai) + listComEjecucionBienes.Sum(x => x.Acum01CreditoIPERai) ?? 0;
            var Acum31SinDevRaiEjecuciones = listComRetDiv.Sum(x => x.Acum31SinDevRai) + listComEjecucionBienes.Sum(x => x.Acum31SinDevRai) ?? 0;
            var Acum31ConDevRaiEjecuciones = listComRetDiv.Sum(x => x.Acum31ConDevRai) + listComEjecucionBienes.Sum(x => x.Acum31ConDevRai) ?? 0;
            var Acum31CreditoIPERaiEjecuciones = listComRetDiv.Sum(x => x.Acum31CreditoIPERai) + listComEjecucionBienes.Sum(x => x.Acum31CreditoIPERai) ?? 0;
            // The eleven NoImp totals cover the four credit columns plus seven accumulators.
            // Unlike the Ddan and Rai groups, they have no Rest or NoRest split for the 01
            // accumulators and no Acum01CreditoIPE category.
            var ConCredito01NoImpEjecuciones = listComRetDiv.Sum(x => x.ConCredito01NoImp) + listComEjecucionBienes.Sum(x => x.ConCredito01NoImp) ?? 0;
            var ConCredito31NoImpEjecuciones = listComRetDiv.Sum(x => x.ConCredito31NoImp) + listComEjecucionBienes.Sum(x => x.ConCredito31NoImp) ?? 0;
            var ConCreditoIDPCVoluntarioNoImpEjecuciones = listComRetDiv.Sum(x => x.ConCreditoIDPCVoluntarioNoImp) + listComEjecucionBienes.Sum(x => x.ConCreditoIDPCVoluntarioNoImp) ?? 0;
            var SinCreditoNoImpEjecuciones = listComRetDiv.Sum(x => x.SinCreditoNoImp) + listComEjecucionBienes.Sum(x => x.SinCreditoNoImp) ?? 0;
            // Acum01SinDevNoImp and Acum01ConDevNoImp are compared with
            // composionAcumRetDivNoImp.Acum01SinDev and Acum01ConDev. Those differ from the
            // AcumNoRestSinDev01 style members used for the other registers.
            var Acum01SinDevNoImpEjecuciones = listComRetDiv.Sum(x => x.Acum01SinDevNoImp) + listComEjecucionBienes.Sum(x => x.Acum01SinDevNoImp) ?? 0;
            var Acum01ConDevNoImpEjecuciones = listComRetDiv.Sum(x => x.Acum01ConDevNoImp) + listComEjecucionBienes.Sum(x => x.Acum01ConDevNoImp) ?? 0;
            var AcumNoRes2020SinDevNoImpEjecuciones = listComRetDiv.Sum(x => x.AcumNoRes2020SinDevNoImp) + listComEjecucionBienes.Sum(x => x.AcumNoRes2020SinDevNoImp) ?? 0;
            var AcumNoRes2020ConDevNoImpEjecuciones = listComRetDiv.Sum(x => x.AcumNoRes2020ConDevNoImp) + listComEjecucionBienes.Sum(x => x.AcumNoRes2020ConDevNoImp) ?? 0;
            // In this group the 31 accumulators are summed in the order CreditoIPE, ConDev,
            // SinDev. Each total is bound to its own variable, so the order changes nothing in the
            // result.
            var Acum31CreditoIPENoImpEjecuciones = listComRetDiv.Sum(x => x.Acum31CreditoIPENoImp) + listComEjecucionBienes.Sum(x => x.Acum31CreditoIPENoImp) ?? 0;
            var Acum31ConDevNoImpEjecuciones = listComRetDiv.Sum(x => x.Acum31ConDevNoImp) + listComEjecucionBienes.Sum(x => x.Acum31ConDevNoImp) ?? 0;
            var Acum31SinDevNoImpEjecuciones = listComRetDiv.Sum(x => x.Acum31SinDevNoImp) + listComEjecucionBienes.Sum(x => x.Acum31SinDevNoImp) ?? 0;
            // The fourteen DdanAnio totals repeat the Ddan categories using the rows' DdanAnio
            // members. They are compared only with composionAcumRetDivDdanAnio.
            var ConCredito01DdanAnioEjecuciones = listComRetDiv.Sum(x => x.ConCredito01DdanAnio) + listComEjecucionBienes.Sum(x => x.ConCredito01DdanAnio) ?? 0;
            var ConCredito31DdanAnioEjecuciones = listComRetDiv.Sum(x => x.ConCredito31DdanAnio) + listComEjecucionBienes.Sum(x => x.ConCredito31DdanAnio) ?? 0;
            var ConCreditoIDPCVoluntarioDdanAnioEjecuciones = listComRetDiv.Sum(x => x.ConCreditoIDPCVoluntarioDdanAnio) + listComEjecucionBienes.Sum(x => x.ConCreditoIDPCVoluntarioDdanAnio) ?? 0;
            var SinCreditoDdanAnioEjecuciones = listComRetDiv.Sum(x => x.SinCreditoDdanAnio) + listComEjecucionBienes.Sum(x => x.SinCreditoDdanAnio) ?? 0;
            var Acum01NoRestSinDevDdanAnioEjecuciones = listComRetDiv.Sum(x => x.Acum01NoRestSinDevDdanAnio) + listComEjecucionBienes.Sum(x => x.Acum01NoRestSinDevDdanAnio) ?? 0;
            var Acum01NoRestConDevDdanAnioEjecuciones = listComRetDiv.Sum(x => x.Acum01NoRestConDevDdanAnio) + listComEjecucionBienes.Sum(x => x.Acum01NoRestConDevDdanAnio) ?? 0;
            var AcumNoRes2020SinDevDdanAnioEjecuciones = listComRetDiv.Sum(x => x.AcumNoRes2020SinDevDdanAnio) + listComEjecucionBienes.Sum(x => x.AcumNoRes2020SinDevDdanAnio) ?? 0;
            var AcumNoRes2020ConDevDdanAnioEjecuciones = listComRetDiv.Sum(x => x.AcumNoRes2020ConDevDdanAnio) + listComEjecucionBienes.Sum(x => x.AcumNoRes2020ConDevDdanAnio) ?? 0;
            var Acum01RestSinDevDdanAnioEjecuciones = listComRetDiv.Sum(x => x.Acum01RestSinDevDdanAnio) + listComEjecucionBienes.Sum(x => x.Acum01RestSinDevDdanAnio) ?? 0;
            var Acum01RestConDevDdanAnioEjecuciones = listComRetDiv.Sum(x => x.Acum01RestConDevDdanAnio) + listComEjecucionBienes.Sum(x => x.Acum01RestConDevDdanAnio) ?? 0;
            var Acum01CreditoIPEDdanAnioEjecuciones = listComRetDiv.Sum(x => x.Acum01CreditoIPEDdanAnio) + listComEjecucionBienes.Sum(x => x.Acum01CreditoIPEDdanAnio) ?? 0;
            var Acum31SinDevDdanAnioEjecuciones = listComRetDiv.Sum(x => x.Acum31SinDevDdanAnio) + listComEjecucionBienes.Sum(x => x.Acum31SinDevDdanAnio) ?? 0;
            var Acum31ConDevDdanAnioEjecuciones = listComRetDiv.Sum(x => x.Acum31ConDevDdanAnio) + listComEjecucionBienes.Sum(x => x.Acum31ConDevDdanAnio) ?? 0;
            var Acum31CreditoIPEDdanAnioEjecuciones = listComRetDiv.Sum(x => x.Acum31CreditoIPEDdanAnio) + listComEjecucionBienes.Sum(x => x.Acum31CreditoIPEDdanAnio) ?? 0;
            // The fourteen RaiAnio totals repeat the Rai categories using the rows' RaiAnio
            // members. They are compared only with composionAcumRetDivRaiAnio.
            var ConCredito01RaiAnioEjecuciones = listComRetDiv.Sum(x => x.ConCredito01RaiAnio) + listComEjecucionBienes.Sum(x => x.ConCredito01RaiAnio) ?? 0;
            var ConCredito31RaiAnioEjecuciones = listComRetDiv.Sum(x => x.ConCredito31RaiAnio) + listComEjecucionBienes.Sum(x => x.ConCredito31RaiAnio) ?? 0;
            var ConCreditoIDPCVoluntarioRaiAnioEjecuciones = listComRetDiv.Sum(x => x.ConCreditoIDPCVoluntarioRaiAnio) + listComEjecucionBienes.Sum(x => x.ConCreditoIDPCVoluntarioRaiAnio) ?? 0;
            var SinCreditoRaiAnioEjecuciones = listComRetDiv.Sum(x => x.SinCreditoRaiAnio) + listComEjecucionBienes.Sum(x => x.SinCreditoRaiAnio) ?? 0;
            var Acum01NoRestSinDevRaiAnioEjecuciones = listComRetDiv.Sum(x => x.Acum01NoRestSinDevRaiAnio) + listComEjecucionBienes.Sum(x => x.Acum01NoRestSinDevRaiAnio) ?? 0;
            var Acum01NoRestConDevRaiAnioEjecuciones = listComRetDiv.Sum(x => x.Acum01NoRestConDevRaiAnio) + listComEjecucionBienes.Sum(x => x.Acum01NoRestConDevRaiAnio) ?? 0;
            var AcumNoRes2020SinDevRaiAnioEjecuciones = listComRetDiv.Sum(x => x.AcumNoRes2020SinDevRaiAnio) + listComEjecucionBienes.Sum(x => x.AcumNoRes2020SinDevRaiAnio) ?? 0;
            var AcumNoRes2020ConDevRaiAnioEjecuciones = listComRetDiv.Sum(x => x.AcumNoRes2020ConDevRaiAnio) + listComEjecucionBienes.Sum(x => x.AcumNoRes2020ConDevRaiAnio) ?? 0;
            var Acum01RestSinDevRaiAnioEjecuciones = listComRetDiv.Sum(x => x.Acum01RestSinDevRaiAnio) + listComEjecucionBienes.Sum(x => x.Acum01RestSinDevRaiAnio) ?? 0;
            var Acum01RestConDevRaiAnioEjecuciones = listComRetDiv.Sum(x => x.Acum01RestConDevRaiAnio) + listComEjecucionBienes.Sum(x => x.Acum01RestConDevRaiAnio) ?? 0;
            var Acum01CreditoIPERaiAnioEjecuciones = listComRetDiv.Sum(x => x.Acum01CreditoIPERaiAnio) + listComEjecucionBienes.Sum(x => x.Acum01CreditoIPERaiAnio) ?? 0;
            var Acum31SinDevRaiAnioEjecuciones = listComRetDiv.Sum(x => x.Acum31SinDevRaiAnio) + listComEjecucionBienes.Sum(x => x.Acum31SinDevRaiAnio) ?? 0;
            var Acum31ConDevRaiAnioEjecuciones = listComRetDiv.Sum(x => x.Acum31ConDevRaiAnio) + listComEjecucionBienes.Sum(x => x.Acum31ConDevRaiAnio) ?? 0;
            // All ninety totals are computed before any comparison runs. Each one walks both lists
            // once, so the work grows with ninety times the combined row count.
            var Acum31CreditoIPERaiAnioEjecuciones = listComRetDiv.Sum(x => x.Acum31CreditoIPERaiAnio) + listComEjecucionBienes.Sum(x => x.Acum31CreditoIPERaiAnio) ?? 0;

            // Each check subtracts the summed rows from the register value and stores the result
            // only when it is nonzero. For example, a register Total of 1000 against rows summing
            // 900 stores 100 in difTotal, while a register Total of 900 stores nothing. If a
            // register member is a nullable with no value, the subtraction yields null. Lifted
            // null != 0 is true, so null is stored.
            if (composionAcumRetDiv.Total - TotalEjecuciones != 0)
            {
                // The sign tells which side is larger. A positive value means the register exceeds
                // the rows, and a negative one means the rows exceed it. For example, 500 against
                // 650 stores -150. The subtraction is repeated here rather than reused from the
                // condition, so both expressions must change together.
                result.difTotal = composionAcumRetDiv.Total - TotalEjecuciones;
            }
            // Twenty-three checks against the main register run from here to the Acum31CreditoIPE
            // comparison. Each writes a distinct dif field, so no check overwrites another.
            if (composionAcumRetDiv.ConCredito01 - conCredito01Ejecuciones != 0)
            {
                result.difConCredito01 = composionAcumRetDiv.ConCredito01 - conCredito01Ejecuciones;
            }
            if (composionAcumRetDiv.ConCredito31 - conCredito31Ejecuciones != 0)
            {
                result.difConCredito31 = composionAcumRetDiv.ConCredito31 - conCredito31Ejecuciones;
            }
            if (composionAcumRetDiv.ConCreditoIDPCVoluntario - conCreditoIDPCVoluntarioEjecuciones != 0)
            {
                result.difConCreditoIDPCVoluntario = composionAcumRetDiv.ConCreditoIDPCVoluntario - conCreditoIDPCVoluntarioEjecuciones;
            }
            if (composionAcumRetDiv.SinCredito - SinCreditoEjecuciones != 0)
            {
                result.difSinCredito = composionAcumRetDiv.SinCredito - SinCreditoEjecuciones;
            }
            // The checks for RentasExentas through RentasCapPopu compare categories held only by
            // the main register. Their dif fields have no Ddan, Rai, NoImp or Anio counterparts.
            if (composionAcumRetDiv.RentasExentas - RentasExentasEjecuciones != 0)
            {
                result.difRentasExentas = composionAcumRetDiv.RentasExentas - RentasExentasEjecuciones;
            }
            if (composionAcumRetDiv.INR - INREjecuciones != 0)
            {
                result.difINR = composionAcumRetDiv.INR - INREjecuciones;
            }
            if (composionAcumRetDiv.OtrasRentas - OtrasRentasEjecuciones != 0)
            {
                result.difOtrasRentas = composionAcumRetDiv.OtrasRentas - OtrasRentasEjecuciones;
            }
            if (composionAcumRetDiv.RentasRAP - RentasRAPEjecuciones != 0)
            {
                result.difRentasRAP = composionAcumRetDiv.RentasRAP - RentasRAPEjecuciones;
            }
            if (composionAcumRetDiv.RentasIsFut - RentasIsFutEjecuciones != 0)
            {
                result.difRentasIsFut = composionAcumRetDiv.RentasIsFut - RentasIsFutEjecuciones;
            }
            if (composionAcumRetDiv.RentasExcesoDistrD - RentasExcesoDistrDEjecuciones != 0)
            {
                result.difRentasExcesoDistrD = composionAcumRetDiv.RentasExcesoDistrD - RentasExcesoDistrDEjecuciones;
            }
            if (composionAcumRetDiv.RentasG31121983 - RentasG31121983Ejecuciones != 0)
            {
                result.difRentasG31121983 = composionAcumRetDiv.RentasG31121983 - RentasG31121983Ejecuciones;
            }
            if (composionAcumRetDiv.RentasCapPopu - RentasCapPopuEjecuciones != 0)
            {
                result.difRentasCapPopu = composionAcumRetDiv.RentasCapPopu - RentasCapPopuEjecuciones;
            }
            // The register member AcumNoRestSinDev01 maps to the field difAcum01NoRestSinDev. The
            // position of 01 differs between the register member and the result field, so check
            // both names when adding categories.
            if (composionAcumRetDiv.AcumNoRestSinDev01 - AcumNoRestSinDev01NoRestConDevEjecuciones != 0)
            {
                result.difAcum01NoRestSinDev = composionAcumRetDiv.AcumNoRestSinDev01 - AcumNoRestSinDev01NoRestConDevEjecuciones;
            }
            if (composionAcumRetDiv.AcumNoRestConDev01 - AcumNoRestConDev01NoRestConDevEjecuciones != 0)
            {
                result.difAcum01NoRestConDev = composionAcumRetDiv.AcumNoRestConDev01 - AcumNoRestConDev01NoRestConDevEjecuciones;
            }
            // The register member AcumNoRestSinDev2020 is stored in difAcumNoRes2020SinDev. The
            // spellings differ, and the next check follows the same pattern for the ConDev
            // variant.
            if (composionAcumRetDiv.AcumNoRestSinDev2020 - AcumNoRestSinDev2020NoRestConDevEjecuciones != 0)
            {
                result.difAcumNoRes2020SinDev = composionAcumRetDiv.AcumNoRestSinDev2020 - AcumNoRestSinDev2020NoRestConDevEjecuciones;
            }
            if (composionAcumRetDiv.AcumNoRestConDev2020 - AcumNoRes2020ConDevNoRestConDevEjecuciones != 0)
            {
                result.difAcumNoRes2020ConDev = composionAcumRetDiv.AcumNoRestConDev2020 - AcumNoRes2020ConDevNoRestConDevEjecuciones;
            }
            if (composionAcumRetDiv.AcumRestSinDev01 - AcumRestSinDev01NoRestConDevEjecuciones != 0)
            {
                result.difAcum01RestSinDev = composionAcumRetDiv.AcumRestSinDev01 - AcumRestSinDev01NoRestConDevEjecuciones;
            }
            if (composionAcumRetDiv.AcumRestConDev01 - AcumRestConDev01NoRestConDevEjecuciones != 0)
            {
                result.difAcum01RestConDev = composionAcumRetDiv.AcumRestConDev01 - AcumRestConDev01NoRestConDevEjecuciones;
            }
            // The main register's Acum01CreditoIPE is compared with the Acum01CreditoIPE total. A
            // nonzero gap goes to difAcum01CreditoIPE, which is separate from the Ddan, Rai and
            // Anio versions of the field.
            if (composionAcumRetDiv.Acum01CreditoIPE - Acum01CreditoIPENoRestConDevEjecuciones != 0)
            {
                result.difAcum01CreditoIPE = composionAcumRetDiv.Acum01CreditoIPE - Acum01CreditoIPENoRestConDevEjecuciones;
            }
            // The three 31 accumulators close the main block in the order SinDev, ConDev,
            // CreditoIPE. Each result field is distinct, so the order of these checks does not
            // affect the result.
            if (composionAcumRetDiv.Acum31SinDev - Acum31SinDevNoRestConDevEjecuciones != 0)
            {
                result.difAcum31SinDev = composionAcumRetDiv.Acum31SinDev - Acum31SinDevNoRestConDevEjecuciones;
            }
            if (composionAcumRetDiv.Acum31ConDev - Acum31ConDevNoRestConDevEjecuciones != 0)
            {
                result.difAcum31ConDev = composionAcumRetDiv.Acum31ConDev - Acum31ConDevNoRestConDevEjecuciones;
            }
            if (composionAcumRetDiv.Acum31CreditoIPE - Acum31CreditoIPENoRestConDevEjecuciones != 0)
            {
                result.difAcum31CreditoIPE = composionAcumRetDiv.Acum31CreditoIPE - Acum31CreditoIPENoRestConDevEjecuciones;
            }
            // Fourteen checks against composionAcumRetDivDdan begin here, using the Ddan totals
            // and writing Ddan-suffixed dif fields. This block has no Total check, so a Ddan gap
            // appears only per category.
            if (composionAcumRetDivDdan.ConCredito01 - ConCredito01DdanEjecuciones != 0)
            {
                result.difConCredito01Ddan = composionAcumRetDivDdan.ConCredito01 - ConCredito01DdanEjecuciones;
            }
            if (composionAcumRetDivDdan.ConCredito31 - ConCredito31DdanEjecuciones != 0)
            {
                result.difConCredito31Ddan = composionAcumRetDivDdan.ConCredito31 - ConCredito31DdanEjecuciones;
            }
            if (composionAcumRetDivDdan.ConCreditoIDPCVoluntario - ConCreditoIDPCVoluntarioDdanEjecuciones != 0)
            {
                result.difConCreditoIDPCVoluntarioDdan = composionAcumRetDivDdan.ConCreditoIDPCVoluntario - ConCreditoIDPCVoluntarioDdanEjecuciones;
            }
            if (composionAcumRetDivDdan.SinCredito - SinCreditoDdanEjecuciones != 0)
            {
                result.difSinCreditoDdan = composionAcumRetDivDdan.SinCredito - SinCreditoDdanEjecuciones;
            }
            // The Ddan register uses the same member names as the main register, such as
            // AcumNoRestSinDev01. The result field adds both the 01 reordering and the Ddan
            // suffix: difAcum01NoRestSinDevDdan.
            if (composionAcumRetDivDdan.AcumNoRestSinDev01 - Acum01NoRestSinDevDdanEjecuciones != 0)
            {
                result.difAcum01NoRestSinDevDdan = composionAcumRetDivDdan.AcumNoRestSinDev01 - Acum01NoRestSinDevDdanEjecuciones;
            }
            if (composionAcumRetDivDdan.AcumNoRestConDev01 - Acum01NoRestConDevDdanEjecuciones != 0)
            {
                result.difAcum01NoRestConDevDdan = composionAcumRetDivDdan.AcumNoRestConDev01 - Acum01NoRestConDevDdanEjecuciones;
            }
            if (composionAcumRetDivDdan.AcumNoRestSinDev2020 - AcumNoRes2020SinDevDdanEjecuciones != 0)
            {
                result.difAcumNoRes2020SinDevDdan = composionAcumRetDivDdan.AcumNoRestSinDev2020 - AcumNoRes2020SinDevDdanEjecuciones;
            }
            if (composionAcumRetDivDdan.AcumNoRestConDev2020 - AcumNoRes2020ConDevDdanEjecuciones != 0)
            {
                result.difAcumNoRes2020ConDevDdan = composionAcumRetDivDdan.AcumNoRestConDev2020 - AcumNoRes2020ConDevDdanEjecuciones;
            }
            if (composionAcumRetDivDdan.AcumRestSinDev01 - Acum01RestSinDevDdanEjecuciones != 0)
            {
                result.difAcum01RestSinDevDdan = composionAcumRetDivDdan.AcumRestSinDev01 - Acum01RestSinDevDdanEjecuciones;
            }
            if (composionAcumRetDivDdan.AcumRestConDev01 - Acum01RestConDevDdanEjecuciones != 0)
            {
                result.difAcum01RestConDevDdan = composionAcumRetDivDdan.AcumRestConDev01 - Acum01RestConDevDdanEjecuciones;
            }
            if (composionAcumRetDivDdan.Acum01CreditoIPE - Acum01CreditoIPEDdanEjecuciones != 0)
            {
                result.difAcum01CreditoIPEDdan = composionAcumRetDivDdan.Acum01CreditoIPE - Acum01CreditoIPEDdanEjecuciones;
            }
            // Here Acum31ConDev is checked before Acum31SinDev, the reverse of the main block. The
            // two checks write different fields, so swapping them changes nothing.
            if (composionAcumRetDivDdan.Acum31ConDev - Acum31ConDevDdanEjecuciones != 0)
            {
                result.difAcum31ConDevDdan = composionAcumRetDivDdan.Acum31ConDev - Acum31ConDevDdanEjecuciones;
            }
            if (composionAcumRetDivDdan.Acum31SinDev - Acum31SinDevDdanEjecuciones != 0)
            {
                result.difAcum31SinDevDdan = composionAcumRetDivDdan.Acum31SinDev - Acum31SinDevDdanEjecuciones;
            }
            if (composionAcumRetDivDdan.Acum31CreditoIPE - Acum31CreditoIPEDdanEjecuciones != 0)
            {
                result.difAcum31CreditoIPEDdan = composionAcumRetDivDdan.Acum31CreditoIPE - Acum31CreditoIPEDdanEjecuciones;
            }
            // Fourteen checks against composionAcumRetDivRai begin here, with the same category
            // list and member names as the Ddan block. Each check writes a Rai-suffixed dif field.
            if (composionAcumRetDivRai.ConCredito01 - ConCredito01RaiEjecuciones != 0)
            {
                result.difConCredito01Rai = composionAcumRetDivRai.ConCredito01 - ConCredito01RaiEjecuciones;
            }
            if (composionAcumRetDivRai.ConCredito31 - ConCredito31RaiEjecuciones != 0)
            {
                result.difConCredito31Rai = composionAcumRetDivRai.ConCredito31 - ConCredito31RaiEjecuciones;
            }
            if (composionAcumRetDivRai.ConCreditoIDPCVoluntario - ConCreditoIDPCVoluntarioRaiEjecuciones != 0)
            {
                result.difConCreditoIDPCVoluntarioRai = composionAcumRetDivRai.ConCreditoIDPCVoluntario - ConCreditoIDPCVoluntarioRaiEjecuciones;
            }
            if (composionAcumRetDivRai.SinCredito - SinCreditoRaiEjecuciones != 0)
            {
                result.difSinCreditoRai = composionAcumRetDivRai.SinCredito - SinCreditoRaiEjecuciones;
            }
            // Register AcumNoRestSinDev01 is set against the rows' Acum01NoRestSinDevRai total.
            // For example, a register value of 40 against rows of 10 and 25 stores 5 in
            // difAcum01NoRestSinDevRai.
            if (composionAcumRetDivRai.AcumNoRestSinDev01 - Acum01NoRestSinDevRaiEjecuciones != 0)
            {
                result.difAcum01NoRestSinDevRai = composionAcumRetDivRai.AcumNoRestSinDev01 - Acum01NoRestSinDevRaiEjecuciones;
            }
            if (composionAcumRetDivRai.AcumNoRestConDev01 - Acum01NoRestConDevRaiEjecuciones != 0)
            {
                result.difAcum01NoRestConDevRai = composionAcumRetDivRai.AcumNoRestConDev01 - Acum01NoRestConDevRaiEjecuciones;
            }
            if (composionAcumRetDivRai.AcumNoRestSinDev2020 - AcumNoRes2020SinDevRaiEjecuciones != 0)
            {
                result.difAcumNoRes2020SinDevRai = composionAcumRetDivRai.AcumNoRestSinDev2020 - AcumNoRes2020SinDevRaiEjecuciones;
            }
            if (composionAcumRetDivRai.AcumNoRestConDev2020 - AcumNoRes2020ConDevRaiEjecuciones != 0)
            {
                result.difAcumNoRes2020ConDevRai = composionAcumRetDivRai.AcumNoRestConDev2020 - AcumNoRes2020ConDevRaiEjecuciones;
            }
            if (composionAcumRetDivRai.AcumRestSinDev01 - Acum01RestSinDevRaiEjecuciones != 0)
            {
                result.difAcum01RestSinDevRai = composionAcumRetDivRai.AcumRestSinDev01 - Acum01RestSinDevRaiEjecuciones;
            }
            // Every assignment in this block writes a Rai-suffixed field, so it never replaces a
            // value stored by the main register block above.
            if (composionAcumRetDivRai.AcumRestConDev01 - Acum01RestConDevRaiEjecuciones != 0)
            {
                result.difAcum01RestConDevRai = composionAcumRetDivRai.AcumRestConDev01 - Acum01RestConDevRaiEjecuciones;
            }
            // Acum01CreditoIPE on the Rai register pairs with the Acum01CreditoIPERai total. As in
            // the other blocks, an equal pair leaves difAcum01CreditoIPERai untouched.
            if (composionAcumRetDivRai.Acum01CreditoIPE - Acum01CreditoIPERaiEjecuciones != 0)
            {
                result.difAcum01CreditoIPERai = composionAcumRetDivRai.Acum01CreditoIPE - Acum01CreditoIPERaiEjecuciones;
            }
            if (composionAcumRetDivRai.Acum31ConDev - Acum31ConDevRaiEjecuciones != 0)
            {
                result.difAcum31ConDevRai = composionAcumRetDivRai.Acum31ConDev - Acum31ConDevRaiEjecuciones;
            }
            if (composionAcumRetDivRai.Acum31SinDev - Acum31SinDevRaiEjecuciones != 0)
            {
                result.difAcum31SinDevRai = composionAcumRetDivRai.Acum31SinDev - Acum31SinDevRaiEjecuciones;
            }
            if (composionAcumRetDivRai.Acum31CreditoIPE - Acum31CreditoIPERaiEjecuciones != 0)
            {
                result.difAcum31CreditoIPERai = composionAcumRetDivRai.Acum31CreditoIPE - Acum31CreditoIPERaiEjecuciones;
            }
            // Eleven checks against composionAcumRetDivNoImp begin here. They match the eleven
            // NoImp totals one for one, and no Rest or CreditoIPE 01 field is written for this
            // register.
            if (composionAcumRetDivNoImp.ConCredito01 - ConCredito01NoImpEjecuciones != 0)
            {
                result.difConCredito01NoImp = composionAcumRetDivNoImp.ConCredito01 - ConCredito01NoImpEjecuciones;
            }
            if (composionAcumRetDivNoImp.ConCredito31 - ConCredito31NoImpEjecuciones != 0)
            {
                result.difConCredito31NoImp = composionAcumRetDivNoImp.ConCredito31 - ConCredito31NoImpEjecuciones;
            }
            if (composionAcumRetDivNoImp.ConCreditoIDPCVoluntario - ConCreditoIDPCVoluntarioNoImpEjecuciones != 0)
            {
                result.difConCreditoIDPCVoluntarioNoImp = composionAcumRetDivNoImp.ConCreditoIDPCVoluntario - ConCreditoIDPCVoluntarioNoImpEjecuciones;
            }
            if (composionAcumRetDivNoImp.SinCredito - SinCreditoNoImpEjecuciones != 0)
            {
                result.difSinCreditoNoImp = composionAcumRetDivNoImp.SinCredito - SinCreditoNoImpEjecuciones;
            }
            // This register is read through Acum01SinDev and Acum01ConDev, not the
            // AcumNoRestSinDev01 and AcumNoRestConDev01 members used by the other registers.
            // Adding a NoImp category needs the member names of this register's type.
            if (composionAcumRetDivNoImp.Acum01SinDev - Acum01SinDevNoImpEjecuciones != 0)
            {
                result.difAcum01SinDevNoImp = composionAcumRetDivNoImp.Acum01SinDev - Acum01SinDevNoImpEjecuciones;
            }
            if (composionAcumRetDivNoImp.Acum01ConDev - Acum01ConDevNoImpEjecuciones != 0)
            {
                result.difAcum01ConDevNoImp = composionAcumRetDivNoImp.Acum01ConDev - Acum01ConDevNoImpEjecuciones;
            }
            if (composionAcumRetDivNoImp.AcumNoRestSinDev2020 - AcumNoRes2020SinDevNoImpEjecuciones != 0)
            {
                result.difAcumNoRes2020SinDevNoImp = composionAcumRetDivNoImp.AcumNoRestSinDev2020 - AcumNoRes2020SinDevNoImpEjecuciones;
            }
            if (composionAcumRetDivNoImp.AcumNoRestConDev2020 - AcumNoRes2020ConDevNoImpEjecuciones != 0)
            {
                result.difAcumNoRes2020ConDevNoImp = composionAcumRetDivNoImp.AcumNoRestConDev2020 - AcumNoRes2020ConDevNoImpEjecuciones;
            }
            // The NoImp 31 accumulators are checked in the order CreditoIPE, ConDev, SinDev,
            // matching their totals. Each writes its own field.
            if (composionAcumRetDivNoImp.Acum31CreditoIPE - Acum31CreditoIPENoImpEjecuciones != 0)
            {
                result.difAcum31CreditoIPENoImp = composionAcumRetDivNoImp.Acum31CreditoIPE - Acum31CreditoIPENoImpEjecuciones;
            }
            if (composionAcumRetDivNoImp.Acum31ConDev - Acum31ConDevNoImpEjecuciones != 0)
            {
                result.difAcum31ConDevNoImp = composionAcumRetDivNoImp.Acum31ConDev - Acum31ConDevNoImpEjecuciones;
            }
            if (composionAcumRetDivNoImp.Acum31SinDev - Acum31SinDevNoImpEjecuciones != 0)
            {
                result.difAcum31SinDevNoImp = composionAcumRetDivNoImp.Acum31SinDev - Acum31SinDevNoImpEjecuciones;
            }
            // Fourteen checks against composionAcumRetDivDdanAnio begin here, shaped like the Ddan
            // block. The register members carry no suffix, while the totals and dif fields carry
            // DdanAnio.
            if (composionAcumRetDivDdanAnio.ConCredito01 - ConCredito01DdanAnioEjecuciones != 0)
            {
                result.difConCredito01DdanAnio = composionAcumRetDivDdanAnio.ConCredito01 - ConCredito01DdanAnioEjecuciones;
            }
            if (composionAcumRetDivDdanAnio.ConCredito31 - ConCredito31DdanAnioEjecuciones != 0)
            {
                result.difConCredito31DdanAnio = composionAcumRetDivDdanAnio.ConCredito31 - ConCredito31DdanAnioEjecuciones;
            }
            if (composionAcumRetDivDdanAnio.ConCreditoIDPCVoluntario - ConCreditoIDPCVoluntarioDdanAnioEjecuciones != 0)
            {
                result.difConCreditoIDPCVoluntarioDdanAnio = composionAcumRetDivDdanAnio.ConCreditoIDPCVoluntario - ConCreditoIDPCVoluntarioDdanAnioEjecuciones;
            }
            if (composionAcumRetDivDdanAnio.SinCredito - SinCreditoDdanAnioEjecuciones != 0)
            {
                result.difSinCreditoDdanAnio = composionAcumRetDivDdanAnio.SinCredito - SinCreditoDdanAnioEjecuciones;
            }
            // The DdanAnio register's AcumNoRestSinDev01 is compared with the rows'
            // Acum01NoRestSinDevDdanAnio total. A nonzero gap is stored in
            // difAcum01NoRestSinDevDdanAnio.
            if (composionAcumRetDivDdanAnio.AcumNoRestSinDev01 - Acum01NoRestSinDevDdanAnioEjecuciones != 0)
            {
                result.difAcum01NoRestSinDevDdanAnio = composionAcumRetDivDdanAnio.AcumNoRestSinDev01 - Acum01NoRestSinDevDdanAnioEjecuciones;
            }
            if (composionAcumRetDivDdanAnio.AcumNoRestConDev01 - Acum01NoRestConDevDdanAnioEjecuciones != 0)
            {
                result.difAcum01NoRestConDevDdanAnio = composionAcumRetDivDdanAnio.AcumNoRestConDev01 - Acum01NoRestConDevDdanAnioEjecuciones;
            }
            if (composionAcumRetDivDdanAnio.AcumNoRestSinDev2020 - AcumNoRes2020SinDevDdanAnioEjecuciones != 0)
            {
                result.difAcumNoRes2020SinDevDdanAnio = composionAcumRetDivDdanAnio.AcumNoRestSinDev2020 - AcumNoRes2020SinDevDdanAnioEjecuciones;
            }
            if (composionAcumRetDivDdanAnio.AcumNoRestConDev2020 - AcumNoRes2020ConDevDdanAnioEjecuciones != 0)
            {
                result.difAcumNoRes2020ConDevDdanAnio = composionAcumRetDivDdanAnio.AcumNoRestConDev2020 - AcumNoRes2020ConDevDdanAnioEjecuciones;
            }
            if (composionAcumRetDivDdanAnio.AcumRestSinDev01 - Acum01RestSinDevDdanAnioEjecuciones != 0)
            {
                result.difAcum01RestSinDevDdanAnio = composionAcumRetDivDdanAnio.AcumRestSinDev01 - Acum01RestSinDevDdanAnioEjecuciones;
            }
            if (composionAcumRetDivDdanAnio.AcumRestConDev01 - Acum01RestConDevDdanAnioEjecuciones != 0)
            {
                result.difAcum01RestConDevDdanAnio = composionAcumRetDivDdanAnio.AcumRestConDev01 - Acum01RestConDevDdanAnioEjecuciones;
            }
            if (composionAcumRetDivDdanAnio.Acum01CreditoIPE - Acum01CreditoIPEDdanAnioEjecuciones != 0)
            {
                result.difAcum01CreditoIPEDdanAnio = composionAcumRetDivDdanAnio.Acum01CreditoIPE - Acum01CreditoIPEDdanAnioEjecuciones;
            }
            // As in the Ddan block, Acum31ConDev comes before Acum31SinDev here, with no effect on
            // the result.
            if (composionAcumRetDivDdanAnio.Acum31ConDev - Acum31ConDevDdanAnioEjecuciones != 0)
            {
                result.difAcum31ConDevDdanAnio = composionAcumRetDivDdanAnio.Acum31ConDev - Acum31ConDevDdanAnioEjecuciones;
            }
            if (composionAcumRetDivDdanAnio.Acum31SinDev - Acum31SinDevDdanAnioEjecuciones != 0)
            {
                result.difAcum31SinDevDdanAnio = composionAcumRetDivDdanAnio.Acum31SinDev - Acum31SinDevDdanAnioEjecuciones;
            }
            if (composionAcumRetDivDdanAnio.Acum31CreditoIPE - Acum31CreditoIPEDdanAnioEjecuciones != 0)
            {
                result.difAcum31CreditoIPEDdanAnio = composionAcumRetDivDdanAnio.Acum31CreditoIPE - Acum31CreditoIPEDdanAnioEjecuciones;
            }
            // The last fourteen checks compare composionAcumRetDivRaiAnio with the RaiAnio totals,
            // shaped like the Rai block. With these, all ninety totals have been compared.
            if (composionAcumRetDivRaiAnio.ConCredito01 - ConCredito01RaiAnioEjecuciones != 0)
            {
                result.difConCredito01RaiAnio = composionAcumRetDivRaiAnio.ConCredito01 - ConCredito01RaiAnioEjecuciones;
            }
            if (composionAcumRetDivRaiAnio.ConCredito31 - ConCredito31RaiAnioEjecuciones != 0)
            {
                result.difConCredito31RaiAnio = composionAcumRetDivRaiAnio.ConCredito31 - ConCredito31RaiAnioEjecuciones;
            }
            if (composionAcumRetDivRaiAnio.ConCreditoIDPCVoluntario - ConCreditoIDPCVoluntarioRaiAnioEjecuciones != 0)
            {
                result.difConCreditoIDPCVoluntarioRaiAnio = composionAcumRetDivRaiAnio.ConCreditoIDPCVoluntario - ConCreditoIDPCVoluntarioRaiAnioEjecuciones;
            }
            if (composionAcumRetDivRaiAnio.SinCredito - SinCreditoRaiAnioEjecuciones != 0)
            {
                result.difSinCreditoRaiAnio = composionAcumRetDivRaiAnio.SinCredito - SinCreditoRaiAnioEjecuciones;
            }
            // Register AcumNoRestSinDev01 is set against the rows' Acum01NoRestSinDevRaiAnio
            // total. A nonzero gap goes to difAcum01NoRestSinDevRaiAnio.
            if (composionAcumRetDivRaiAnio.AcumNoRestSinDev01 - Acum01NoRestSinDevRaiAnioEjecuciones != 0)
            {
                result.difAcum01NoRestSinDevRaiAnio = composionAcumRetDivRaiAnio.AcumNoRestSinDev01 - Acum01NoRestSinDevRaiAnioEjecuciones;
            }
            if (composionAcumRetDivRaiAnio.AcumNoRestConDev01 - Acum01NoRestConDevRaiAnioEjecuciones != 0)
            {
                result.difAcum01NoRestConDevRaiAnio = composionAcumRetDivRaiAnio.AcumNoRestConDev01 - Acum01NoRestConDevRaiAnioEjecuciones;
            }
            if (composionAcumRetDivRaiAnio.AcumNoRestSinDev2020 - AcumNoRes2020SinDevRaiAnioEjecuciones != 0)
            {
                result.difAcumNoRes2020SinDevRaiAnio = composionAcumRetDivRaiAnio.AcumNoRestSinDev2020 - AcumNoRes2020SinDevRaiAnioEjecuciones;
            }
            if (composionAcumRetDivRaiAnio.AcumNoRestConDev2020 - AcumNoRes2020ConDevRaiAnioEjecuciones != 0)
            {
                result.difAcumNoRes2020ConDevRaiAnio = composionAcumRetDivRaiAnio.AcumNoRestConDev2020 - AcumNoRes2020ConDevRaiAnioEjecuciones;
            }
            if (composionAcumRetDivRaiAnio.AcumRestSinDev01 - Acum01RestSinDevRaiAnioEjecuciones != 0)
            {
                result.difAcum01RestSinDevRaiAnio = composionAcumRetDivRaiAnio.AcumRestSinDev01 - Acum01RestSinDevRaiAnioEjecuciones;
            }
            if (composionAcumRetDivRaiAnio.AcumRestConDev01 - Acum01RestConDevRaiAnioEjecuciones != 0)
            {
                result.difAcum01RestConDevRaiAnio = composionAcumRetDivRaiAnio.AcumRestConDev01 - Acum01RestConDevRaiAnioEjecuciones;
            }
            if (composionAcumRetDivRaiAnio.Acum01CreditoIPE - Acum01CreditoIPERaiAnioEjecuciones != 0)
            {
                result.difAcum01CreditoIPERaiAnio = composionAcumRetDivRaiAnio.Acum01CreditoIPE - Acum01CreditoIPERaiAnioEjecuciones;
            }
            if (composionAcumRetDivRaiAnio.Acum31ConDev - Acum31ConDevRaiAnioEjecuciones != 0)
            {
                result.difAcum31ConDevRaiAnio = composionAcumRetDivRaiAnio.Acum31ConDev - Acum31ConDevRaiAnioEjecuciones;
            }
            if (composionAcumRetDivRaiAnio.Acum31SinDev - Acum31SinDevRaiAnioEjecuciones != 0)
            {
                result.difAcum31SinDevRaiAnio = composionAcumRetDivRaiAnio.Acum31SinDev - Acum31SinDevRaiAnioEjecuciones;
            }
            // This is the final category, the RaiAnio Acum31CreditoIPE check. Nothing runs after
            // it except the return.
            if (composionAcumRetDivRaiAnio.Acum31CreditoIPE - Acum31CreditoIPERaiAnioEjecuciones != 0)
            {
                result.difAcum31CreditoIPERaiAnio = composionAcumRetDivRaiAnio.Acum31CreditoIPE - Acum31CreditoIPERaiAnioEjecuciones;
            }
            // The returned object carries values only for categories where register and rows
            // disagreed. If every category matches, no dif field has been assigned since
            // construction.
            return result;
        }
        #endregion
    }
}
