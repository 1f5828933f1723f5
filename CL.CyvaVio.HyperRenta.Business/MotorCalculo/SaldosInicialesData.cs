/*
 * Builds the starting balances for the calculation from one base record returned by
 * SaldoInicialDal.ObtenerSaldosBase. Carga splits that record into separate objects for Rex, Ddan,
 * Sac and CredArt21, plus the nullable Rai and Stut values. CalculoCredito21 can later replace
 * CredArt21 using the detailed ListSaldoInicialDto entries, but only when that list holds items.
 * The Dispose methods only set a flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    using CL.CyvaVio.HyperRenta.Data;
    using CL.CyvaVio.HyperRenta.Entity;
    using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

    public class SaldosInicialesData
    {
        public List<SaldoInicialDto> ListSaldoInicialDto;

        public SaldoInicialRegEmpDto Rex;
        public SaldoInicialRegEmpDto Ddan;
        public SaldoInicialRegEmpDto Sac;
        public SaldoInicialRegEmpDto CredArt21;
        public SaldoInicialRegEmpDto Rap;
        public SaldoInicialRegEmpDto SaldoInicialRai;
        public SaldoInicialBaseDto SaldoBase;
        public long? Rai;
        public long? Stut;
        public SaldosInicialesData(string tipoContribuyente)
        {
            Carga(tipoContribuyente);
        }

        public void Carga(string tipoContribuyente)
        {
            // The base record is dereferenced without a null check, so ObtenerSaldosBase must
            // return an object.
            var saldoBase = ObtieneSaldosBase();

            Rex = new SaldoInicialRegEmpDto();
            Rex.RentasExentas = saldoBase.RentaExenta;
            Rex.Inr = saldoBase.INR;
            Rex.RtaIsFut = saldoBase.RentasIsFut;
            Rex.OtrasRentas = saldoBase.RentasRapMasOtras;
            Rex.RentasRap = saldoBase.Renex14tera;
            Rex.RentasRapMasOtras = saldoBase.RentasRapMasOtras;
            Rex.RegBRentasExcesoDistrD = saldoBase.RegBRentasExcesoDistrD;
            Rex.RegBRentasG31121983 = saldoBase.RegBRentasG31121983;
            Rex.RenCapPopu = saldoBase.RenCapPopu;
            Rai = saldoBase.Rai;

            Ddan = new SaldoInicialRegEmpDto();
            Ddan.DDAN = saldoBase.Ddan;

            Sac = new SaldoInicialRegEmpDto();
            // STUTSinImpto starts at 0, while several SAC fields share one base value:
            // EfeConDerecho equals Acum31ConDev, EfeSinDerecho equals Acum31SinDev and
            // EfeCredTotalDisp equals Credito31Ipe.
            Sac.STUTSinImpto = 0;
            Sac.EfeConDerecho = saldoBase.Acum31ConDev;
            Sac.EfeSinDerecho = saldoBase.Acum31SinDev;
            Sac.EfeCredTotalDisp = saldoBase.Credito31Ipe;
            Sac.Acum01NoRestConDev = saldoBase.Acum01NoRestConDev;
            Sac.Acum01NoRestDev = saldoBase.Acum01NoRestDev;
            Sac.Acum01RestConDev = saldoBase.Acum01RestConDev;
            Sac.Acum01RestSinDev = saldoBase.Acum01RestSinDev;
            Sac.Credito01Ipe = saldoBase.Credito01Ipe;
            Sac.Credito31Ipe = saldoBase.Credito31Ipe;
            Sac.Acum31SinDev = saldoBase.Acum31SinDev;
            Sac.Acum31ConDev = saldoBase.Acum31ConDev;
            Sac.STUT = saldoBase.Stut;
            Sac.RegBNoRes2020SinDev = saldoBase.RegBNoRes2020SinDev;
            Sac.RegBNoRes2020ConDev = saldoBase.RegBNoRes2020ConDev;

            //nuevo calculo 21
            CredArt21 = new SaldoInicialRegEmpDto();
            // The three rates are fixed at 40, 30 and 15 and paired by position with the base
            // amounts, so MontoTasa1 goes with 40, MontoTasa2 with 30 and MontoTasa3 with 15.
            CredArt21.Tasa1 = 40;
            CredArt21.Tasa2 = 30;
            CredArt21.Tasa3 = 15;

            CredArt21.MontoTasa1 = saldoBase.CreditoImptoExArt2140;
            CredArt21.MontoTasa2 = saldoBase.CreditoImptoExArt2130;
            CredArt21.MontoTasa3 = saldoBase.CreditoImptoExArt2115;

            Stut = saldoBase.Stut;

        }

        public SaldoInicialBaseDto ObtieneSaldosBase()
        {
            return SaldoInicialDal.ObtenerSaldosBase();
        }

        public void CalculoCredito21()
        {
            // Does nothing unless ListSaldoInicialDto has items. Otherwise the whole CredArt21
            // built by Carga is replaced.
            if (ListSaldoInicialDto != null && ListSaldoInicialDto.Count > 0)
            {
                var credArt21 = new SaldoInicialRegEmpDto();
                // Only entries with Concepto 8 are read, and any rate other than 40, 30 or 15 is
                // ignored. A slot with no matching entry keeps the new object's default values,
                // not the values from Carga. If two entries share a rate, the one that comes later
                // in the descending order wins.
                foreach (var itemSaldos in ListSaldoInicialDto.Where(d => d.Concepto == 8).OrderByDescending(d => d.Tasa))
                {
                    // For example, entries at rate 40 with 1000 and rate 15 with 200 give Tasa1
                    // 40, MontoTasa1 1000, Tasa3 15 and MontoTasa3 200, and leave the rate 30 slot
                    // at its default.
                    if (itemSaldos.Tasa == 40)
                    {
                        credArt21.Tasa1 = itemSaldos.Tasa;
                        credArt21.MontoTasa1 = itemSaldos.CreditoDevolucion;
                    }
                    if (itemSaldos.Tasa == 30)
                    {
                        credArt21.Tasa2 = itemSaldos.Tasa;
                        credArt21.MontoTasa2 = itemSaldos.CreditoDevolucion;
                    }
                    if (itemSaldos.Tasa == 15)
                    {
                        credArt21.Tasa3 = itemSaldos.Tasa;
                        credArt21.MontoTasa3 = itemSaldos.CreditoDevolucion;
                    }
                }
                CredArt21 = credArt21;
            }
        }
        #region Region Metodos IDisposable
        bool disposed = false;

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
            }
            disposed = true;
        }
        #endregion

    }
}
