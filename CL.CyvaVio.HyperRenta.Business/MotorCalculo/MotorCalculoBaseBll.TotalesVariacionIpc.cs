/*
 * Resets per-run totals of the calculation engine, passes an excess-withdrawal total on to
 * distribution, reads one inflation variation factor for a date range, and releases the engine's
 * data-access objects. DistribuirRetirosExceso reads the total from the excess-withdrawal data
 * object and forwards it with the order sequence. LimpiaTotalesImputados zeroes the imputed totals
 * held by the DDAN, REX, RAI, SAC and STUT book objects and by six composition accumulators, so
 * the next imputation pass starts from zero. VariacionIpc takes the base entry for the end month
 * and fills its Valor from the column of the start month. Dispose releases ten data objects once,
 * through the standard two-step dispose pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class MotorCalculoBaseBll : IDisposable
    {
        /// <summary>
        /// Hands the excess-withdrawal total and the order sequence to
        /// DistribuirNormalesRetirosExceso; retirosExcesoData must be assigned before this runs, or
        /// reading its property throws NullReferenceException.
        /// </summary>
        public void DistribuirRetirosExceso(string secOrden)
        {
            // The total is read once and passed by value, so the argument the distribution
            // receives is the amount present at this moment.
            long retirosExceso = retirosExcesoData.TotalRetirosSociosExceso;
            DistribuirNormalesRetirosExceso(retirosExceso, secOrden);
        }
        /// <summary>
        /// Método que limpia los totales de imputación DDAN, REX y SAC
        /// </summary>
        public void LimpiaTotalesImputados()
        {
            // The two non-imputed balances are reset unconditionally, before any book object is
            // checked.
            this.saldoRetDivIsFutNoImp = 0;
            this.saldoRetDivImpNormalNoImp = 0;
            // Each book object is optional; a null book is skipped, so a run without that book
            // still clears every other total.
            if (this.libroDdanBll != null)
                this.libroDdanBll.TotalMontoImputado = 0;
            if (this.libroRexBll != null)
            {
                // The eight REX totals, one per income category, are cleared together so no
                // category carries an imputed amount from the previous pass into the next.
                this.libroRexBll.TotalMontoImputadoINR = 0;
                this.libroRexBll.TotalMontoImputadoOtrasRentas = 0;
                this.libroRexBll.TotalMontoImputadoRentasExentas = 0;
                this.libroRexBll.TotalMontoImputadoRentasRap = 0;
                this.libroRexBll.TotalMontoImputadoRtaIsFut = 0;
                this.libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD =0;
                this.libroRexBll.TotalMontoImputadoRegBRentasG31121983 = 0;
                this.libroRexBll.TotalMontoImputadoRenCapPopu = 0;
            }
            if (this.libroRaiBll != null)
                this.libroRaiBll.TotalMontoImputado = 0;
            // The six SAC credit accumulators, for the 01 and 31 groups with and without refund
            // right plus their available totals, are cleared together.
            if (this.libroSacBll != null)
            {
                this.libroSacBll.CreditosDdanAcum01SinDerechoDev = 0;
                this.libroSacBll.CreditosDdanAcum01ConDerechoDev = 0;
                this.libroSacBll.CreditosDdanCreditoTotDisponible01 = 0;
                this.libroSacBll.CreditosDdanAcum31ConDerechoDev = 0;
                this.libroSacBll.CreditosDdanAcum31SinDerechoDev = 0;
                this.libroSacBll.CreditosDdanCreditoTotDisponible = 0;
            }
            // Unlike the other books, libroStutBll is dereferenced with no null check, so it must
            // be set whenever this method runs.
            this.libroStutBll.TotalMontoImputado = 0;
            // Only composionAcumRetDiv is tested; the five other accumulators in this block are
            // dereferenced directly, so they must be non-null whenever this one is. Each of the
            // six accumulators gets the same twenty fields cleared, Total included, in the same
            // order.
            if (composionAcumRetDiv != null)
            {
                this.composionAcumRetDiv.ConCredito01 = 0;
                this.composionAcumRetDiv.ConCredito31 = 0;
                this.composionAcumRetDiv.SinCredito = 0;
                this.composionAcumRetDiv.RentasExentas = 0;
                this.composionAcumRetDiv.INR = 0;
                this.composionAcumRetDiv.OtrasRentas = 0;
                this.composionAcumRetDiv.RentasRAP = 0;
                this.composionAcumRetDiv.RentasIsFut = 0;
                this.composionAcumRetDiv.RentasExcesoDistrD = 0;
                this.composionAcumRetDiv.RentasG31121983 = 0;
                this.composionAcumRetDiv.RentasCapPopu = 0;
                this.composionAcumRetDiv.Acum01SinDev = 0;
                this.composionAcumRetDiv.Acum01ConDev = 0;
                this.composionAcumRetDiv.Acum01CreditoIPE = 0;
                this.composionAcumRetDiv.Acum31ConDev = 0;
                this.composionAcumRetDiv.Acum31SinDev = 0;
                this.composionAcumRetDiv.Acum31CreditoIPE = 0;
                this.composionAcumRetDiv.CreditoImpTasaEx21Lir = 0;
                this.composionAcumRetDiv.DevCapitalArt17 = 0;
                this.composionAcumRetDiv.Total = 0;

                // DDAN accumulator, cleared field by field like the one above.
                this.composionAcumRetDivDdan.ConCredito01 = 0;
                this.composionAcumRetDivDdan.ConCredito31 = 0;
                this.composionAcumRetDivDdan.SinCredito = 0;
                this.composionAcumRetDivDdan.RentasExentas = 0;
                this.composionAcumRetDivDdan.INR = 0;
                this.composionAcumRetDivDdan.OtrasRentas = 0;
                this.composionAcumRetDivDdan.RentasRAP = 0;
                this.composionAcumRetDivDdan.RentasIsFut = 0;
                this.composionAcumRetDivDdan.RentasExcesoDistrD = 0;
                this.composionAcumRetDivDdan.RentasG31121983 = 0;
                this.composionAcumRetDivDdan.RentasCapPopu = 0;
                this.composionAcumRetDivDdan.Acum01SinDev = 0;
                this.composionAcumRetDivDdan.Acum01ConDev = 0;
                this.composionAcumRetDivDdan.Acum01CreditoIPE = 0;
                this.composionAcumRetDivDdan.Acum31ConDev = 0;
                this.composionAcumRetDivDdan.Acum31SinDev = 0;
                this.composionAcumRetDivDdan.Acum31CreditoIPE = 0;
                this.composionAcumRetDivDdan.CreditoImpTasaEx21Lir = 0;
                this.composionAcumRetDivDdan.DevCapitalArt17 = 0;
                this.composionAcumRetDivDdan.Total = 0;

                // Accumulator for the non-imputed part, cleared here as well as the two saldo
                // fields reset at the top of the method.
                this.composionAcumRetDivNoImp.ConCredito01 = 0;
                this.composionAcumRetDivNoImp.ConCredito31 = 0;
                this.composionAcumRetDivNoImp.SinCredito = 0;
                this.composionAcumRetDivNoImp.RentasExentas = 0;
                this.composionAcumRetDivNoImp.INR = 0;
                this.composionAcumRetDivNoImp.OtrasRentas = 0;
                this.composionAcumRetDivNoImp.RentasRAP = 0;
                this.composionAcumRetDivNoImp.RentasIsFut = 0;
                this.composionAcumRetDivNoImp.RentasExcesoDistrD = 0;
                this.composionAcumRetDivNoImp.RentasG31121983 = 0;
                this.composionAcumRetDivNoImp.RentasCapPopu = 0;
                this.composionAcumRetDivNoImp.Acum01SinDev = 0;
                this.composionAcumRetDivNoImp.Acum01ConDev = 0;
                this.composionAcumRetDivNoImp.Acum01CreditoIPE = 0;
                this.composionAcumRetDivNoImp.Acum31ConDev = 0;
                this.composionAcumRetDivNoImp.Acum31SinDev = 0;
                this.composionAcumRetDivNoImp.Acum31CreditoIPE = 0;
                this.composionAcumRetDivNoImp.CreditoImpTasaEx21Lir = 0;
                this.composionAcumRetDivNoImp.DevCapitalArt17 = 0;
                this.composionAcumRetDivNoImp.Total = 0;

                // RAI accumulator, same twenty fields.
                this.composionAcumRetDivRai.ConCredito01 = 0;
                this.composionAcumRetDivRai.ConCredito31 = 0;
                this.composionAcumRetDivRai.SinCredito = 0;
                this.composionAcumRetDivRai.RentasExentas = 0;
                this.composionAcumRetDivRai.INR = 0;
                this.composionAcumRetDivRai.OtrasRentas = 0;
                this.composionAcumRetDivRai.RentasRAP = 0;
                this.composionAcumRetDivRai.RentasIsFut = 0;
                this.composionAcumRetDivRai.RentasExcesoDistrD = 0;
                this.composionAcumRetDivRai.RentasG31121983 = 0;
                this.composionAcumRetDivRai.RentasCapPopu = 0;
                this.composionAcumRetDivRai.Acum01SinDev = 0;
                this.composionAcumRetDivRai.Acum01ConDev = 0;
                this.composionAcumRetDivRai.Acum01CreditoIPE = 0;
                this.composionAcumRetDivRai.Acum31ConDev = 0;
                this.composionAcumRetDivRai.Acum31SinDev = 0;
                this.composionAcumRetDivRai.Acum31CreditoIPE = 0;
                this.composionAcumRetDivRai.CreditoImpTasaEx21Lir = 0;
                this.composionAcumRetDivRai.DevCapitalArt17 = 0;
                this.composionAcumRetDivRai.Total = 0;

                // The yearly DDAN and RAI accumulators are cleared too, so they also start from
                // zero on the next pass.
                this.composionAcumRetDivDdanAnio.ConCredito01 = 0;
                this.composionAcumRetDivDdanAnio.ConCredito31 = 0;
                this.composionAcumRetDivDdanAnio.SinCredito = 0;
                this.composionAcumRetDivDdanAnio.RentasExentas = 0;
                this.composionAcumRetDivDdanAnio.INR = 0;
                this.composionAcumRetDivDdanAnio.OtrasRentas = 0;
                this.composionAcumRetDivDdanAnio.RentasRAP = 0;
                this.composionAcumRetDivDdanAnio.RentasIsFut = 0;
                this.composionAcumRetDivDdanAnio.RentasExcesoDistrD = 0;
                this.composionAcumRetDivDdanAnio.RentasG31121983 = 0;
                this.composionAcumRetDivDdanAnio.RentasCapPopu = 0;
                this.composionAcumRetDivDdanAnio.Acum01SinDev = 0;
                this.composionAcumRetDivDdanAnio.Acum01ConDev = 0;
                this.composionAcumRetDivDdanAnio.Acum01CreditoIPE = 0;
                this.composionAcumRetDivDdanAnio.Acum31ConDev = 0;
                this.composionAcumRetDivDdanAnio.Acum31SinDev = 0;
                this.composionAcumRetDivDdanAnio.Acum31CreditoIPE = 0;
                this.composionAcumRetDivDdanAnio.CreditoImpTasaEx21Lir = 0;
                this.composionAcumRetDivDdanAnio.DevCapitalArt17 = 0;
                this.composionAcumRetDivDdanAnio.Total = 0;

                this.composionAcumRetDivRaiAnio.ConCredito01 = 0;
                this.composionAcumRetDivRaiAnio.ConCredito31 = 0;
                this.composionAcumRetDivRaiAnio.SinCredito = 0;
                this.composionAcumRetDivRaiAnio.RentasExentas = 0;
                this.composionAcumRetDivRaiAnio.INR = 0;
                this.composionAcumRetDivRaiAnio.OtrasRentas = 0;
                this.composionAcumRetDivRaiAnio.RentasRAP = 0;
                this.composionAcumRetDivRaiAnio.RentasIsFut = 0;
                this.composionAcumRetDivRaiAnio.RentasExcesoDistrD = 0;
                this.composionAcumRetDivRaiAnio.RentasG31121983 = 0;
                this.composionAcumRetDivRaiAnio.RentasCapPopu = 0;
                this.composionAcumRetDivRaiAnio.Acum01SinDev = 0;
                this.composionAcumRetDivRaiAnio.Acum01ConDev = 0;
                this.composionAcumRetDivRaiAnio.Acum01CreditoIPE = 0;
                this.composionAcumRetDivRaiAnio.Acum31ConDev = 0;
                this.composionAcumRetDivRaiAnio.Acum31SinDev = 0;
                this.composionAcumRetDivRaiAnio.Acum31CreditoIPE = 0;
                this.composionAcumRetDivRaiAnio.CreditoImpTasaEx21Lir = 0;
                this.composionAcumRetDivRaiAnio.DevCapitalArt17 = 0;
                this.composionAcumRetDivRaiAnio.Total = 0;
            }
        }

        /// <summary>
        /// Returns a list with at most one element: the base entry for the end month, with Valor
        /// set from the column for the start month. Only the months of both dates are used; years
        /// and days are ignored, so any start in March with any end in November gives the same
        /// result.
        /// </summary>
        public List<VarIpcDto> VariacionIpc(DateTime? fechaInicio, DateTime? fechaTermino)
        {
            List<VarIpcDto> listVariacionIpc = new List<VarIpcDto>();
            // If either date is null the method returns an empty list instead of throwing.
            if (fechaInicio.HasValue && fechaTermino.HasValue)
            {
                // Matching is by month number only; SingleOrDefault returns null when no entry has
                // that month and throws InvalidOperationException when more than one does.
                VarIpcDto varIpc = listVariacionIpcBase.SingleOrDefault(p => p.ContextoMes == fechaTermino.Value.Month);
                // A missing month gives the same empty list as a missing date.
                if (varIpc == null)
                    return listVariacionIpc;
                // Example: start in March, end in November: the entry with ContextoMes 11 is taken
                // and its Valor becomes ValorMesMar, or 1.000 when that column is null.
                // DateTime.Month is always 1 to 12, so every path assigns Valor. The entry is the
                // object held in listVariacionIpcBase, so Valor is written on that shared object;
                // a later call for the same end month overwrites it, and a list returned earlier
                // shows the new value.
                switch (fechaInicio.Value.Month)
                {
                    case 1:
                        varIpc.Valor = varIpc.ValorMesEne.HasValue ? varIpc.ValorMesEne.Value : 1.000M;
                        break;
                    case 2:
                        varIpc.Valor = varIpc.ValorMesFeb.HasValue ? varIpc.ValorMesFeb.Value : 1.000M;
                        break;
                    case 3:
                        varIpc.Valor = varIpc.ValorMesMar.HasValue ? varIpc.ValorMesMar.Value : 1.000M;
                        break;
                    case 4:
                        varIpc.Valor = varIpc.ValorMesAbr.HasValue ? varIpc.ValorMesAbr.Value : 1.000M;
                        break;
                    case 5:
                        varIpc.Valor = varIpc.ValorMesMay.HasValue ? varIpc.ValorMesMay.Value : 1.000M;
                        break;
                    case 6:
                        varIpc.Valor = varIpc.ValorMesJun.HasValue ? varIpc.ValorMesJun.Value : 1.000M;
                        break;
                    case 7:
                        varIpc.Valor = varIpc.ValorMesJul.HasValue ? varIpc.ValorMesJul.Value : 1.000M;
                        break;
                    case 8:
                        varIpc.Valor = varIpc.ValorMesAgo.HasValue ? varIpc.ValorMesAgo.Value : 1.000M;
                        break;
                    case 9:
                        varIpc.Valor = varIpc.ValorMesSep.HasValue ? varIpc.ValorMesSep.Value : 1.000M;
                        break;
                    case 10:
                        varIpc.Valor = varIpc.ValorMesOct.HasValue ? varIpc.ValorMesOct.Value : 1.000M;
                        break;
                    case 11:
                        varIpc.Valor = varIpc.ValorMesNov.HasValue ? varIpc.ValorMesNov.Value : 1.000M;
                        break;
                    case 12:
                        varIpc.Valor = varIpc.ValorMesDic.HasValue ? varIpc.ValorMesDic.Value : 1.000M;
                        break;
                }

                // Se agrega a la lista para que tenga el mismo compartamiento en el cliente
                listVariacionIpc.Add(varIpc);
            }
            // Holds one element after a match, or none when a date was null or no entry matched.
            return listVariacionIpc;
        }

        /// <summary>
        /// Public entry of the dispose pattern: releases the data objects through Dispose(true),
        /// then SuppressFinalize tells the runtime not to run a finalizer for this instance.
        /// </summary>
        public void Dispose()
        {
            // Dispose of all managed and unmanaged resources.
            Dispose(true);
            // Tell the GC that the Finalize process no longer needs to be run for this object
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing true the data objects are released; with false nothing is released, but
        /// the instance is still marked disposed. An override that does not call this base method
        /// leaves the ten data objects undisposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag turns every later call into a no-op, so each data object is
            // disposed at most once through this method.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Each data object is optional and checked for null before disposal; the
                    // fields keep their references afterwards and are not set to null.
                    if (this.rliData != null)
                        this.rliData.Dispose();
                    if (this.retirosData != null)
                        this.retirosData.Dispose();
                    if (this.dividendoData != null)
                        this.dividendoData.Dispose();
                    if (this.percepcionData != null)
                        this.percepcionData.Dispose();
                    if (this.saldosInicialesData != null)
                        this.saldosInicialesData.Dispose();
                    if (this.ddanData != null)
                        this.ddanData.Dispose();
                    if (this.creditoTerminoGiroData != null)
                        this.creditoTerminoGiroData.Dispose();
                    if (this.retirosExcesoData != null)
                        this.retirosExcesoData.Dispose();
                    if (this.gastosProvisionadosData != null)
                        this.gastosProvisionadosData.Dispose();
                    if (this.ejecucionBienesData != null)
                        this.ejecucionBienesData.Dispose();

                }
            }
            // Set outside both checks, so the flag is true after any call, including one with
            // disposing false.
            disposed = true;
        }
    }
}
