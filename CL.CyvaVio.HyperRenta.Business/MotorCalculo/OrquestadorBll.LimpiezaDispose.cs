/*
 * Zeroes the imputed running totals kept by the orchestrator's DDAN, RAP, REX, SAC and STUT book
 * helpers and by composionAcumRetDiv, and releases the data loader objects it holds.
 * LimpiaTotalesImputados only writes fields, so calling it twice has the same effect as calling it
 * once. Dispose follows the standard IDisposable pattern: the public method routes to
 * Dispose(true), and the protected overload does its work once, guarded by the disposed flag.
 */
using System;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class OrquestadorBll : IDisposable
    {
        /// <summary>
        /// Precondition: libroDdanBll, libroRapBll, libroRexBll, libroSacBll and libroStutBll are
        /// dereferenced without a null check, so each must be set before this runs. Otherwise a
        /// NullReferenceException stops the method part way through, and the fields before it are
        /// already zeroed.
        /// </summary>
        public void LimpiaTotalesImputados()
        {
            saldoRetDivIsFutNoImp = 0;
            //Limpia totales imputados del DDAN
            libroDdanBll.TotalMontoImputado = 0;
            //Limpia totales imputados del RAP
            libroRapBll.TotalMontoImputado = 0;
            //limpia el REX
            libroRexBll.TotalMontoImputadoINR = 0;
            // The REX helper keeps one imputed total per rent category. A category that is not
            // reset here keeps its previous value after this call.
            libroRexBll.TotalMontoImputadoOtrasRentas = 0;
            libroRexBll.TotalMontoImputadoRentasExentas = 0;
            libroRexBll.TotalMontoImputadoRentasRap = 0;
            libroRexBll.TotalMontoImputadoRtaIsFut = 0;
            libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD = 0;
            libroRexBll.TotalMontoImputadoRegBRentasG31121983 = 0;
            libroRexBll.TotalMontoImputadoRenCapPopu = 0;
            //limpia el SAC
            libroSacBll.CreditosDdanAcum01SinDerechoDev = 0;
            // The SAC credits are reset in two parallel groups, Ddan and NoImp. Each group has
            // Acum01 and Acum31 pairs split into ConDerechoDev and SinDerechoDev, plus a
            // CreditoTotDisponible figure.
            libroSacBll.CreditosDdanAcum01ConDerechoDev = 0;
            libroSacBll.CreditosDdanCreditoTotDisponible01 = 0;
            libroSacBll.CreditosDdanAcum31ConDerechoDev = 0;
            libroSacBll.CreditosDdanAcum31SinDerechoDev = 0;
            libroSacBll.CreditosDdanCreditoTotDisponible = 0;

            libroSacBll.CreditosNoImpAcum01SinDerechoDev = 0;
            libroSacBll.CreditosNoImpAcum01ConDerechoDev = 0;
            libroSacBll.CreditosNoImpCreditoTotDisponible01 = 0;
            libroSacBll.CreditosNoImpAcum31ConDerechoDev = 0;
            libroSacBll.CreditosNoImpAcum31SinDerechoDev = 0;
            libroSacBll.CreditosNoImpCreditoTotDisponible = 0;

            //limpiando los montos de la clase STUT
            libroStutBll.TotalMontoImputado = 0;

            // composionAcumRetDiv may be null, so its breakdown is cleared only when it exists.
            if(composionAcumRetDiv != null)
            {
                composionAcumRetDiv.ConCredito01 = 0;
                composionAcumRetDiv.ConCredito31 = 0;
                composionAcumRetDiv.SinCredito = 0;
                composionAcumRetDiv.RentasExentas = 0;
                composionAcumRetDiv.INR = 0;
                composionAcumRetDiv.OtrasRentas = 0;
                composionAcumRetDiv.RentasRAP = 0;
                composionAcumRetDiv.RentasIsFut = 0;
                composionAcumRetDiv.RentasExcesoDistrD = 0;
                composionAcumRetDiv.RentasG31121983 = 0;
                composionAcumRetDiv.RentasCapPopu = 0;
                composionAcumRetDiv.Acum01SinDev = 0;
                composionAcumRetDiv.Acum01ConDev = 0;
                composionAcumRetDiv.Acum01CreditoIPE = 0;
                composionAcumRetDiv.Acum31ConDev = 0;
                composionAcumRetDiv.Acum31SinDev = 0;
                composionAcumRetDiv.Acum31CreditoIPE = 0;
                composionAcumRetDiv.CreditoImpTasaEx21Lir = 0;
                composionAcumRetDiv.DevCapitalArt17 = 0;
                composionAcumRetDiv.Total = 0;
            }
        }

        #region Region Metodos IDisposable
        public void Dispose()
        {
            // Passing true lets the protected overload also release the data objects below.
            Dispose(true);

            // Tells the runtime not to finalize this instance, because its resources have just
            // been released.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so this instance disposes each data object at
            // most once.
            if (disposed)
            {
                return;
            }
            // The data objects are only touched when disposing is true. Each one is checked for
            // null because any of them may not have been created.
            if (disposing)
            {
                if (rliData != null)
                    rliData.Dispose();
                if (retirosData != null)
                    retirosData.Dispose();
                if (dividendoData != null)
                    dividendoData.Dispose();
                if (percepcionData != null)
                    percepcionData.Dispose();
                if (saldosInicialesData != null)
                    saldosInicialesData.Dispose();
                if (ddanData != null)
                    ddanData.Dispose();
                if (creditoTerminoGiroData != null)
                    creditoTerminoGiroData.Dispose();
                if (retirosExcesoData != null)
                    retirosExcesoData.Dispose();
                if (gastosProvisionadosData != null)
                    gastosProvisionadosData.Dispose();
                if (ejecucionBienesData != null)
                    ejecucionBienesData.Dispose();
            }
            // Set even when disposing is false, so any later call does nothing.
            disposed = true;
        }
        #endregion

    }

}
