/*
 * Checks stored ledger balances for negatives, computes the year's RAI from closing capital
 * figures, and loads opening balances into new ledger objects. ObtieneSaldosIniciales creates the
 * libroControlBll, libroRaiBll and sibling ledger instances, writes opening values dated
 * FechaInicio, and sets TasaEfectiva, which it saves as context variable 4 and copies into
 * TasaEfectivaInicial. DeterminaRaiEjercicio writes its result through libroRaiBll and
 * libroControlBll, so it relies on those fields already being set, as ObtieneSaldosIniciales does.
 * MensajeValidacion reads the persisted SAC, RAI and DDAN tables by Sec_Orden code and names each
 * balance that is negative.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Util;


namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class MotorRegimenBBll : MotorCalculoBaseBll, IDisposable
    {
        /// <summary>
        /// valida que los saldos no sean negativos e indica que cuentas lo son
        /// </summary>
        public string MensajeValidacion()
        {
            // The result is a comma-separated list of ledger names; an empty string means no
            // checked balance is negative.
            string mensajeValidacion = "";
            Int64 valor1, valor2;
            valor1 = 0; valor2 = 0;
            // Only the first row is read; when no row comes back, both values stay 0 and are not
            // reported.
            SqlRow row = SqlZ.ExcQry("SELECT Sac_Acum31ConDerechoDev valor1, Sac_Acum31SinDerechoDev valor2 FROM ShrT_LibroSAC WHERE Sec_Orden = 'B_2.7.1.1'", true).GetRow(0);
            if (row != null)
            {
                valor1 = row.GetLng("valor1");
                valor2 = row.GetLng("valor2");
            }
            // This is nullable, and a null compared with < 0 is false, so a null value is never
            // reported.
            Int64? valor;
            valor = 0;
            row = SqlZ.ExcQry("SELECT Rai_Valor valor FROM ShrT_LibroRAI WHERE Sec_Orden ='B_2.7.1.1'", true).GetRow(0);
            if (row != null)
            {
                valor = row.GetLng("valor");
            }
            Int64? valorDan;
            valorDan = 0;
            row = SqlZ.ExcQry("SELECT Dan_Valor valor FROM ShrT_LibroDDAN WHERE Sec_Orden = 'B_4.6.1.0'", true).GetRow(0);
            if (row != null)
            {
                valorDan = row.GetLng("valor");
            }

            // The order of these checks fixes the order of the names; for example, a negative RAI
            // and a negative SAC C/D give "RAI, SAC 2016 C/D".
            if (valor < 0)
                mensajeValidacion = "RAI";
            if (valorDan < 0)
                mensajeValidacion = mensajeValidacion + (mensajeValidacion != "" ? ", " : "") + "DDAN";
            if (valor2 < 0)
                mensajeValidacion = mensajeValidacion + (mensajeValidacion != "" ? ", " : "") + "SAC 2016 S/D";
            if (valor1 < 0)
                mensajeValidacion = mensajeValidacion + (mensajeValidacion != "" ? ", " : "") + "SAC 2016 C/D";

            return mensajeValidacion;
        }

        /// <summary>
        /// calcula el RAI del ejercicio
        /// </summary>
        public void DeterminaRaiEjercicio(Int64 montoRex, Int64 montoRexPositivo, string tiporegimen)
        {
            Int64 capitalPropio, capitalAportado, distRetDiv, provRetiros, provDividendos,
                capitalPropioNegativo, saldoFur, rai, sobrePrecio;
            capitalPropio = 0; capitalAportado = 0; distRetDiv = 0; provRetiros = 0; provDividendos = 0;
            capitalPropioNegativo = 0; saldoFur = 0; rai = 0; sobrePrecio = 0;

            // The RAI is only computed and written when this query returns at least one row;
            // otherwise nothing is written.
            List<SaldoFinalRaiDto> listSaldoFinalRai = SecuenciaDal.ObtieneSaldoFinalRai();

            if (listSaldoFinalRai.Any())
            {

                // Each pass overwrites the same variables, so only the last row's values remain
                // when the loop ends, and distRetDiv is re-queried on every pass.
                foreach (SaldoFinalRaiDto item in listSaldoFinalRai)
                {
                    capitalPropio = item.CapitalPropio.GetValueOrDefault();
                    capitalAportado = item.CapitalAportado.GetValueOrDefault();
                    capitalPropioNegativo = item.CapPropioTribNegativo.GetValueOrDefault();
                    saldoFur = item.SaldoFUR.GetValueOrDefault();
                    sobrePrecio = item.SobrePrecio.GetValueOrDefault();

                    // When the upper-cased regime passes the In check against "14 D3", historic
                    // amounts are summed; otherwise the MontoAct amounts are used.
                    if (tiporegimen.ToUpper().In("14 D3"))
                    {
                        distRetDiv = DistribucionRetiroDal.ObtenerDistribucionRetiro(false).Sum(p => p.MontoHist).Value;

                        // sin retiros, se consideran los dividendos historicos
                        if (distRetDiv == 0)
                            distRetDiv = DistribucionDividendoDal.ObtenerDistribucionDividendo(VarGlobal.IdContribuyente, false).Sum(p => p.MontoGlbHist).Value;
                    }
                    else
                    {
                        distRetDiv = DistribucionRetiroDal.ObtenerDistribucionRetiro(false).Sum(p => p.MontoAct).Value;

                        // sin retiros, se consideran los dividendos
                        if (distRetDiv == 0)
                            distRetDiv = DistribucionDividendoDal.ObtenerDistribucionDividendo(VarGlobal.IdContribuyente, false).Sum(p => p.MontoAct).Value;

                    }
                }

                // Provisional withdrawals are summed over the cut dates only when
                // OrigenDistribucion is exactly "RETIROS".
                provRetiros = 0;

                if (OrigenDistribucion == "RETIROS")
                {
                    listFechasCorte = retirosData.ListFechasCorte;

                    // Returning here leaves the whole method, so no RAI is written when there are
                    // no cut dates.
                    if (listFechasCorte == null)
                        return;

                    foreach (var item in listFechasCorte.OrderBy(x => x.Date))
                    {
                        var RetTot = retirosData.ObtieneRetirosProvisorios(true, item);
                        var RetPar = retirosData.ObtieneRetirosProvisorios(false, item);
                        // The IPC variation from the cut date to FechaFinal scales the amounts; if
                        // none is found the factor is 0. Example with total 1000, partial 200 and
                        // factor 1.05: the "14 D3" branch gives 1050 + 200 = 1250, the other
                        // branch gives (1000 + 200) × 1.05 = 1260.
                        var var = VariacionIpc(item, FechaFinal).SingleOrDefault();
                        decimal var_ = 0;
                        if (var != null) var_ = var.Valor;
                        if (tiporegimen.ToUpper().In("14 D3"))
                        {
                            // Math.Round on a decimal with 0 digits rounds halves to the nearest
                            // even number before the cast to Int64.
                            provRetiros += (Int64)Math.Round((Convert.ToDecimal(RetTot) * var_) + Convert.ToDecimal(RetPar), 0);
                        }
                        else
                        {
                            provRetiros += (Int64)Math.Round((Convert.ToDecimal(RetTot) + Convert.ToDecimal(RetPar)) * var_, 0);
                        }
                    }
                }

                provDividendos = 0;
                // This mirrors the withdrawal loop, using dividend data and dividing cut dates
                // when OrigenDistribucion is "DIVIDENDOS".
                if (OrigenDistribucion == "DIVIDENDOS")
                {
                    listFechasCorte = dividendoData.ListFechasCorte;

                    if (listFechasCorte == null)
                        return;

                    foreach (var item in listFechasCorte.OrderBy(x => x.Date))
                    {
                        var RetTot = dividendoData.ObtieneDividendosProvisorios(true, item);
                        var RetPar = dividendoData.ObtieneDividendosProvisorios(false, item);

                        var var = VariacionIpc(item, FechaFinal).SingleOrDefault();
                        decimal var_ = 0;
                        if (var != null) var_ = var.Valor;
                        if (tiporegimen.ToUpper().In("14 D3"))
                        {
                            provDividendos += (Int64)Math.Round((Convert.ToDecimal(RetTot) * var_) + Convert.ToDecimal(RetPar), 0);
                        }
                        else
                        {
                            provDividendos += (Int64)Math.Round((Convert.ToDecimal(RetTot) + Convert.ToDecimal(RetPar)) * var_, 0);
                        }
                    }
                }
                // Absolute values make the signs of the inputs irrelevant. Example: capital 1000,
                // negative capital 200, distributions 300, REX 100 give 1000 − 200 + 300 + 100 =
                // 1200, floored at 0.
                Int64 capPropioAcumulado = Math.Max(0, Math.Abs(capitalPropio) - Math.Abs(capitalPropioNegativo) + Math.Abs(distRetDiv) + Math.Abs(montoRex));

                rai = Math.Max(0, capPropioAcumulado - Math.Abs(montoRexPositivo) - Math.Abs(capitalAportado) - Math.Abs(saldoFur) - Math.Abs(sobrePrecio));
                libroRaiBll.AgregarValor("B_4.1.1.2", rai, false, FechaFinal);
                libroControlBll.AgregarValor("B_4.1.1.2", rai, false, FechaFinal);
            }
        }

        public void ObtieneSaldosIniciales()
        {
            // New instances replace any earlier ones, so values added before this call are no
            // longer reachable through these fields.
            libroControlBll = new LibroControlBll();
            libroDdanBll = new LibroDDANBll();
            libroRaiBll = new LibroRAIBll();
            libroStutBll = new LibroSTUTBll();
            libroRexBll = new LibroREXBll();
            libroSacBll = new LibroSACBll();

            listSecuenciaDto = new List<SecuenciaDto>();
            listRegEmpDto = new List<RegEmpDto>();
            string orden = "";
            // Each opening balance is written only when its part of saldosInicialesData exists,
            // under its own B_1.1.x.0 code and dated FechaInicio.
            if (saldosInicialesData.Rai != null)
            {
                orden = "B_1.1.1.0";
                libroControlBll.AgregarValor(orden, saldosInicialesData.Rai, false, FechaInicio);
                libroRaiBll.AgregarValor(orden, saldosInicialesData.Rai, false, FechaInicio);
            }

            if (saldosInicialesData.Ddan != null)
            {
                orden = "B_1.1.2.0";
                libroControlBll.AgregarValor(orden, saldosInicialesData.Ddan.DDAN, false, FechaInicio);
                libroDdanBll.AgregarValor(orden, saldosInicialesData.Ddan.DDAN, false, FechaInicio);
            }

            if (saldosInicialesData.Rex != null)
            {
                orden = "B_1.1.3.0";

                RexDto Rex = new RexDto();

                Rex.Orden = orden;
                // Missing REX components become 0 so that the control total below can add them.
                Rex.RentasExentas = saldosInicialesData.Rex.RentasExentas ?? 0;
                Rex.INR = saldosInicialesData.Rex.Inr ?? 0;
                Rex.OtrasRentas = saldosInicialesData.Rex.RentasRapMasOtras ?? 0;
                Rex.RentasRap = saldosInicialesData.Rex.RentasRap ?? 0;
                Rex.RentasRapMasOtras = saldosInicialesData.Rex.RentasRapMasOtras ?? 0;
                Rex.RtaIsFut = saldosInicialesData.Rex.RtaIsFut ?? 0;
                Rex.RegBRentasExcesoDistrD = saldosInicialesData.Rex.RegBRentasExcesoDistrD ?? 0;
                Rex.RegBRentasG31121983 = saldosInicialesData.Rex.RegBRentasG31121983 ?? 0;
                Rex.RenCapPopu = saldosInicialesData.Rex.RenCapPopu ?? 0;
                Rex.Fecha = FechaInicio;

                // The control ledger receives the sum of eight components, while the REX ledger
                // receives the full detail object.
                libroControlBll.AgregarValor(orden, Rex.RentasExentas + Rex.INR + Rex.RtaIsFut + Rex.OtrasRentas
                        + Rex.RentasRap + Rex.RegBRentasExcesoDistrD + Rex.RegBRentasG31121983 + Rex.RenCapPopu, false, FechaInicio);
                libroRexBll.AgregarValorRex(orden, Rex, false);
            }

            if (saldosInicialesData.Sac != null)
            {
                orden = "B_1.1.4.0";

                SacDto Sac = new SacDto();
                LibroDto Libro = new LibroDto();

                Sac.Orden = orden;
                Sac.Acum01NoRestSinDerechoDev = saldosInicialesData.Sac.Acum01NoRestDev;
                Sac.Acum01NoRestConDerechoDev = saldosInicialesData.Sac.Acum01NoRestConDev;
                Sac.Acum01RestSinDerechoDev = saldosInicialesData.Sac.Acum01RestSinDev;
                Sac.Acum01RestConDerechoDev = saldosInicialesData.Sac.Acum01RestConDev;
                Sac.Credito01Ipe = saldosInicialesData.Sac.Credito01Ipe;
                Sac.Acum31SinDerechoDev = saldosInicialesData.Sac.Acum31SinDev;
                Sac.Acum31ConDerechoDev = saldosInicialesData.Sac.Acum31ConDev;
                Sac.Credito31Ipe = saldosInicialesData.Sac.Credito31Ipe;
                Sac.Fecha = FechaInicio;
                Sac.RegBNoRes2020SinDev = saldosInicialesData.Sac.RegBNoRes2020SinDev;
                Sac.RegBNoRes2020ConDev = saldosInicialesData.Sac.RegBNoRes2020ConDev;

                if (saldosInicialesData != null && saldosInicialesData.CredArt21 != null)
                {
                    Sac.Tasa1 = saldosInicialesData.CredArt21.Tasa1.GetValueOrDefault();
                    Sac.Tasa2 = saldosInicialesData.CredArt21.Tasa2.GetValueOrDefault();
                    Sac.Tasa3 = saldosInicialesData.CredArt21.Tasa3.GetValueOrDefault();
                    Sac.MontoTasa1 = saldosInicialesData.CredArt21.MontoTasa1.GetValueOrDefault();
                    Sac.MontoTasa2 = saldosInicialesData.CredArt21.MontoTasa2.GetValueOrDefault();
                    Sac.MontoTasa3 = saldosInicialesData.CredArt21.MontoTasa3.GetValueOrDefault();
                    // The Article 21 credit is the sum of the three rate amounts, with missing
                    // amounts counted as 0.
                    Sac.CreditoArt21 = Sac.MontoTasa1.GetValueOrDefault()
                        + Sac.MontoTasa2.GetValueOrDefault()
                        + Sac.MontoTasa3.GetValueOrDefault();
                }
                // The effective rate is the accumulated SAC (with and without refund right)
                // divided by STUT, truncated to six decimals; for example, (300 + 200) / 2000 =
                // 0.25. A positive SaldoBase STUT, checked next, replaces this value.
                if (saldosInicialesData.Sac.STUT.HasValue && saldosInicialesData != null && saldosInicialesData.Sac.STUT.Value > 0)
                    TasaEfectiva = Funciones.Truncate(((decimal)Sac.Acum31ConDerechoDev.GetValueOrDefault() + (decimal)Sac.Acum31SinDerechoDev.GetValueOrDefault()) / (decimal)saldosInicialesData.Sac.STUT.Value, 6);
                if (saldosInicialesData.SaldoBase != null && saldosInicialesData.SaldoBase.Stut.HasValue && saldosInicialesData.SaldoBase.Stut.GetValueOrDefault() > 0)
                    TasaEfectiva = Funciones.Truncate(((decimal)Sac.Acum31ConDerechoDev.GetValueOrDefault() + (decimal)Sac.Acum31SinDerechoDev.GetValueOrDefault()) / (decimal)saldosInicialesData.SaldoBase.Stut.GetValueOrDefault(), 6);

                // The cap depends on whether there is an IPE credit: with none the rate is limited
                // to 0.315789, otherwise to 0.111111, so a ratio of 0.4 with no IPE credit becomes
                // 0.315789.
                if (Sac.Credito31Ipe.GetValueOrDefault() == 0)
                {
                    if (TasaEfectiva > 0.315789m) TasaEfectiva = 0.315789m;
                }
                else
                {
                    if (TasaEfectiva > 0.111111m) TasaEfectiva = 0.111111m;
                }
                Sac.TasaEfectiva = TasaEfectiva;

                libroStutBll.AgregarValor(orden, saldosInicialesData.Stut, false, FechaInicio);
                libroSacBll.AgregarValorSac(orden, Sac, false);
            }

            // This runs even when there is no SAC data, in which case the stored rate is whatever
            // TasaEfectiva held before this call.
            VarContextoDto Contexto = new VarContextoDto();
            Contexto.Id = 4;
            Contexto.ValorDecimal = TasaEfectiva;
            VariableContextoDal.GuardarVariableContexto(Contexto);

            // The initial rate is kept apart from TasaEfectiva, which other code can change later.
            TasaEfectivaInicial = TasaEfectiva;
        }
    }
}
