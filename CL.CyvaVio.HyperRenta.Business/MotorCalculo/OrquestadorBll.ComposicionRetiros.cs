/*
 * Splits the accumulated withdrawal and dividend composition held by the instance
 * (composionAcumRetDiv, plus its Ddan and NoImp counterparts) across each partner's individual
 * withdrawals. It builds one ComposicionRetDivDto per withdrawal and saves the list through
 * RetirosDal. Partners come from two accumulated lists. For each partner, the IsFut withdrawals
 * are pro-rated first; each of them also appends a Virtual RetirosDto to
 * retirosData.ListRetirosDtoImpNormal. The second pass pro-rates the ImpNormal withdrawals,
 * virtual ones included, by their share of totalRetirosImp. It reuses the Ddan/NoImp credit
 * factors left by the first pass and emits only non-virtual rows. Differences returned by Ajuste
 * are then added to the row with the smallest IdPersona before saving.
 */
using CL.CyvaVio.HyperRenta.Data;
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

        #region Composición Rentas 

        /// <summary>
        /// Regla para descomponer los retiros
        /// 
        /// </summary>
        public void DeterminaComposicionRetiros()
        {
            // Gathers the PerId of every partner found in either accumulated list. A partner
            // present in both lists is added twice here and deduplicated by Distinct when the
            // per-partner loop starts.
            List<int> idsRetirosSocios = new List<int>();

            // A null or empty list contributes no partners. If both contribute none, the
            // per-partner loop, the adjustment and the save are all skipped.
            if (retirosData.ListRetirosAcumSocioImpNormal != null && retirosData.ListRetirosAcumSocioImpNormal.Any())
            {
                List<int> listadoPerIdTT = retirosData.ListRetirosAcumSocioImpNormal.Select(x => x.PerId).ToList();
                foreach (int perIdTTTmp in listadoPerIdTT)
                {
                    // Ids from the ImpNormal list go in first, so Distinct keeps those partners in
                    // this order ahead of partners found only in the IsFut list.
                    idsRetirosSocios.Add(perIdTTTmp);
                }
            }
            // Same collection for the accumulated IsFut list. Appending after the ImpNormal ids
            // means a partner found in both keeps its first position.
            if (retirosData.ListRetirosAcumSocioIsFutDto != null && retirosData.ListRetirosAcumSocioIsFutDto.Any())
            {
                List<int> listadoPerIdTT = retirosData.ListRetirosAcumSocioIsFutDto.Select(x => x.PerId).ToList();
                foreach (int perIdTTTmp in listadoPerIdTT)
                {
                    idsRetirosSocios.Add(perIdTTTmp);
                }
            }

            #region Datos Acumulador
            // retirosIsFutisFut and retirosIsFutImpNormal are reassigned only when their list
            // guards hold. The reset at the end of each partner's iteration keeps one partner's
            // sums from carrying into the next.
            long? retirosIsFutisFut = 0;
            long? retirosIsFutImpNormal = 0;
            long? totalSaldoIsFut = 0;
            long? totalRetirosISFut = 0;
            long? totalRetirosImp = 0;
            long? saldoIsFutAcum = 0;

            // SaldoIsFut summed over every IsFut withdrawal of every partner. Sum over long?
            // ignores null entries and returns 0 for an empty sequence.
            totalSaldoIsFut = retirosData.ListRetirosDtoIsFutDto.Sum(x => x.SaldoIsFut);
            // At this point totalRetirosISFut holds the grand total of both kinds of withdrawals.
            // The same variable is overwritten per partner inside the loop.
            totalRetirosISFut = retirosData.TotalRetirosSociosIsFut + retirosData.TotalRetirosSociosImpNormal;
            // The grand total minus the IsFut balance, for example 1,000 minus 400 gives 600. It
            // is computed once, never reset, and serves as the denominator both for the
            // montoSaldoIsFut fraction and for every ImpNormal withdrawal's share.
            totalRetirosImp = totalRetirosISFut - totalSaldoIsFut;




            // Holds the rounded slice of saldoRetDivIsFutNoImp for the withdrawal being processed.
            // It is cleared per withdrawal and again per partner.
            decimal? montoSaldoIsFutPrincipal = 0;

            // Receives every row for all partners. Rows are still changed after being added (Total
            // in the second pass, then the adjustment), which works because the list holds
            // references.
            List<ComposicionRetDivDto> nuevoListadoComposionRetiros = new List<ComposicionRetDivDto>();
            decimal factorSaldoIsFutAcum = 0;
            // Each factor is zeroed before use in its loop, so a skipped division leaves 0 rather
            // than a value from an earlier withdrawal.
            decimal factorRtsSocioImp = 0;
            decimal factorRetIsFut = 0;

            #endregion



            //Guardar la composición.

            if (idsRetirosSocios != null && idsRetirosSocios.Any())
            {
                // Distinct keeps a partner listed in both accumulated lists from being processed,
                // and its rows emitted, twice.
                foreach (int perId in idsRetirosSocios.Distinct())
                {
                    var OBJperId = new ComposicionRetDivDto();

                    // The guard checks the accumulated IsFut list, but the sums are taken from the
                    // per-withdrawal list ListRetirosDtoIsFutDto.
                    if (retirosData.ListRetirosAcumSocioIsFutDto != null)
                    {
                        retirosIsFutisFut = retirosData.ListRetirosDtoIsFutDto.Where(x => x.PerId == perId).Sum(x => x.MontoActualizado);
                        saldoIsFutAcum = retirosData.ListRetirosDtoIsFutDto.Where(x => x.PerId == perId).Sum(x => x.SaldoIsFut);
                    }
                    // The statement controlled by this unbraced if spans the next two lines. It
                    // sums the partner's accumulated ImpNormal amounts.
                    if (retirosData.ListRetirosAcumSocioImpNormal != null)

                        retirosIsFutImpNormal = retirosData.ListRetirosAcumSocioImpNormal.Where(x => x.PerId == perId)
                        .Sum(x => x.MontoActualizadoAcum);


                    // The partner's combined total of both kinds, replacing the grand total held
                    // in this variable before the loop.
                    totalRetirosISFut = retirosIsFutisFut + retirosIsFutImpNormal;

                    factorSaldoIsFutAcum = 0;
                    // The partner's share of the grand total, for example 300 of 1,000 gives 0.3.
                    // A zero grand total leaves the factor at 0 instead of dividing by zero. Value
                    // is safe here because Sum over long? never returns null.
                    if ((retirosData.TotalRetirosSociosIsFut + retirosData.TotalRetirosSociosImpNormal) != 0) factorSaldoIsFutAcum = (decimal)totalRetirosISFut.Value / (decimal)(retirosData.TotalRetirosSociosIsFut + retirosData.TotalRetirosSociosImpNormal);


                    // Factor Saldo Acumulado Pesos Por Persona
                    OBJperId.IdPersona = perId;
                    // Math.Round with zero decimals uses banker's rounding by default: 2.5 becomes
                    // 2 and 3.5 becomes 4. The same rounding applies to every pro-rated column in
                    // this method.
                    OBJperId.Total = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.Total) * factorSaldoIsFutAcum, 0);

                    // These are set in the IsFut pass only when a row's Total is positive, and
                    // read again in the ImpNormal pass. A partner with no IsFut withdrawals, or
                    // only zero-Total ones, gets 0 for the CreditoImpTasaEx21Lir parts there.
                    // Otherwise the values come from the last positive-Total IsFut row.
                    decimal factorMontoDdan = 0;
                    decimal factorMontoNoImp = 0;




                    #region 
                    //obtengo los retiros acumulados del trabajador, divido sus cifras de composición por el % correspondiente
                    foreach (var item in retirosData.ListRetirosDtoIsFutDto.Where(x => x.PerId == perId))
                    {
                        var retiroSocioComposicion = new ComposicionRetDivDto();

                        // Cleared per withdrawal so that a zero TotalRetirosSociosIsFut, or a
                        // saldoRetDivIsFutNoImp that is not positive, yields zero factors for this
                        // withdrawal.
                        factorRetIsFut = 0;
                        montoSaldoIsFutPrincipal = 0;
                        decimal? montoSaldoIsFut = decimal.Zero;
                        if (retirosData.TotalRetirosSociosIsFut != 0)
                        {
                            // This withdrawal's share of all IsFut withdrawals: 250 of 1,000 gives
                            // 0.25.
                            factorRetIsFut = (decimal)item.MontoActualizado / Convert.ToDecimal(retirosData.TotalRetirosSociosIsFut);

                            if (saldoRetDivIsFutNoImp > 0)
                            {
                                // This withdrawal's slice of saldoRetDivIsFutNoImp, rounded to
                                // whole units: 400 × 0.25 = 100.
                                montoSaldoIsFutPrincipal = (long)Math.Round(Convert.ToDecimal(saldoRetDivIsFutNoImp) * factorRetIsFut, 0);
                                // The slice as a fraction of totalRetirosImp: 100 / 500 = 0.2.
                                // This montoSaldoIsFut scales every column below except
                                // RentasIsFut. When totalRetirosImp is not positive, the fraction
                                // stays 0 and so do those columns.
                                if (totalRetirosImp > 0) montoSaldoIsFut = (decimal)montoSaldoIsFutPrincipal / Convert.ToDecimal(totalRetirosImp);
                            }
                        }

                        // The IsFut row keeps the withdrawal's DtrId, which links the saved
                        // composition to that withdrawal.
                        retiroSocioComposicion.DtrId = item.DtrId;
                        retiroSocioComposicion.IdPersona = perId;
                        // RentasIsFut is the only column scaled by factorRetIsFut: 0.25 of an
                        // accumulated 8,000 gives 2,000.
                        retiroSocioComposicion.RentasIsFut = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasIsFut) * factorRetIsFut, 0);

                        // montoSaldoIsFut starts at zero and is only ever assigned values, so
                        // GetValueOrDefault here always returns that value.
                        retiroSocioComposicion.ImputacionesRap = (long)Math.Round(Convert.ToDecimal(libroRapBll.TotalMontoImputado) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.RentasExentas = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExentas) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.INR = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.INR) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.OtrasRentas = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.OtrasRentas) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.RentasExcesoDistrD = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExcesoDistrD) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.RentasG31121983 = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasG31121983) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.RentasCapPopu = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasCapPopu) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        // The Ddan columns read composionAcumRetDivDdan and the NoImp columns read
                        // composionAcumRetDivNoImp. Both use the same montoSaldoIsFut fraction.
                        retiroSocioComposicion.ConCredito01Ddan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito01) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.ConCredito31Ddan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito31) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.ConCreditoIDPCVoluntarioDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCreditoIDPCVoluntario) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.SinCreditoDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.SinCredito) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.Acum01SinDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01SinDev) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.Acum01ConDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01ConDev) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.Acum01CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01CreditoIPE) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.Acum31ConDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31ConDev) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.Acum31SinDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31SinDev) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.Acum31CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31CreditoIPE) * montoSaldoIsFut.GetValueOrDefault(), 0);

                        retiroSocioComposicion.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito01) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito31) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCreditoIDPCVoluntario) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.SinCredito) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01SinDev) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01ConDev) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01CreditoIPE) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31ConDev) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31SinDev) * montoSaldoIsFut.GetValueOrDefault(), 0);
                        retiroSocioComposicion.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31CreditoIPE) * montoSaldoIsFut.GetValueOrDefault(), 0);



                        // When the updated amount equals the IsFut balance, the withdrawal is
                        // wholly IsFut. Every pro-rated column except RentasIsFut is cleared, so
                        // the Total computed below equals RentasIsFut. With a positive Total, the
                        // credit split then also yields 0.
                        if (item.MontoActualizado - item.SaldoIsFut == 0)
                        {
                            // La composición para este retiro es solo IsFut
                            retiroSocioComposicion.ImputacionesRap = 0;

                            // These combined columns are recomputed after the block from their
                            // Ddan and NoImp parts, which are also zeroed here, so they stay 0.
                            retiroSocioComposicion.ConCredito01 = 0;
                            retiroSocioComposicion.ConCredito31 = 0;
                            retiroSocioComposicion.ConCreditoIDPCVoluntario = 0;
                            retiroSocioComposicion.SinCredito = 0;

                            retiroSocioComposicion.ConCredito01Ddan = 0;
                            retiroSocioComposicion.ConCredito31Ddan = 0;
                            retiroSocioComposicion.ConCreditoIDPCVoluntarioDdan = 0;
                            retiroSocioComposicion.SinCreditoDdan = 0;

                            retiroSocioComposicion.RentasExentas = 0;
                            retiroSocioComposicion.INR = 0;
                            retiroSocioComposicion.OtrasRentas = 0;
                            retiroSocioComposicion.RentasRAP = 0;

                            retiroSocioComposicion.RentasExcesoDistrD = 0;
                            retiroSocioComposicion.RentasG31121983 = 0;
                            retiroSocioComposicion.RentasCapPopu = 0;

                            //------RetirosDdan
                            retiroSocioComposicion.ConCredito01Ddan = 0;
                            retiroSocioComposicion.ConCredito31Ddan = 0;
                            retiroSocioComposicion.ConCreditoIDPCVoluntarioDdan = 0;
                            retiroSocioComposicion.SinCreditoDdan = 0;


                            retiroSocioComposicion.Acum01SinDevDdan = 0;
                            retiroSocioComposicion.Acum01ConDevDdan = 0;
                            retiroSocioComposicion.Acum01CreditoIPEDdan = 0;
                            retiroSocioComposicion.Acum31ConDevDdan = 0;
                            retiroSocioComposicion.Acum31SinDevDdan = 0;
                            retiroSocioComposicion.Acum31CreditoIPEDdan = 0;
                            // This value and its NoImp counterpart are overwritten after the block
                            // by the Total-based split.
                            retiroSocioComposicion.CreditoImpTasaEx21LirDdan = 0;


                            //-----Retiros No Imp
                            retiroSocioComposicion.ConCredito01NoImp = 0;
                            retiroSocioComposicion.ConCredito31NoImp = 0;
                            retiroSocioComposicion.ConCreditoIDPCVoluntarioNoImp = 0;
                            retiroSocioComposicion.SinCreditoNoImp = 0;

                            retiroSocioComposicion.Acum01SinDevNoImp = 0;
                            retiroSocioComposicion.Acum01ConDevNoImp = 0;
                            retiroSocioComposicion.Acum01CreditoIPENoImp = 0;
                            retiroSocioComposicion.Acum31ConDevNoImp = 0;
                            retiroSocioComposicion.Acum31SinDevNoImp = 0;
                            retiroSocioComposicion.Acum31CreditoIPENoImp = 0;
                            retiroSocioComposicion.CreditoImpTasaEx21LirNoImp = 0;
                        }

                        // Each combined column is the sum of its Ddan and NoImp parts. With lifted
                        // nullable addition, a null part makes the sum null, which the Total below
                        // counts as 0.
                        retiroSocioComposicion.ConCredito01 = retiroSocioComposicion.ConCredito01Ddan + retiroSocioComposicion.ConCredito01NoImp;
                        retiroSocioComposicion.ConCredito31 = retiroSocioComposicion.ConCredito31Ddan + retiroSocioComposicion.ConCredito31NoImp;
                        retiroSocioComposicion.ConCreditoIDPCVoluntario = retiroSocioComposicion.ConCreditoIDPCVoluntarioDdan + retiroSocioComposicion.ConCreditoIDPCVoluntarioNoImp;
                        retiroSocioComposicion.SinCredito = retiroSocioComposicion.SinCreditoDdan + retiroSocioComposicion.SinCreditoNoImp;
                        retiroSocioComposicion.Acum01SinDev = retiroSocioComposicion.Acum01SinDevDdan + retiroSocioComposicion.Acum01SinDevNoImp;
                        retiroSocioComposicion.Acum01ConDev = retiroSocioComposicion.Acum01ConDevDdan + retiroSocioComposicion.Acum01ConDevNoImp;
                        retiroSocioComposicion.Acum01CreditoIPE = retiroSocioComposicion.Acum01CreditoIPEDdan + retiroSocioComposicion.Acum01CreditoIPENoImp;
                        retiroSocioComposicion.Acum31ConDev = retiroSocioComposicion.Acum31ConDevDdan + retiroSocioComposicion.Acum31ConDevNoImp;
                        retiroSocioComposicion.Acum31SinDev = retiroSocioComposicion.Acum31SinDevDdan + retiroSocioComposicion.Acum31SinDevNoImp;
                        retiroSocioComposicion.Acum31CreditoIPE = retiroSocioComposicion.Acum31CreditoIPEDdan + retiroSocioComposicion.Acum31CreditoIPENoImp;

                        // Total adds the combined credit columns and the rent columns, twelve in
                        // all. RentasExentas, the Acum columns and CreditoImpTasaEx21Lir are not
                        // part of it.
                        retiroSocioComposicion.Total = retiroSocioComposicion.ConCredito01.GetValueOrDefault() + retiroSocioComposicion.ConCredito31.GetValueOrDefault() + retiroSocioComposicion.SinCredito.GetValueOrDefault()
                                                                 + retiroSocioComposicion.ConCreditoIDPCVoluntario.GetValueOrDefault() + retiroSocioComposicion.RentasIsFut.GetValueOrDefault()
                                                                 + retiroSocioComposicion.ImputacionesRap.GetValueOrDefault() + retiroSocioComposicion.INR.GetValueOrDefault()
                                                                 + retiroSocioComposicion.OtrasRentas.GetValueOrDefault() + retiroSocioComposicion.RentasRAP.GetValueOrDefault()
                                                                 + retiroSocioComposicion.RentasExcesoDistrD.GetValueOrDefault() + retiroSocioComposicion.RentasG31121983.GetValueOrDefault()
                                                                 + retiroSocioComposicion.RentasCapPopu.GetValueOrDefault();

                        // TotalDdan and TotalNoImp each add only the four credit columns of their
                        // own group.
                        retiroSocioComposicion.TotalDdan = retiroSocioComposicion.ConCredito01Ddan.GetValueOrDefault() + retiroSocioComposicion.ConCredito31Ddan.GetValueOrDefault() + retiroSocioComposicion.SinCreditoDdan.GetValueOrDefault()
                                                                      + retiroSocioComposicion.ConCreditoIDPCVoluntarioDdan.GetValueOrDefault();


                        retiroSocioComposicion.TotalNoImp = retiroSocioComposicion.ConCredito01NoImp.GetValueOrDefault() + retiroSocioComposicion.ConCredito31NoImp.GetValueOrDefault() + retiroSocioComposicion.SinCreditoNoImp.GetValueOrDefault()
                                                                         + retiroSocioComposicion.ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault();



                        // With a zero or negative Total the factors keep the values from this
                        // partner's previous withdrawal (0 for the first), and no division by zero
                        // occurs.
                        if (retiroSocioComposicion.Total > 0)
                        {
                            // For example, Total 1,000 with TotalDdan 300 and TotalNoImp 200 gives
                            // 0.3 and 0.2. A credit of 500 then splits into 150 Ddan and 100 NoImp
                            // below.
                            factorMontoDdan = Convert.ToDecimal(retiroSocioComposicion.TotalDdan) / Convert.ToDecimal(retiroSocioComposicion.Total);
                            factorMontoNoImp = Convert.ToDecimal(retiroSocioComposicion.TotalNoImp) / Convert.ToDecimal(retiroSocioComposicion.Total);
                        }

                        retiroSocioComposicion.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * factorMontoNoImp, 0);
                        retiroSocioComposicion.CreditoImpTasaEx21LirDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * factorMontoDdan, 0);

                        // The combined credit is the sum of the two separately rounded parts, so
                        // it can differ by one unit from rounding the whole.
                        retiroSocioComposicion.CreditoImpTasaEx21Lir = retiroSocioComposicion.CreditoImpTasaEx21LirDdan.GetValueOrDefault() + retiroSocioComposicion.CreditoImpTasaEx21LirNoImp.GetValueOrDefault();

                        #region Dividir el Saldo de Isfut del Acumulado en el Retiro
                        montoSaldoIsFutPrincipal = (long)Math.Round(Convert.ToDecimal(saldoRetDivIsFutNoImp) * factorRetIsFut, 0);
                        // A virtual withdrawal carrying this IsFut withdrawal's slice of
                        // saldoRetDivIsFutNoImp (100 in the example above). PerId and Virtual are
                        // set, but no DtrId.
                        RetirosDto mytest = new RetirosDto()
                        {
                            PerId = perId,
                            MontoActualizado = (long)Math.Round(Convert.ToDecimal(saldoRetDivIsFutNoImp) * factorRetIsFut, 0),
                            Virtual = true
                        };
                        // Appending to the shared ImpNormal list makes the second pass pro-rate
                        // this slice for the same partner. The list lives in retirosData, and this
                        // method does not remove the virtual entries.
                        retirosData.ListRetirosDtoImpNormal.Add(mytest);
                        // The IsFut row is emitted here. The row later built for its virtual entry
                        // is discarded at the Virtual check.
                        nuevoListadoComposionRetiros.Add(retiroSocioComposicion);
                        #endregion
                    }
                    #endregion



                    #region
                    //obtengo los retiros acumulados del trabajador, divido sus cifras de composición por el % correspondiente
                    foreach (var item in retirosData.ListRetirosDtoImpNormal.Where(x => x.PerId == perId))
                    {
                        // Second pass: each ImpNormal withdrawal of the partner, real or virtual,
                        // gets a fresh row.
                        var composicionRetDiv = new ComposicionRetDivDto();

                        factorRtsSocioImp = 0;
                        // The share of totalRetirosImp: 150 of 600 gives 0.25, so RentasExentas
                        // 2,000 becomes 500. A zero totalRetirosImp leaves the factor, and every
                        // column scaled by it, at 0.
                        if (totalRetirosImp != 0) factorRtsSocioImp = (decimal)item.MontoActualizado / Convert.ToDecimal(totalRetirosImp);

                        composicionRetDiv.DtrId = item.DtrId;
                        composicionRetDiv.IdPersona = perId;
                        composicionRetDiv.RentasExentas = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExentas) * factorRtsSocioImp, 0);
                        composicionRetDiv.INR = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.INR) * factorRtsSocioImp, 0);
                        composicionRetDiv.OtrasRentas = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.OtrasRentas) * factorRtsSocioImp, 0);
                        composicionRetDiv.RentasRAP = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasRAP) * factorRtsSocioImp, 0);
                        // This pass reads RentasIsFutNormal from the accumulated composition,
                        // whereas the IsFut pass reads RentasIsFut.
                        composicionRetDiv.RentasIsFut = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasIsFutNormal) * factorRtsSocioImp, 0);

                        composicionRetDiv.RentasExcesoDistrD = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasExcesoDistrD) * factorRtsSocioImp, 0);
                        composicionRetDiv.RentasG31121983 = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasG31121983) * factorRtsSocioImp, 0);
                        composicionRetDiv.RentasCapPopu = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.RentasCapPopu) * factorRtsSocioImp, 0);

                        // The same TotalMontoImputado source as the IsFut pass, here scaled by
                        // this withdrawal's share.
                        composicionRetDiv.ImputacionesRap = (long)Math.Round(Convert.ToDecimal(libroRapBll.TotalMontoImputado) * factorRtsSocioImp, 0);
                        composicionRetDiv.ConCredito01Ddan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito01) * factorRtsSocioImp, 0);
                        composicionRetDiv.ConCredito31Ddan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCredito31) * factorRtsSocioImp, 0);
                        composicionRetDiv.ConCreditoIDPCVoluntarioDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.ConCreditoIDPCVoluntario) * factorRtsSocioImp, 0);
                        composicionRetDiv.SinCreditoDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.SinCredito) * factorRtsSocioImp, 0);
                        composicionRetDiv.Acum01SinDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01SinDev) * factorRtsSocioImp, 0);
                        composicionRetDiv.Acum01ConDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01ConDev) * factorRtsSocioImp, 0);
                        composicionRetDiv.Acum01CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum01CreditoIPE) * factorRtsSocioImp, 0);
                        composicionRetDiv.Acum31ConDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31ConDev) * factorRtsSocioImp, 0);
                        composicionRetDiv.Acum31SinDevDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31SinDev) * factorRtsSocioImp, 0);
                        composicionRetDiv.Acum31CreditoIPEDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivDdan.Acum31CreditoIPE) * factorRtsSocioImp, 0);

                        // The credit split uses the factors left by the partner's IsFut pass, not
                        // factors derived from this row's own totals.
                        composicionRetDiv.CreditoImpTasaEx21LirDdan = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * factorMontoDdan, 0);


                        composicionRetDiv.ConCredito01NoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito01) * factorRtsSocioImp, 0);
                        composicionRetDiv.ConCredito31NoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCredito31) * factorRtsSocioImp, 0);
                        composicionRetDiv.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.ConCreditoIDPCVoluntario) * factorRtsSocioImp, 0);
                        composicionRetDiv.SinCreditoNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.SinCredito) * factorRtsSocioImp, 0);
                        composicionRetDiv.Acum01SinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01SinDev) * factorRtsSocioImp, 0);
                        composicionRetDiv.Acum01ConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01ConDev) * factorRtsSocioImp, 0);
                        composicionRetDiv.Acum01CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum01CreditoIPE) * factorRtsSocioImp, 0);
                        composicionRetDiv.Acum31ConDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31ConDev) * factorRtsSocioImp, 0);
                        composicionRetDiv.Acum31SinDevNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31SinDev) * factorRtsSocioImp, 0);
                        composicionRetDiv.Acum31CreditoIPENoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDivNoImp.Acum31CreditoIPE) * factorRtsSocioImp, 0);

                        // The NoImp part of the credit, computed with the same carried-over factor
                        // rule as the Ddan part above.
                        composicionRetDiv.CreditoImpTasaEx21LirNoImp = (long)Math.Round(Convert.ToDecimal(composionAcumRetDiv.CreditoImpTasaEx21Lir) * factorMontoNoImp, 0);

                        // Combined columns follow the same nullable sum rule as in the IsFut pass.
                        composicionRetDiv.ConCredito01 = composicionRetDiv.ConCredito01Ddan + composicionRetDiv.ConCredito01NoImp;
                        composicionRetDiv.ConCredito31 = composicionRetDiv.ConCredito31Ddan + composicionRetDiv.ConCredito31NoImp;
                        composicionRetDiv.ConCreditoIDPCVoluntario = composicionRetDiv.ConCreditoIDPCVoluntarioDdan + composicionRetDiv.ConCreditoIDPCVoluntarioNoImp;
                        composicionRetDiv.SinCredito = composicionRetDiv.SinCreditoDdan + composicionRetDiv.SinCreditoNoImp;
                        composicionRetDiv.Acum01SinDev = composicionRetDiv.Acum01SinDevDdan + composicionRetDiv.Acum01SinDevNoImp;
                        composicionRetDiv.Acum01ConDev = composicionRetDiv.Acum01ConDevDdan + composicionRetDiv.Acum01ConDevNoImp;
                        composicionRetDiv.Acum01CreditoIPE = composicionRetDiv.Acum01CreditoIPEDdan + composicionRetDiv.Acum01CreditoIPENoImp;
                        composicionRetDiv.Acum31ConDev = composicionRetDiv.Acum31ConDevDdan + composicionRetDiv.Acum31ConDevNoImp;
                        composicionRetDiv.Acum31SinDev = composicionRetDiv.Acum31SinDevDdan + composicionRetDiv.Acum31SinDevNoImp;
                        composicionRetDiv.Acum31CreditoIPE = composicionRetDiv.Acum31CreditoIPEDdan + composicionRetDiv.Acum31CreditoIPENoImp;
                        composicionRetDiv.CreditoImpTasaEx21Lir = composicionRetDiv.CreditoImpTasaEx21LirDdan.GetValueOrDefault() + composicionRetDiv.CreditoImpTasaEx21LirNoImp.GetValueOrDefault();


                        // The row is added before its Total is set. Because the list stores the
                        // reference, the Total assigned below still reaches the saved row.
                        if (!item.Virtual) nuevoListadoComposionRetiros.Add(composicionRetDiv); // cuando es virtual ya hay un objeto agregado

                        // The same twelve columns as the IsFut row's Total.
                        composicionRetDiv.Total = composicionRetDiv.ConCredito01.GetValueOrDefault() + composicionRetDiv.ConCredito31.GetValueOrDefault() + composicionRetDiv.SinCredito.GetValueOrDefault()
                                                                    + composicionRetDiv.ConCreditoIDPCVoluntario.GetValueOrDefault()
                                                                    + composicionRetDiv.RentasIsFut.GetValueOrDefault()
                                                                    + composicionRetDiv.ImputacionesRap.GetValueOrDefault()
                                                                    + composicionRetDiv.INR.GetValueOrDefault()
                                                                    + composicionRetDiv.OtrasRentas.GetValueOrDefault()
                                                                    + composicionRetDiv.RentasRAP.GetValueOrDefault()
                                                                    + composicionRetDiv.RentasExcesoDistrD.GetValueOrDefault()
                                                                    + composicionRetDiv.RentasG31121983.GetValueOrDefault()
                                                                    + composicionRetDiv.RentasCapPopu.GetValueOrDefault();




                    }
                    #endregion

                    // Clears the per-partner state before the next partner. totalRetirosImp is
                    // deliberately left as is, since it is shared by all partners.
                    montoSaldoIsFutPrincipal = 0;
                    retirosIsFutisFut = 0;
                    retirosIsFutImpNormal = 0;
                    totalRetirosISFut = 0;
                    factorSaldoIsFutAcum = 0;
                    factorRtsSocioImp = 0;
                    factorRetIsFut = 0;
                }
                //Ajustar IDPC: el ajuste se aplica al retiro del socio con menor IdPersona + se deben agregar la otras cifras que le corresponden en sus respectivas columna.
                List<ComposicionRetDivDto> ListadoComposicionRetDiv = new List<ComposicionRetDivDto>();
                // Ajuste receives the finished list and a new empty list, both by reference. It
                // returns either null, which skips the adjustment, or the differences added below.
                // The save after this block runs in both cases.
                AjusteDto Ajuste_IDPC = Ajuste(ref nuevoListadoComposionRetiros, ref ListadoComposicionRetDiv);
                if (Ajuste_IDPC != null)
                {
                    // OrderBy is stable, so among rows with the smallest IdPersona the first in
                    // list order receives every difference. That is that partner's first IsFut row
                    // when the partner has any.
                    var mayorRetSocio = nuevoListadoComposionRetiros.OrderBy(x => x.IdPersona).First();
                    // Total is adjusted directly rather than recomputed from its columns. On a
                    // nullable column holding null, += leaves it null.
                    mayorRetSocio.Total += Ajuste_IDPC.difTotal;
                    mayorRetSocio.ConCredito01 += Ajuste_IDPC.difConCredito01;
                    mayorRetSocio.ConCredito31 += Ajuste_IDPC.difConCredito31;
                    mayorRetSocio.ConCreditoIDPCVoluntario += Ajuste_IDPC.difConCreditoIDPCVoluntario;
                    mayorRetSocio.SinCredito += Ajuste_IDPC.difSinCredito;
                    mayorRetSocio.RentasExentas += Ajuste_IDPC.difRentasExentas;
                    mayorRetSocio.INR += Ajuste_IDPC.difINR;
                    mayorRetSocio.OtrasRentas += Ajuste_IDPC.difOtrasRentas;
                    mayorRetSocio.RentasRAP += Ajuste_IDPC.difRentasRAP;
                    mayorRetSocio.RentasIsFut += Ajuste_IDPC.difRentasIsFut;
                    mayorRetSocio.RentasExcesoDistrD += Ajuste_IDPC.difRentasExcesoDistrD;
                    mayorRetSocio.RentasG31121983 += Ajuste_IDPC.difRentasG31121983;
                    mayorRetSocio.RentasCapPopu += Ajuste_IDPC.difRentasCapPopu;
                    mayorRetSocio.Acum01SinDev += Ajuste_IDPC.difAcum01SinDev;
                    mayorRetSocio.Acum01ConDev += Ajuste_IDPC.difAcum01ConDev;
                    mayorRetSocio.Acum31ConDev += Ajuste_IDPC.difAcum31ConDev;
                    mayorRetSocio.Acum31SinDev += Ajuste_IDPC.difAcum31SinDev;
                    mayorRetSocio.Acum31CreditoIPE += Ajuste_IDPC.difAcum31CreditoIPE;
                    mayorRetSocio.ImputacionesRap += Ajuste_IDPC.difRap;
                    mayorRetSocio.CreditoImpTasaEx21Lir += Ajuste_IDPC.difCreditoImpTasaEx21Lir;
                    // The differences from here on go to the Ddan parts, and from the
                    // ConCredito01NoImp line onward to the NoImp parts.
                    mayorRetSocio.ConCredito01Ddan += Ajuste_IDPC.difConCredito01Ddan;
                    mayorRetSocio.ConCredito31Ddan += Ajuste_IDPC.difConCredito31Ddan;
                    mayorRetSocio.ConCreditoIDPCVoluntarioDdan += Ajuste_IDPC.difConCreditoIDPCVoluntarioDdan;
                    mayorRetSocio.SinCreditoDdan += Ajuste_IDPC.difSinCreditoDdan;
                    mayorRetSocio.Acum01SinDevDdan += Ajuste_IDPC.difAcum01SinDevDdan;
                    mayorRetSocio.Acum01ConDevDdan += Ajuste_IDPC.difAcum01ConDevDdan;
                    mayorRetSocio.Acum31ConDevDdan += Ajuste_IDPC.difAcum31ConDevDdan;
                    mayorRetSocio.Acum31SinDevDdan += Ajuste_IDPC.difAcum31SinDevDdan;
                    mayorRetSocio.Acum31CreditoIPEDdan += Ajuste_IDPC.difAcum31CreditoIPEDdan;
                    mayorRetSocio.CreditoImpTasaEx21LirDdan += Ajuste_IDPC.difCreditoImpTasaEx21LirDdan;
                    mayorRetSocio.ConCredito01NoImp += Ajuste_IDPC.difConCredito01NoImp;
                    mayorRetSocio.ConCredito31NoImp += Ajuste_IDPC.difConCredito31NoImp;
                    mayorRetSocio.ConCreditoIDPCVoluntarioNoImp += Ajuste_IDPC.difConCreditoIDPCVoluntarioNoImp;
                    mayorRetSocio.SinCreditoNoImp += Ajuste_IDPC.difSinCreditoNoImp;
                    mayorRetSocio.Acum01SinDevNoImp += Ajuste_IDPC.difAcum01SinDevNoImp;
                    mayorRetSocio.Acum01ConDevNoImp += Ajuste_IDPC.difAcum01ConDevNoImp;
                    mayorRetSocio.Acum31ConDevNoImp += Ajuste_IDPC.difAcum31ConDevNoImp;
                    mayorRetSocio.Acum31SinDevNoImp += Ajuste_IDPC.difAcum31SinDevNoImp;
                    mayorRetSocio.Acum31CreditoIPENoImp += Ajuste_IDPC.difAcum31CreditoIPENoImp;
                    mayorRetSocio.CreditoImpTasaEx21LirNoImp += Ajuste_IDPC.difCreditoImpTasaEx21LirNoImp;
                }


                //Guardar.
                RetirosDal.GuardarComposion(nuevoListadoComposionRetiros);




            }
        }
        #endregion

    }
}
