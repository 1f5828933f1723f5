/*
 * Splits accumulated withdrawal and dividend composition figures across excess-withdrawal records,
 * first per rut and then per individual record, and saves the resulting rows. For each distinct
 * rut in retirosExcesoData.ListRetirosExceso, the rut's summed MontoExceso divided by
 * TotalRetirosSociosExceso gives a share. That share scales composionAcumRetDiv and the DdanAnio
 * and RaiAnio accumulations into a rut-level ComposicionRetDivDto. The rut-level row is then split
 * again by each record's share of the rut sum, and only these per-record rows, tagged with ExcId,
 * are collected. Ajuste then runs over the collected list, any differences it returns are added
 * onto a single row, and RetirosDal stores the list. The class state read here (retirosExcesoData
 * and the composionAcumRetDiv objects) is dereferenced directly, so it must be filled before this
 * method runs.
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


        /// <summary>
        /// Works entirely on class state and has no return value. It builds one
        /// ComposicionRetDivDto per excess-withdrawal record, adjusts one of them with Ajuste's
        /// differences, and persists the whole list in a single call at the end.
        /// </summary>
        public void DeterminaComposicionRetirosExcesoRegimenB(DateTime fechaCorteRetExt, bool anio)
        { 
        // Ruts taken from the excess list. When the list is null or empty this stays empty, so the
        // per-rut loop is skipped and data reaches Ajuste and the save with no rows.
        List<int> ListRut = new List<int>();
                // Denominator of every rut's share. It is read from retirosExcesoData rather than
                // summed here, so nothing in this method forces it to equal the sum of all
                // MontoExceso values.
                long TotalRetirosSociosExceso = 0;

                //Variables
                List<ComposicionRetDivDto> data = new List<ComposicionRetDivDto>();
                // Holds the per-rut sum of MontoExceso. It is both the numerator of the rut's
                // share and the denominator of each record's share in the inner loop.
                long? ImporteAplicarRetExceso = 0;

                // Both checks keep Select from running on a null list. Because ListRut is filled
                // only here, code inside the rut loop can rely on ListRetirosExceso being
                // non-null.
                if (retirosExcesoData.ListRetirosExceso != null && retirosExcesoData.ListRetirosExceso.Any())
                {
                    var listRut = retirosExcesoData.ListRetirosExceso.Select(x => x.Rut).ToList();
                    ListRut.AddRange(listRut);
                }
              // This read sits outside the null check above, so retirosExcesoData itself must
              // exist even when it carries no excess list.
              TotalRetirosSociosExceso = retirosExcesoData.TotalRetirosSociosExceso;

      
          // ListRut is created above and is never null; only the Any test actually decides whether
          // rows are produced.
          if (ListRut != null && ListRut.Any())
          {
            // Distinct means a rut with several excess records is processed once. Its individual
            // records are then split from the rut-level figures in the inner loop. Without
            // Distinct, each record would split the whole rut sum again and duplicate rows.
            foreach (var rut in ListRut.Distinct())
            {


                        // Rut-level aggregate. It is used only as the source for the per-record
                        // rows below and is never added to data itself.
                        var composicionData = new ComposicionRetDivDto();

                        //Importe Aplicar Retiro en Exceso día de corte
                        if (retirosExcesoData.ListRetirosExceso != null)
                            ImporteAplicarRetExceso = retirosExcesoData.ListRetirosExceso.Where(x => x.Rut == rut).Sum(x => x.MontoExceso);

                        // Rut share of all excess withdrawals. Example: a rut sum of 250,000 over
                        // a total of 1,000,000 gives 0.25. A zero total leaves the share at 0, so
                        // every scaled field becomes 0 instead of dividing by zero. The decimal
                        // cast keeps the division from being integer division, which would give 0
                        // for any share below 1.
                        decimal Proporcion = 0;
                        if (TotalRetirosSociosExceso != 0) Proporcion = (decimal)ImporteAplicarRetExceso.Value / TotalRetirosSociosExceso;
                        
                        //C4 - 14 Datos de los retiros en exceso (Ajustados en C33-31), el monto de retiro en exceso aplicado por RUT
                        composicionData.Rut = rut;
                        // Each field multiplies the accumulated composition by the rut share and
                        // rounds to whole units. Math.Round on a decimal with no mode rounds
                        // halves to even: 750,000.25 becomes 750,000 and 2.5 becomes 2. Because
                        // every field is rounded on its own, the rut rows need not add back to the
                        // accumulated figures.
                        composicionData.Total = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.Total) * Proporcion, 0);
                        composicionData.ConCredito01 = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.ConCredito01) * Proporcion, 0);
                        composicionData.ConCredito31 = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.ConCredito31) * Proporcion, 0);
                        composicionData.ConCreditoIDPCVoluntario = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.ConCreditoIDPCVoluntario) * Proporcion, 0);
                        composicionData.SinCredito = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.SinCredito) * Proporcion, 0);
                        composicionData.RentasExentas = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.RentasExentas) * Proporcion, 0);
                        composicionData.INR = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.INR) * Proporcion, 0);
                        composicionData.OtrasRentas = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.OtrasRentas) * Proporcion, 0);
                        composicionData.RentasRAP = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.RentasRAP) * Proporcion, 0);
                        composicionData.RentasIsFut = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.RentasIsFut) * Proporcion, 0);
                        composicionData.RentasExcesoDistrD = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.RentasExcesoDistrD) * Proporcion, 0);
                        composicionData.RentasG31121983 = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.RentasG31121983) * Proporcion, 0);
                        composicionData.RentasCapPopu = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.RentasCapPopu) * Proporcion, 0);
                        composicionData.AcumNoRestSinDev01 = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.AcumNoRestSinDev01) * Proporcion, 0);
                        composicionData.AcumNoRestConDev01 = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.AcumNoRestConDev01) * Proporcion, 0);
                        // Source and target names differ here: AcumNoRestSinDev2020 is read into
                        // AcumNoRes2020SinDev. The ConDev line below follows the same mapping.
                        composicionData.AcumNoRes2020SinDev = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.AcumNoRestSinDev2020) * Proporcion, 0);
                        composicionData.AcumNoRes2020ConDev = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.AcumNoRestConDev2020) * Proporcion, 0);
                        composicionData.AcumRestSinDev01 = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.AcumRestSinDev01) * Proporcion, 0);
                        composicionData.AcumRestConDev01 = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.AcumRestConDev01) * Proporcion, 0);
                        composicionData.Acum01SinDev = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.Acum01SinDev) * Proporcion, 0);
                        composicionData.Acum01ConDev = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.Acum01ConDev) * Proporcion, 0);
                        composicionData.Acum01CreditoIPE = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.Acum01CreditoIPE) * Proporcion, 0);
                        composicionData.Acum31ConDev = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.Acum31ConDev) * Proporcion, 0);
                        composicionData.Acum31SinDev = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.Acum31SinDev) * Proporcion, 0);
                        composicionData.Acum31CreditoIPE = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.Acum31CreditoIPE) * Proporcion, 0);
                        // This rounded, rut-level credit is what the gate below tests. A credit
                        // that rounds to 0 therefore disables both shares computed there.
                        composicionData.CreditoImpTasaEx21Lir = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * Proporcion, 0);

                        // Shares of each of the five accumulations in their combined Total. They
                        // all start at 0 and stay there unless both checks below pass. The two
                        // credit fields that use them are then 0 as well.
                        decimal RajDdanPropor = 0;
                        decimal RaiDdanAnioPropor = 0;
                        decimal RaiPropor = 0;
                        decimal RaiAnioPropor = 0;
                        decimal NoImpPropor = 0;
                        // The gate tests the already-rounded credit. Example: an accumulated
                        // credit of 1 with a 0.25 share gives 0.25, which rounds to 0, so every
                        // share stays 0.
                        if (composicionData.CreditoImpTasaEx21Lir > 0)
                        {
                            // Sum of the Total of five separate accumulations. The check that
                            // follows keeps the divisions from dividing by zero.
                            var totalAcumulados = composionAcumRetDivDdan.Total + composionAcumRetDivDdanAnio.Total + composionAcumRetDivRai.Total + composionAcumRetDivRaiAnio.Total + composionAcumRetDivNoImp.Total;
                            if (totalAcumulados > 0)
                            {
                                // Example: Totals of Ddan 100, DdanAnio 300, Rai 200, RaiAnio 400
                                // and NoImp 0 sum to 1,000. This gives RaiDdanAnioPropor 0.3 and
                                // RaiAnioPropor 0.4. These shares depend only on the
                                // accumulations, not on the rut.
                                RajDdanPropor = System.Convert.ToDecimal(composionAcumRetDivDdan.Total) / System.Convert.ToDecimal(totalAcumulados);
                                RaiDdanAnioPropor = System.Convert.ToDecimal(composionAcumRetDivDdanAnio.Total) / System.Convert.ToDecimal(totalAcumulados);
                                RaiPropor = System.Convert.ToDecimal(composionAcumRetDivRai.Total) / System.Convert.ToDecimal(totalAcumulados);
                                RaiAnioPropor = System.Convert.ToDecimal(composionAcumRetDivRaiAnio.Total) / System.Convert.ToDecimal(totalAcumulados);
                                NoImpPropor = System.Convert.ToDecimal(composionAcumRetDivNoImp.Total) / System.Convert.ToDecimal(totalAcumulados);
                            }
                        }

                        // The RaiAnio block scales the composionAcumRetDivRaiAnio accumulation by
                        // the same rut share. Its SinCredito lands in SinCreditoNoRaiAnio, and its
                        // 2020 fields follow the renaming noted above.
                        composicionData.ConCredito01RaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.ConCredito01) * Proporcion, 0);
                        composicionData.ConCredito31RaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.ConCredito31) * Proporcion, 0);
                        composicionData.ConCreditoIDPCVoluntarioRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.ConCreditoIDPCVoluntario) * Proporcion, 0);
                        composicionData.SinCreditoNoRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.SinCredito) * Proporcion, 0);
                        composicionData.Acum01NoRestSinDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumNoRestSinDev01) * Proporcion, 0);
                        composicionData.Acum01NoRestConDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumNoRestConDev01) * Proporcion, 0);
                        composicionData.AcumNoRes2020SinDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumNoRestSinDev2020) * Proporcion, 0);
                        composicionData.AcumNoRes2020ConDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumNoRestConDev2020) * Proporcion, 0);
                        composicionData.Acum01RestSinDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumRestSinDev01) * Proporcion, 0);
                        composicionData.Acum01RestConDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.AcumRestConDev01) * Proporcion, 0);
                        composicionData.Acum01SinDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum01SinDev) * Proporcion, 0);
                        composicionData.Acum01ConDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum01ConDev) * Proporcion, 0);
                        composicionData.Acum01CreditoIPERaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum01CreditoIPE) * Proporcion, 0);
                        composicionData.Acum31ConDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum31ConDev) * Proporcion, 0);
                        composicionData.Acum31SinDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum31SinDev) * Proporcion, 0);
                        composicionData.Acum31CreditoIPERaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivRaiAnio.Acum31CreditoIPE) * Proporcion, 0);
                        // This credit takes the whole accumulated credit times RaiAnioPropor, and
                        // Proporcion does not enter. Every rut that passes the gate therefore gets
                        // the same figure. Continuing the example, a credit of 50,000 gives
                        // 20,000.
                        composicionData.CreditoImpTasaEx21LirRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * RaiAnioPropor, 0);
                        // The DdanAnio block mirrors the RaiAnio one, but reads
                        // composionAcumRetDivDdanAnio and scales by the same rut share.
                        composicionData.ConCredito01DdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.ConCredito01) * Proporcion, 0);
                        composicionData.ConCredito31DdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.ConCredito31) * Proporcion, 0);
                        composicionData.ConCreditoIDPCVoluntarioDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.ConCreditoIDPCVoluntario) * Proporcion, 0);
                        composicionData.SinCreditoDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.SinCredito) * Proporcion, 0);
                        composicionData.Acum01NoRestSinDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumNoRestSinDev01) * Proporcion, 0);
                        composicionData.Acum01NoRestConDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumNoRestConDev01) * Proporcion, 0);
                        composicionData.AcumNoRes2020SinDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumNoRestSinDev2020) * Proporcion, 0);
                        composicionData.AcumNoRes2020ConDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumNoRestConDev2020) * Proporcion, 0);
                        composicionData.Acum01RestSinDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumRestSinDev01) * Proporcion, 0);
                        composicionData.Acum01RestConDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.AcumRestConDev01) * Proporcion, 0);
                        composicionData.Acum01SinDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum01SinDev) * Proporcion, 0);
                        composicionData.Acum01ConDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum01ConDev) * Proporcion, 0);
                        composicionData.Acum01CreditoIPEDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum01CreditoIPE) * Proporcion, 0);
                        composicionData.Acum31ConDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum31ConDev) * Proporcion, 0);
                        composicionData.Acum31SinDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum31SinDev) * Proporcion, 0);
                        composicionData.Acum31CreditoIPEDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDivDdanAnio.Acum31CreditoIPE) * Proporcion, 0);
                        // Same pattern as the RaiAnio credit, using RaiDdanAnioPropor. With the
                        // example shares and a 50,000 credit, this gives 15,000.
                        composicionData.CreditoImpTasaEx21LirDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * RaiDdanAnioPropor, 0);


                        //Agrega a la lista Retiros en exceso
                            foreach (var retiroExceso in retirosExcesoData.ListRetirosExceso.Where(x => x.Rut == rut))
                            {

                                        // One row per excess record of this rut. The list iterated
                                        // here is non-null because the rut came from it.
                                        var composicionDataExceso = new ComposicionRetDivDto();

                                        // Proporcion is reused as the record's share of the rut
                                        // sum. Example: records of 100,000 and 150,000 in a
                                        // 250,000 rut get 0.4 and 0.6. A rut Total of 750,000 is
                                        // split into 300,000 and 450,000. A zero rut sum leaves
                                        // the share at 0 and makes the row all zeros.
                                        Proporcion = 0;
                                        if (ImporteAplicarRetExceso != 0) Proporcion = (decimal)retiroExceso.MontoExceso / System.Convert.ToDecimal(ImporteAplicarRetExceso);
                                        //C4 - 14 Datos de los retiros en exceso (Ajustados en C33-31), el monto de retiro en exceso aplicado por RUT
                                        composicionDataExceso.ExcId = retiroExceso.ExcId;
                                        // This is the second rounding step. Example: splitting 5
                                        // as 0.5 and 0.5 gives 2.5 twice, and each rounds to 2, so
                                        // the record rows total 4 against the rut's 5.
                                        composicionDataExceso.Total = (long)Math.Round(System.Convert.ToDecimal(composicionData.Total) * Proporcion, 0);
                                        composicionDataExceso.ConCredito01 = (long)Math.Round(System.Convert.ToDecimal(composicionData.ConCredito01) * Proporcion, 0);
                                        composicionDataExceso.ConCredito31 = (long)Math.Round(System.Convert.ToDecimal(composicionData.ConCredito31) * Proporcion, 0);
                                        composicionDataExceso.ConCreditoIDPCVoluntario = (long)Math.Round(System.Convert.ToDecimal(composicionData.ConCreditoIDPCVoluntario) * Proporcion, 0);
                                        composicionDataExceso.SinCredito = (long)Math.Round(System.Convert.ToDecimal(composicionData.SinCredito) * Proporcion, 0);
                                        composicionDataExceso.RentasExentas = (long)Math.Round(System.Convert.ToDecimal(composicionData.RentasExentas) * Proporcion, 0);
                                        composicionDataExceso.INR = (long)Math.Round(System.Convert.ToDecimal(composicionData.INR) * Proporcion, 0);
                                        composicionDataExceso.OtrasRentas = (long)Math.Round(System.Convert.ToDecimal(composicionData.OtrasRentas) * Proporcion, 0);
                                        composicionDataExceso.RentasRAP = (long)Math.Round(System.Convert.ToDecimal(composicionData.RentasRAP) * Proporcion, 0);
                                        composicionDataExceso.RentasIsFut = (long)Math.Round(System.Convert.ToDecimal(composicionData.RentasIsFut) * Proporcion, 0);
                                        composicionDataExceso.RentasExcesoDistrD = (long)Math.Round(System.Convert.ToDecimal(composicionData.RentasExcesoDistrD) * Proporcion, 0);
                                        composicionDataExceso.RentasG31121983 = (long)Math.Round(System.Convert.ToDecimal(composicionData.RentasG31121983) * Proporcion, 0);
                                        composicionDataExceso.RentasCapPopu = (long)Math.Round(System.Convert.ToDecimal(composicionData.RentasCapPopu) * Proporcion, 0);
                                        composicionDataExceso.AcumNoRestSinDev01 = (long)Math.Round(System.Convert.ToDecimal(composicionData.AcumNoRestSinDev01) * Proporcion, 0);
                                        composicionDataExceso.AcumNoRestConDev01 = (long)Math.Round(System.Convert.ToDecimal(composicionData.AcumNoRestConDev01) * Proporcion, 0);
                                        composicionDataExceso.AcumNoRes2020SinDev = (long)Math.Round(System.Convert.ToDecimal(composicionData.AcumNoRes2020SinDev) * Proporcion, 0);
                                        composicionDataExceso.AcumNoRes2020ConDev = (long)Math.Round(System.Convert.ToDecimal(composicionData.AcumNoRes2020ConDev) * Proporcion, 0);
                                        composicionDataExceso.AcumRestSinDev01 = (long)Math.Round(System.Convert.ToDecimal(composicionData.AcumRestSinDev01) * Proporcion, 0);
                                        composicionDataExceso.AcumRestConDev01 = (long)Math.Round(System.Convert.ToDecimal(composicionData.AcumRestConDev01) * Proporcion, 0);
                                        composicionDataExceso.Acum01SinDev = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01SinDev) * Proporcion, 0);
                                        composicionDataExceso.Acum01ConDev = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01ConDev) * Proporcion, 0);
                                        composicionDataExceso.Acum01CreditoIPE = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01CreditoIPE) * Proporcion, 0);
                                        composicionDataExceso.Acum31ConDev = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum31ConDev) * Proporcion, 0);
                                        composicionDataExceso.Acum31SinDev = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum31SinDev) * Proporcion, 0);
                                        composicionDataExceso.Acum31CreditoIPE = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum31CreditoIPE) * Proporcion, 0);
                                        // The credit is split by the record share like every other
                                        // field. Its rut-level value was already rounded once
                                        // before this second rounding.
                                        composicionDataExceso.CreditoImpTasaEx21Lir = (long)Math.Round(System.Convert.ToDecimal(composicionData.CreditoImpTasaEx21Lir) * Proporcion, 0);

                                        // DdanAnio fields are split from the rut-level row by the
                                        // same record share, including the DdanAnio credit taken
                                        // from the five-way share.
                                        composicionDataExceso.ConCredito01DdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.ConCredito01DdanAnio) * Proporcion, 0);
                                        composicionDataExceso.ConCredito31DdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.ConCredito31DdanAnio) * Proporcion, 0);
                                        composicionDataExceso.ConCreditoIDPCVoluntarioDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.ConCreditoIDPCVoluntarioDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.SinCreditoDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.SinCreditoDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01NoRestSinDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01NoRestSinDevDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01NoRestConDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01NoRestConDevDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.AcumNoRes2020SinDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.AcumNoRes2020SinDevDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.AcumNoRes2020ConDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.AcumNoRes2020ConDevDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01RestSinDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01RestSinDevDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01RestConDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01RestConDevDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01SinDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01SinDevDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01ConDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01ConDevDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01CreditoIPEDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01CreditoIPEDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum31ConDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum31ConDevDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum31SinDevDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum31SinDevDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum31CreditoIPEDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum31CreditoIPEDdanAnio) * Proporcion, 0);
                                        composicionDataExceso.CreditoImpTasaEx21LirDdanAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.CreditoImpTasaEx21LirDdanAnio) * Proporcion, 0);

                                        // RaiAnio fields follow the same record split, including
                                        // SinCreditoNoRaiAnio and the RaiAnio credit.
                                        composicionDataExceso.ConCredito01RaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.ConCredito01RaiAnio) * Proporcion, 0);
                                        composicionDataExceso.ConCredito31RaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.ConCredito31RaiAnio) * Proporcion, 0);
                                        composicionDataExceso.ConCreditoIDPCVoluntarioRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.ConCreditoIDPCVoluntarioRaiAnio) * Proporcion, 0);
                                        composicionDataExceso.SinCreditoNoRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.SinCreditoNoRaiAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01NoRestSinDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01NoRestSinDevRaiAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01NoRestConDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01NoRestConDevRaiAnio) * Proporcion, 0);
                                        composicionDataExceso.AcumNoRes2020SinDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.AcumNoRes2020SinDevRaiAnio) * Proporcion, 0);
                                        composicionDataExceso.AcumNoRes2020ConDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.AcumNoRes2020ConDevRaiAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01RestSinDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01RestSinDevRaiAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01RestConDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01RestConDevRaiAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01SinDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01SinDevRaiAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01ConDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01ConDevRaiAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum01CreditoIPERaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum01CreditoIPERaiAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum31ConDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum31ConDevRaiAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum31SinDevRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum31SinDevRaiAnio) * Proporcion, 0);
                                        composicionDataExceso.Acum31CreditoIPERaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.Acum31CreditoIPERaiAnio) * Proporcion, 0);
                                        composicionDataExceso.CreditoImpTasaEx21LirRaiAnio = (long)Math.Round(System.Convert.ToDecimal(composicionData.CreditoImpTasaEx21LirRaiAnio) * Proporcion, 0);



                                        // Only per-record rows reach data. They carry ExcId and
                                        // the scaled figures, but not the Rut set on the rut-level
                                        // row.
                                        data.Add(composicionDataExceso);
                            }

                                // LIMPIA IMPORTE APLICAR RET EXCESO
                                ImporteAplicarRetExceso = 0;
                                Proporcion = 0;
                 }
            // Empty companion list handed to Ajuste together with data.
            List <ComposicionRetDivDto > dataCien = new List<ComposicionRetDivDto>();

            // Both lists are passed by ref, so Ajuste may replace them. The adjustment and the
            // save below use whatever data refers to after this call.
            var ajusteData = Ajuste(ref data, ref dataCien); 
            // A null result skips the adjustment. The list is saved after this block in either
            // case.
            if (ajusteData != null)
            {
                            // The whole adjustment lands on one row: the one with the lowest
                            // IdPersona. OrderBy is a stable sort, so among ties the earliest
                            // added row is chosen. First throws on an empty list, so data must
                            // hold at least one row whenever Ajuste returns a result.
                            var ajuste1 = data.OrderBy(x => x.IdPersona).First();

                            //Total
                            ajuste1.Total = ajuste1.Total + ajusteData.difTotal;
                            // Each dif value is added to the field of the same meaning on that one
                            // row. Example: if the rows sum to 4 against an accumulated 5 and the
                            // dif is 1, the chosen row goes from 2 to 3.
                            ajuste1.ConCredito01 = ajuste1.ConCredito01 + ajusteData.difConCredito01;
                            ajuste1.ConCredito31 = ajuste1.ConCredito31 + ajusteData.difConCredito31;
                            ajuste1.ConCreditoIDPCVoluntario = ajuste1.ConCreditoIDPCVoluntario + ajusteData.difConCreditoIDPCVoluntario;
                            ajuste1.SinCredito = ajuste1.SinCredito + ajusteData.difSinCredito;
                            ajuste1.RentasExentas = ajuste1.RentasExentas + ajusteData.difRentasExentas;
                            ajuste1.INR = ajuste1.INR + ajusteData.difINR;
                            ajuste1.OtrasRentas = ajuste1.OtrasRentas + ajusteData.difOtrasRentas;
                            ajuste1.RentasRAP = ajuste1.RentasRAP + ajusteData.difRentasRAP;
                            ajuste1.RentasIsFut = ajuste1.RentasIsFut + ajusteData.difRentasIsFut;
                            ajuste1.RentasExcesoDistrD = ajuste1.RentasExcesoDistrD + ajusteData.difRentasExcesoDistrD;
                            ajuste1.RentasG31121983 = ajuste1.RentasG31121983 + ajusteData.difRentasG31121983;
                            ajuste1.RentasCapPopu = ajuste1.RentasCapPopu + ajusteData.difRentasCapPopu;
                            // The 2020 pair is adjusted before the 01 group. Its dif names use the
                            // same AcumNoRes2020 form as the row fields.
                            ajuste1.AcumNoRes2020SinDev = ajuste1.AcumNoRes2020SinDev + ajusteData.difAcumNoRes2020SinDev;
                            ajuste1.AcumNoRes2020ConDev = ajuste1.AcumNoRes2020ConDev + ajusteData.difAcumNoRes2020ConDev;


                            // In this group the dif names use the Acum01NoRest form while the row
                            // fields use AcumNoRest with 01 at the end. Any new field has to be
                            // paired by meaning, not by identical name.
                            ajuste1.AcumNoRestSinDev01 = ajuste1.AcumNoRestSinDev01 + ajusteData.difAcum01NoRestSinDev;
                            ajuste1.AcumNoRestConDev01 = ajuste1.AcumNoRestConDev01 + ajusteData.difAcum01NoRestConDev;
                            ajuste1.AcumRestSinDev01 = ajuste1.AcumRestSinDev01 + ajusteData.difAcum01RestSinDev;
                            ajuste1.AcumRestConDev01 = ajuste1.AcumRestConDev01 + ajusteData.difAcum01RestConDev;
                            ajuste1.Acum01SinDev = ajuste1.Acum01SinDev + ajusteData.difAcum01SinDev;
                            ajuste1.Acum01ConDev = ajuste1.Acum01ConDev + ajusteData.difAcum01ConDev;
                            ajuste1.Acum31ConDev = ajuste1.Acum31ConDev + ajusteData.difAcum31ConDev;
                            ajuste1.Acum31SinDev = ajuste1.Acum31SinDev + ajusteData.difAcum31SinDev;
                            // ImputacionesRap is not set by the scaling above. It ends as whatever
                            // the row held after construction plus difRap.
                            ajuste1.ImputacionesRap = ajuste1.ImputacionesRap + ajusteData.difRap;

                            // Same addition as the lines around it, written as a compound
                            // assignment.
                            ajuste1.CreditoImpTasaEx21Lir += ajusteData.difCreditoImpTasaEx21Lir;

                            // The NoImp fields are not set by the scaling above. In this method
                            // they change only by these dif values, added to the row's value after
                            // construction.
                            ajuste1.ConCredito01NoImp = ajuste1.ConCredito01NoImp + ajusteData.difConCredito01NoImp;
                            ajuste1.ConCredito31NoImp = ajuste1.ConCredito31NoImp + ajusteData.difConCredito31NoImp;
                            ajuste1.ConCreditoIDPCVoluntarioNoImp = ajuste1.ConCreditoIDPCVoluntarioNoImp + ajusteData.difConCreditoIDPCVoluntarioNoImp;
                            ajuste1.SinCreditoNoImp = ajuste1.SinCreditoNoImp + ajusteData.difSinCreditoNoImp;
                            ajuste1.Acum01NoRestSinDevNoImp = ajuste1.Acum01NoRestSinDevNoImp + ajusteData.difAcum01NoRestSinDevNoImp;
                            ajuste1.Acum01NoRestConDevNoImp = ajuste1.Acum01NoRestConDevNoImp + ajusteData.difAcum01NoRestConDevNoImp;
                            ajuste1.AcumNoRes2020SinDevNoImp = ajuste1.AcumNoRes2020SinDevNoImp + ajusteData.difAcumNoRes2020SinDevNoImp;
                            ajuste1.AcumNoRes2020ConDevNoImp = ajuste1.AcumNoRes2020ConDevNoImp + ajusteData.difAcumNoRes2020ConDevNoImp;
                            ajuste1.Acum01RestSinDevNoImp = ajuste1.Acum01RestSinDevNoImp + ajusteData.difAcum01RestSinDevNoImp;
                            ajuste1.Acum01RestConDevNoImp = ajuste1.Acum01RestConDevNoImp + ajusteData.difAcum01RestConDevNoImp;
                            ajuste1.Acum01CreditoIPENoImp = ajuste1.Acum01CreditoIPENoImp + ajusteData.difAcum01CreditoIPENoImp;
                            ajuste1.Acum01SinDevNoImp = ajuste1.Acum01SinDevNoImp + ajusteData.difAcum01SinDevNoImp;
                            ajuste1.Acum01ConDevNoImp = ajuste1.Acum01ConDevNoImp + ajusteData.difAcum01ConDevNoImp;
                            ajuste1.Acum31ConDevNoImp = ajuste1.Acum31ConDevNoImp + ajusteData.difAcum31ConDevNoImp;
                            ajuste1.Acum31SinDevNoImp = ajuste1.Acum31SinDevNoImp + ajusteData.difAcum31SinDevNoImp;
                            ajuste1.Acum31CreditoIPENoImp = ajuste1.Acum31CreditoIPENoImp + ajusteData.difAcum31CreditoIPENoImp;

                            // DdanAnio adjustments. Within this block the ConDev line comes before
                            // the SinDev line, which does not affect the result because each line
                            // updates its own field.
                            ajuste1.ConCredito01DdanAnio = ajuste1.ConCredito01DdanAnio + ajusteData.difConCredito01DdanAnio;
                            ajuste1.ConCredito31DdanAnio = ajuste1.ConCredito31DdanAnio + ajusteData.difConCredito31DdanAnio;
                            ajuste1.ConCreditoIDPCVoluntarioDdanAnio = ajuste1.ConCreditoIDPCVoluntarioDdanAnio + ajusteData.difConCreditoIDPCVoluntarioDdanAnio;
                            ajuste1.SinCreditoDdanAnio = ajuste1.SinCreditoDdanAnio + ajusteData.difSinCreditoDdanAnio;
                            ajuste1.Acum01NoRestConDevDdanAnio = ajuste1.Acum01NoRestConDevDdanAnio + ajusteData.difAcum01NoRestConDevDdanAnio;
                            ajuste1.Acum01NoRestSinDevDdanAnio = ajuste1.Acum01NoRestSinDevDdanAnio + ajusteData.difAcum01NoRestSinDevDdanAnio;
                            ajuste1.AcumNoRes2020SinDevDdanAnio = ajuste1.AcumNoRes2020SinDevDdanAnio + ajusteData.difAcumNoRes2020SinDevDdanAnio;
                            ajuste1.AcumNoRes2020ConDevDdanAnio = ajuste1.AcumNoRes2020ConDevDdanAnio + ajusteData.difAcumNoRes2020ConDevDdanAnio;
                            ajuste1.Acum01RestSinDevDdanAnio = ajuste1.Acum01RestSinDevDdanAnio + ajusteData.difAcum01RestSinDevDdanAnio;
                            ajuste1.Acum01RestConDevDdanAnio = ajuste1.Acum01RestConDevDdanAnio + ajusteData.difAcum01RestConDevDdanAnio;
                            ajuste1.Acum01CreditoIPEDdanAnio = ajuste1.Acum01CreditoIPEDdanAnio + ajusteData.difAcum01CreditoIPEDdanAnio;
                            ajuste1.Acum01SinDevDdanAnio = ajuste1.Acum01SinDevDdanAnio + ajusteData.difAcum01SinDevDdanAnio;
                            ajuste1.Acum01ConDevDdanAnio = ajuste1.Acum01ConDevDdanAnio + ajusteData.difAcum01ConDevDdanAnio;
                            ajuste1.Acum31ConDevDdanAnio = ajuste1.Acum31ConDevDdanAnio + ajusteData.difAcum31ConDevDdanAnio;
                            ajuste1.Acum31SinDevDdanAnio = ajuste1.Acum31SinDevDdanAnio + ajusteData.difAcum31SinDevDdanAnio;
                            ajuste1.Acum31CreditoIPEDdanAnio = ajuste1.Acum31CreditoIPEDdanAnio + ajusteData.difAcum31CreditoIPEDdanAnio;
                            ajuste1.CreditoImpTasaEx21LirDdanAnio = ajuste1.CreditoImpTasaEx21LirDdanAnio + ajusteData.difCreditoImpTasaEx21LirDdanAnio;

                            // RaiAnio adjustments, following the same field-by-field pattern as
                            // the DdanAnio block.
                            ajuste1.ConCredito01RaiAnio = ajuste1.ConCredito01RaiAnio + ajusteData.difConCredito01RaiAnio;
                            ajuste1.ConCredito31RaiAnio = ajuste1.ConCredito31RaiAnio + ajusteData.difConCredito31RaiAnio;
                            ajuste1.ConCreditoIDPCVoluntarioRaiAnio = ajuste1.ConCreditoIDPCVoluntarioRaiAnio + ajusteData.difConCreditoIDPCVoluntarioRaiAnio;
                            ajuste1.SinCreditoRaiAnio = ajuste1.SinCreditoRaiAnio + ajusteData.difSinCreditoRaiAnio;
                            ajuste1.Acum01NoRestConDevRaiAnio = ajuste1.Acum01NoRestConDevRaiAnio + ajusteData.difAcum01NoRestConDevRaiAnio;
                            ajuste1.Acum01NoRestSinDevRaiAnio = ajuste1.Acum01NoRestSinDevRaiAnio + ajusteData.difAcum01NoRestSinDevRaiAnio;
                            ajuste1.AcumNoRes2020SinDevRaiAnio = ajuste1.AcumNoRes2020SinDevRaiAnio + ajusteData.difAcumNoRes2020SinDevRaiAnio;
                            ajuste1.AcumNoRes2020ConDevRaiAnio = ajuste1.AcumNoRes2020ConDevRaiAnio + ajusteData.difAcumNoRes2020ConDevRaiAnio;
                            ajuste1.Acum01RestSinDevRaiAnio = ajuste1.Acum01RestSinDevRaiAnio + ajusteData.difAcum01RestSinDevRaiAnio;
                            ajuste1.Acum01RestConDevRaiAnio = ajuste1.Acum01RestConDevRaiAnio + ajusteData.difAcum01RestConDevRaiAnio;
                            ajuste1.Acum01CreditoIPERaiAnio = ajuste1.Acum01CreditoIPERaiAnio + ajusteData.difAcum01CreditoIPERaiAnio;
                            ajuste1.Acum01SinDevRaiAnio = ajuste1.Acum01SinDevRaiAnio + ajusteData.difAcum01SinDevRaiAnio;
                            ajuste1.Acum01ConDevRaiAnio = ajuste1.Acum01ConDevRaiAnio + ajusteData.difAcum01ConDevRaiAnio;
                            ajuste1.Acum31ConDevRaiAnio = ajuste1.Acum31ConDevRaiAnio + ajusteData.difAcum31ConDevRaiAnio;
                            ajuste1.Acum31SinDevRaiAnio = ajuste1.Acum31SinDevRaiAnio + ajusteData.difAcum31SinDevRaiAnio;
                            ajuste1.Acum31CreditoIPERaiAnio = ajuste1.Acum31CreditoIPERaiAnio + ajusteData.difAcum31CreditoIPERaiAnio;
                            // This is the last adjustment. After it, the list, including the
                            // adjusted row, is handed to RetirosDal in one call.
                            ajuste1.CreditoImpTasaEx21LirRaiAnio = ajuste1.CreditoImpTasaEx21LirRaiAnio + ajusteData.difCreditoImpTasaEx21LirRaiAnio;
                        }


            //Grabar
            RetirosDal.GuardarComposionRetirosExcesoRegimenB(data);

        }
      }

    }
}
