using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    /// <summary>
    /// MotorRegimenBBll
    /// </summary>
    public partial class MotorRegimenBBll : MotorCalculoBaseBll, IDisposable
    {
        #region Metodos

        /// <summary>
        /// Takes the annex type and the regime DTO. The taxpayer's period months come from a record
        /// looked up by VarGlobal.IdContribuyente, not from the contribuyente argument. The
        /// argument supplies the regime and Id used by the loaders and by the later ledger steps.
        /// </summary>
        public void Procesar(int tipoAnexo, ContribuyenteDto contribuyente)
        {
            // The second argument is false. Only MesInicioActividad, MesTerminoActividad,
            // TipoRegimen and TipoContrib of this record are read below.
            var contrib = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);

            // A start month of 0 means the period starts on the first day of the year. Otherwise
            // it starts on the first day of that month, so 4 gives the first of April. Any month
            // outside 1 to 12 makes the DateTime constructor throw ArgumentOutOfRangeException.
            if (contrib.MesInicioActividad == 0)
                FechaInicio = new DateTime(2022, 01, 1);
            else
                FechaInicio = new DateTime(2022, contrib.MesInicioActividad, 1);

            // The end date is the day before the first day of the month after the termination
            // month, which is that month's last day. For example, 2 gives _mes 3, and the first of
            // March minus one day is the last day of February. With 12, _mes is 13, so the last
            // day of the year is used directly. With 0, _mes is 1, and the result is the last day
            // of the previous year.
            var _mes = contrib.MesTerminoActividad + 1;
            FechaFinal = _mes > 12
                ? new DateTime(2022, 12, 31)
                : new DateTime(2022, _mes, 1).AddDays(-1);
            // Keeps a copy of the end date exactly as computed here, before any later step reads
            // or changes FechaFinal.
            FechaFinalBase = FechaFinal;

            // Stores the DTO before loading data. Later steps in this method read
            // contribuyenteDto, for example CargaAnio uses contribuyenteDto.Id.
            this.contribuyenteDto = contribuyente;
            // Loads the regime-specific data sets that the rest of the method reads, including
            // rliData, percepcionData, ddanData, retirosData and dividendoData.
            ObtieneDatosCalculo(contribuyente.TipoRegimen, contribuyente.Id);
            #region Incio Ciclo
            // The opening balances must be in place before the rates are computed and the opening
            // cycle posts against them.
            ObtieneSaldosIniciales();

            // Rates are computed for the regime number before the cycle that imputes expenses,
            // withdrawals and dividends.
            CalculaTasas(Gen.TipoRegimenInt(contribuyente.TipoRegimen), 2022);

            // Opening cycle for expenses, withdrawals and dividends. The withdrawal and dividend
            // lists it leaves decide which branch of the imputation block runs below.
            CicloGastosRetirosDividendos(tipoAnexo, Gen.TipoRegimenInt(contribuyente.TipoRegimen));
            #endregion

            // + RAI Inicial (Siguiente Ciclo)
            decimal IpcValor = 1;
            // Default order code. The ISFUT branch overwrites it, and the variable is reused for
            // each snapshot order further down.
            string orden = "B_4.1.1.0";
            SecuenciaDto secuencia = new SecuenciaDto();

            #region Imputacion Gasto
            // Takes the CPI variation between the cut-off date and the period end only when
            // cut-off dates exist and the cut-off falls before December. SingleOrDefault throws if
            // VariacionIpc returns more than one entry and leaves IpcValor at 1 when it returns
            // none. The else branch runs when this condition fails, including when listFechasCorte
            // is null.
            if (this.listFechasCorte != null && this.fechaCorte.Month < 12)
            {
                var ValorIPC = VariacionIpc(this.fechaCorte, this.FechaFinal).SingleOrDefault();
                if (ValorIPC != null) IpcValor = ValorIPC.Valor;
            }
            else if (!retirosData.ListRetirosDtoIsFutDto.Any() && !retirosData.ListRetirosDtoImpNormal.Any() && !dividendoData.ListDividendoIsFutDto.Any() && !dividendoData.ListDividendoImpNormalDto.Any() && !imputaGastosRemanenteInicial)
            {
                // ISFUT charges are posted only when an ISFUT record was loaded. Every null amount
                // on it counts as 0.
                if (AgpIsFutDto != null)
                {
                    // Per-year ISFUT amounts. The RAI charge and its REX counterpart are added
                    // together into the control ledger at the end of this block.
                    long montoRaiIsfutAnio = 0;
                    long montoRexIsfutAnio = 0;
                    long montoRexImpIsfut = 0;
                    //1.1.7
                    var vOrdenISFUT = "B_1.1.7.2";
                    var vOrdenRex = "B_1.1.7.3";
                    orden = vOrdenISFUT;
                    secuencia = new SecuenciaDto
                    {
                        Orden = vOrdenISFUT,
                        Glosa = "- Monto Acogido Is Fut",
                    };
                    // Registers the two sequence rows (ISFUT amount and F-50 payment) before any
                    // value is posted under their order codes.
                    listSecuenciaDto.Add(secuencia);

                    orden = vOrdenRex;
                    secuencia = new SecuenciaDto
                    {
                        Orden = vOrdenRex,
                        Glosa = "- Desembolso de pago de ISFUT en F-50",
                    };
                    listSecuenciaDto.Add(secuencia);

                    // The charge is the negated absolute ISFUT amount, so it is never positive
                    // whatever sign the source has.
                    long montoCargoISFUT = Math.Abs(AgpIsFutDto.MontoAcogidoIsfutAct ?? 0) * -1;
                    // Caps the RAI charge at the available balance. For example, with Saldo 100
                    // and an ISFUT amount of 150, 100 − 150 < 0, so −100 is posted and RAI ends at
                    // zero. With Saldo 200, the full −150 is posted.
                    if (libroRaiBll.Saldo - Math.Abs(AgpIsFutDto.MontoAcogidoIsfutAct ?? 0) < 0)
                    {
                        montoRaiIsfutAnio = (libroRaiBll.Saldo * -1);
                        montoCargoISFUT = montoRaiIsfutAnio;
                        libroRaiBll.AgregarValor(vOrdenISFUT, (libroRaiBll.Saldo * -1), false);
                    }
                    else
                    {
                        // Uncapped case: the RAI charge equals the full negated ISFUT amount.
                        montoRaiIsfutAnio = montoCargoISFUT;
                        libroRaiBll.AgregarValor(vOrdenISFUT, Math.Abs(AgpIsFutDto.MontoAcogidoIsfutAct ?? 0) * -1, false);
                    }

                    // REX receives the full absolute ISFUT amount as positive ISFUT income, dated
                    // at the cut-off date. This amount is not capped by the RAI balance.
                    RexDto RexDtoIsfut = new RexDto
                    {
                        Fecha = this.fechaCorte,
                        RtaIsFut = Math.Abs(AgpIsFutDto.MontoAcogidoIsfutAct ?? 0)
                    };

                    // Mirrors the RAI charge as a positive amount. When the charge is zero or
                    // negative, the two terms added at the control posting cancel: −100 + 100 = 0.
                    montoRexIsfutAnio = Math.Abs(montoCargoISFUT);
                    libroRexBll.AgregarValorRex(vOrdenISFUT, RexDtoIsfut, false);

                    //Agregar Liquido en SAC 
                    SacDto SacDtoIsfut = new SacDto();
                    // Each SAC credit below is reduced by the matching updated ISFUT credit and
                    // capped at the current balance. For example, with SaldoAcum31ConDerechoDev 30
                    // and CredIdpcCDActualizado 50, −30 is posted rather than −50.
                    SacDtoIsfut.Fecha = this.fechaCorte;
                    if (libroSacBll.SaldoAcum31ConDerechoDev - Math.Abs(AgpIsFutDto.CredIdpcCDActualizado ?? 0) < 0)
                        SacDtoIsfut.Acum31ConDerechoDev = libroSacBll.SaldoAcum31ConDerechoDev * -1;
                    else
                        SacDtoIsfut.Acum31ConDerechoDev = (Math.Abs(AgpIsFutDto.CredIdpcCDActualizado ?? 0) * -1);

                    // Same cap rule for the credit without refund right.
                    if (libroSacBll.SaldoAcum31SinDerechoDev - Math.Abs(AgpIsFutDto.CredIdpcSDActualizado ?? 0) < 0)
                        SacDtoIsfut.Acum31SinDerechoDev = libroSacBll.SaldoAcum31SinDerechoDev * -1;
                    else
                        SacDtoIsfut.Acum31SinDerechoDev = (Math.Abs((AgpIsFutDto.CredIdpcSDActualizado ?? 0)) * -1);


                    // Same cap rule for the IPE credit.
                    if (libroSacBll.SaldoCredito31Ipe - Math.Abs(AgpIsFutDto.CredIpeActualizado ?? 0) < 0)
                        SacDtoIsfut.Credito31Ipe = libroSacBll.SaldoCredito31Ipe * -1;
                    else
                        SacDtoIsfut.Credito31Ipe = (Math.Abs(AgpIsFutDto.CredIpeActualizado ?? 0) * -1);

                    // One SAC entry carries all three capped reductions under the ISFUT order
                    // code.
                    libroSacBll.AgregarValorSac(vOrdenISFUT, SacDtoIsfut, false);

                    // STUT is reduced by the ISFUT amount with the same cap: when the balance is
                    // smaller than the amount, only the balance is removed.
                    if (libroStutBll.Saldo - Math.Abs(AgpIsFutDto.MontoAcogidoIsfutAct ?? 0) < 0)
                        libroStutBll.AgregarValor(vOrdenISFUT, libroStutBll.Saldo * -1, false);
                    else
                        libroStutBll.AgregarValor(vOrdenISFUT, (Math.Abs(AgpIsFutDto.MontoAcogidoIsfutAct ?? 0) * -1), false);

                    // Second REX entry, under the F-50 payment order, that reduces ISFUT income by
                    // MontoImpRex. It is capped at the ISFUT income balance read at this point.
                    RexDto RexDtoImpRex = new RexDto();
                    RexDtoImpRex.Fecha = this.fechaCorte;
                    RexDtoImpRex.Orden = vOrdenRex;
                    if (libroRexBll.SaldoRtaIsFut - Math.Abs(AgpIsFutDto.MontoImpRex ?? 0) < 0)
                    {
                        // Capped case: removes exactly the current ISFUT income balance. The same
                        // value is kept for the control ledger.
                        montoRexImpIsfut = libroRexBll.SaldoRtaIsFut * -1;
                        RexDtoImpRex.RtaIsFut = libroRexBll.SaldoRtaIsFut * -1;
                    }
                    else
                    {
                        // Uncapped case: removes the full absolute MontoImpRex.
                        montoRexImpIsfut = (Math.Abs(AgpIsFutDto.MontoImpRex ?? 0) * -1);
                        RexDtoImpRex.RtaIsFut = (Math.Abs(AgpIsFutDto.MontoImpRex ?? 0) * -1);
                    }
                    // The control ledger receives the combined ISFUT movement, then the REX
                    // reduction is posted, then its control counterpart. All three are dated at
                    // the cut-off date.
                    libroControlBll.AgregarValor(vOrdenISFUT, montoRaiIsfutAnio + montoRexIsfutAnio, false, fechaCorte);
                    libroRexBll.AgregarValorRex(vOrdenRex, RexDtoImpRex, false);
                    libroControlBll.AgregarValor(vOrdenRex, montoRexImpIsfut, false, fechaCorte);

                }


                // Writes a "Remanente Actualizado" total row. Each ledger is posted its own
                // current balance with the flag set to true, the same pattern this method uses for
                // its other snapshot rows.
                if (imputaGastosRemanenteInicial)
                {
                    #region INFORMACION CAMPO 633
                    orden = "B_1.1.7.4";
                    secuencia = new SecuenciaDto()
                    {
                        Orden = orden,
                        Glosa = "Remanente Actualizado",
                    };
                    listSecuenciaDto.Add(secuencia);
                    #endregion
                    #region TOTAL REMANENTE ACTUALIZADO
                    // Control, RAI and DDAN each repeat their balance, dated at the period end.
                    libroControlBll.AgregarValor(orden, libroControlBll.Saldo, true, this.FechaFinal);
                    libroRaiBll.AgregarValor(orden, libroRaiBll.Saldo, true, this.FechaFinal);
                    libroDdanBll.AgregarValor(orden, libroDdanBll.Saldo, true, this.FechaFinal);
                    // REX snapshot copies the balance of every income bucket into one entry.
                    RexDto RexDtoRemanente = new RexDto
                    {
                        Orden = orden,
                        RentasExentas = libroRexBll.SaldoRentasExentas,
                        INR = libroRexBll.SaldoINR,
                        OtrasRentas = libroRexBll.SaldoOtrasRentas,
                        RentasRap = libroRexBll.SaldoRentasRap,
                        RtaIsFut = libroRexBll.SaldoRtaIsFut,
                        Fecha = this.FechaFinal,
                        RegBRentasExcesoDistrD = libroRexBll.SaldoRegBRentasExcesoDistrD,
                        RegBRentasG31121983 = libroRexBll.SaldoRegBRentasG31121983,
                        RenCapPopu = libroRexBll.SaldoRenCapPopu,
                    };

                    libroRexBll.AgregarValorRex(orden, RexDtoRemanente, true);

                    // SAC snapshot copies every credit balance. Unlike the later snapshots, it
                    // omits the RegBNoRes2020 fields.
                    SacDto sacDtoRemanente = new SacDto
                    {
                        Orden = orden,
                        Acum01NoRestSinDerechoDev = libroSacBll.SaldoAcum01NoRestSinDerechoDev,
                        Acum01NoRestConDerechoDev = libroSacBll.SaldoAcum01NoRestConDerechoDev,
                        Acum01RestSinDerechoDev = libroSacBll.SaldoAcum01RestSinDerechoDev,
                        Acum01RestConDerechoDev = libroSacBll.SaldoAcum01RestConDerechoDev,
                        Acum01ConDerechoDev = libroSacBll.SaldoAcum01ConDerechoDev,
                        Acum01SinDerechoDev = libroSacBll.SaldoAcum01SinDerechoDev,
                        Credito01Ipe = libroSacBll.SaldoCredito01Ipe,
                        Acum31ConDerechoDev = libroSacBll.SaldoAcum31ConDerechoDev,
                        Acum31SinDerechoDev = libroSacBll.SaldoAcum31SinDerechoDev,
                        Credito31Ipe = libroSacBll.SaldoCredito31Ipe,
                        CreditoArt21 = libroSacBll.SaldoCreditoArt21,
                        MontoTasa1 = libroSacBll.SaldoTasa1,
                        MontoTasa2 = libroSacBll.SaldoTasa2,
                        MontoTasa3 = libroSacBll.SaldoTasa3,
                        Fecha = this.FechaFinal
                    };
                    libroSacBll.AgregarValorSac(orden, sacDtoRemanente, true);
                    libroStutBll.AgregarValor(orden, libroStutBll.Saldo, true, this.FechaFinal);

                    #endregion
                }
            }
            #endregion

            #region Computa ingresos para retiro no afecto

            // A positive RAI balance is removed in full from both RAI and control. For example,
            // Saldo 500 posts −500 to each. A zero or negative balance is left as it is.
            if (libroRaiBll.Saldo > 0)
            {
                libroControlBll.AgregarValor("B_4.1.1.1", libroRaiBll.Saldo * -1, false, FechaFinal);
                libroRaiBll.AgregarValor("B_4.1.1.1", libroRaiBll.Saldo * -1, false, FechaFinal);
            }

            // Nullable accumulators. Enumerable.Sum over long? skips nulls and returns 0 for an
            // empty sequence, so these stay non-null.
            long? montoRex = 0L;
            long? montoOtraRenta = 0L;
            long? montoInr = 0L;
            long? montoRentasExentas = 0L;

            // Exempt income = RtaEx summed over perceptions + RLI node N_3_4_1 − RLI node N_1_5_1.
            // For example, 1000 + 200 − 300 = 900. The perception list is read here without a null
            // check, so it must be loaded whenever the RLI list is.
            if (rliData.listRliDto != null)
            {
                montoRex = percepcionData.ListPercepcionDto.Sum(x => x.RtaEx) ?? 0;
                montoOtraRenta = rliData.listRliDto
                                                     .Where(x => x.EstId == Constantes.GetNodoCalculo(contrib.TipoRegimen, "N_3_4_1"))
                                                     .Sum(x => x.MontoCalculo);

                montoInr = rliData.listRliDto
                                                     .Where(x => x.EstId == Constantes.GetNodoCalculo(contrib.TipoRegimen, "N_1_5_1"))
                                                     .Sum(x => x.MontoCalculo);
                montoRentasExentas = montoRex + montoOtraRenta;
                montoRentasExentas = montoRentasExentas - montoInr;
            }
            #endregion
            long montoDdan = 0;
            long montoDdanNegativo = 0;

            if (ddanData.ddanDto != null)
            {

                // Net DDAN movement: the six accelerated and instant depreciation amounts minus
                // normal depreciation. For example, 800 − 1000 = −200.
                montoDdan = ddanData.ddanDto.BienesDepAce1Ter + ddanData.ddanDto.BienesDepAce1Annio +
                      ddanData.ddanDto.BienesDepAce1Dec + ddanData.ddanDto.BienesDepInst50 + ddanData.ddanDto.BienesDepInst100 + ddanData.ddanDto.DepInst100Bis -
                      ddanData.ddanDto.BienesDepNorAce;

                // A non-negative result is posted to DDAN and control. The control call recomputes
                // the same expression instead of reusing montoDdan.
                if (montoDdan >= 0)
                {
                    libroDdanBll.AgregarValor("B_4.3.1.1", montoDdan, false, this.FechaFinal);
                    libroControlBll.AgregarValor("B_4.3.1.1", ddanData.ddanDto.BienesDepAce1Ter + ddanData.ddanDto.BienesDepAce1Annio +
                      ddanData.ddanDto.BienesDepAce1Dec + ddanData.ddanDto.BienesDepInst50 + ddanData.ddanDto.BienesDepInst100 + ddanData.ddanDto.DepInst100Bis -
                      ddanData.ddanDto.BienesDepNorAce, false, this.FechaFinal);
                }
                else
                    montoDdanNegativo = montoDdan * -1;
            }

            #region Centralizacion
            long montoDdanBienesDepNorAce = 0;
            if (ddanData.ddanDto != null)
            {
                // Centralization entry: (sale difference + write-off difference + other
                // adjustments + carried negative DDAN), negated and posted to both ledgers. For
                // example, 50 + 0 + 0 + 200 gives −250. Null components count as 0.
                montoDdanBienesDepNorAce = ((ddanData.ddanDto.DifDeprecEnajenacion ?? 0)
                    + (ddanData.ddanDto.DifDeprecCastigos ?? 0)
                    + (ddanData.ddanDto.OtrosAjustes ?? 0) + montoDdanNegativo) * -1;
                libroDdanBll.AgregarValor("B_4.3.1.2", montoDdanBienesDepNorAce, false, this.FechaFinal);
                libroControlBll.AgregarValor("B_4.3.1.2", montoDdanBienesDepNorAce, false, this.FechaFinal);
            }

            #endregion

            #region Rentas Exentas

            // montoRentasExentas is never null at this point, so the exempt-income entry is always
            // posted, with 0 when no RLI data exists.
            if (montoRentasExentas != null)
            {
                RexDto RexDto = new RexDto();
                RexDto.RentasExentas = montoRentasExentas;
                RexDto.Fecha = this.FechaFinal;
                libroRexBll.AgregarValorRex("B_4.4.1.1", RexDto, false);
                libroControlBll.AgregarValor("B_4.4.1.1", montoRentasExentas, false, this.FechaFinal);
            }
            #endregion

            // montoIncr is reused: it first holds the perception IngNoRta total, then the RLI
            // N_3_3_1 total.
            long? montoIncr = 0;
            long? montoIncr1 = 0;
            long? montoIncr2 = 0;

            if (percepcionData.ListPercepcionDto != null)
            {
                // Seeds montoIncr1 with the perception total, so the final INR still includes it
                // when the RLI list is null.
                montoIncr = percepcionData.ListPercepcionDto.Sum(x => x.IngNoRta);
                montoIncr1 = montoIncr;
            }
            if (rliData.listRliDto != null)
            {
                montoIncr = rliData.listRliDto
                                                .Where(x => x.EstId == Constantes.GetNodoCalculo(contrib.TipoRegimen, "N_3_3_1"))
                                                .Sum(x => x.MontoCalculo);

                montoIncr2 = rliData.listRliDto
                                          .Where(x => x.EstId == Constantes.GetNodoCalculo(contrib.TipoRegimen, "N_1_4_1"))
                                          .Sum(x => x.MontoCalculo);

                // INR = perception IngNoRta + RLI N_3_3_1 − RLI N_1_4_1. For example, 400 + 100 −
                // 50 = 450.
                montoIncr1 = montoIncr + montoIncr1;
                montoIncr1 = montoIncr1 - montoIncr2;
            }
            // The INR entry is posted even when both lists are null, in which case the amount is
            // 0.
            RexDto RexDtoINR = new RexDto();
            RexDtoINR.INR = montoIncr1;
            RexDtoINR.Fecha = this.FechaFinal;
            libroRexBll.AgregarValorRex("B_4.4.1.2", RexDtoINR, false);
            libroControlBll.AgregarValor("B_4.4.1.2", montoIncr1, false, this.FechaFinal);

            if (percepcionData.ListPercepcionDto != null)
            {
                // Income perceived (IngRtaPerc) goes to the REX other-income bucket and to control
                // under B_4.4.1.3.
                var montoPercepABMB = percepcionData.ListPercepcionDto.Sum(x => x.IngRtaPerc);
                RexDto RexDtoPerc = new RexDto();
                RexDtoPerc.Orden = "B_4.4.1.3";
                RexDtoPerc.OtrasRentas = montoPercepABMB;
                RexDtoPerc.Fecha = this.FechaFinal;
                libroRexBll.AgregarValorRex("B_4.4.1.3", RexDtoPerc, false);
                libroControlBll.AgregarValor("B_4.4.1.3", montoPercepABMB, false, this.FechaFinal);
            }

            long? montoPercepINR = 0;
            long valorIngreso = 0;
            // Direct INR income = sum of monto for codigo 1 minus sum for codigo 2 in the same
            // table. SQL SUM over no rows returns NULL, so GetLngN is null and that part counts as
            // 0.
            var datosRxt = SqlZ.ExcQry("SELECT SUM(monto) montoTotal FROM ShrT_IngresoDirectoINR where codigo in (1)", true);
            if (datosRxt != null)
                foreach (SqlRow item in datosRxt)
                    if (item.GetLngN("montoTotal") != null)
                    {
                        valorIngreso = item.GetLngN("montoTotal").Value;
                    }
            datosRxt = SqlZ.ExcQry("SELECT SUM(monto) montoTotal FROM ShrT_IngresoDirectoINR where codigo in (2)", true);
            if (datosRxt != null)
                foreach (SqlRow item in datosRxt)
                    if (item.GetLngN("montoTotal") != null)
                    {
                        // Subtracts the code-2 total from the code-1 total kept in valorIngreso.
                        // For example, 700 − 200 = 500.
                        valorIngreso = valorIngreso - item.GetLngN("montoTotal").Value;
                    }
            if (rliData.listRliDto != null)
            {
                // RLI node N_1_4_2 is taken away from the direct INR income. For example, 500 −
                // 100 gives an INR entry of 400. The entry is posted only when the RLI list
                // exists.
                montoPercepINR = rliData.listRliDto
                                          .Where(x => x.EstId == Constantes.GetNodoCalculo(contrib.TipoRegimen, "N_1_4_2"))
                                          .Sum(x => x.MontoCalculo);

                var RexDtoPercINR = new RexDto();
                RexDtoPercINR.Orden = "B_4.4.1.4";

                RexDtoPercINR.INR = valorIngreso - montoPercepINR;
                RexDtoPercINR.Fecha = this.FechaFinal;
                libroRexBll.AgregarValorRex("B_4.4.1.4", RexDtoPercINR, false);
                libroControlBll.AgregarValor("B_4.4.1.4", RexDtoPercINR.INR, false, this.FechaFinal);
            }


            long? montoRap = 0;
            if (percepcionData.ListPercepcionDto != null)
            {

                // Attributed RAP income from perceptions goes to the REX RAP bucket and to
                // control. Each REX bucket below follows the same one-field, one-order pattern.
                montoRap = percepcionData.ListPercepcionDto.Sum(x => x.IngRtaAtribRap);
                RexDto RexDtoPercRap = new RexDto();
                RexDtoPercRap.Orden = "B_4.4.1.5";
                RexDtoPercRap.RentasRap = montoRap;
                RexDtoPercRap.Fecha = this.FechaFinal;
                libroRexBll.AgregarValorRex("B_4.4.1.5", RexDtoPercRap, false);
                libroControlBll.AgregarValor("B_4.4.1.5", montoRap, false, this.FechaFinal);

            }

            #region percepciones
            long? montoRtaIsFut = 0;
            if (percepcionData.ListPercepcionDto != null)
            {
                // Attributed ISFUT income goes to the REX ISFUT bucket under B_4.4.1.6.
                montoRtaIsFut = percepcionData.ListPercepcionDto.Sum(x => x.IngRtaAtribIsfut);
                RexDto RexDtoPercOtrRentas = new RexDto();
                RexDtoPercOtrRentas.Orden = "B_4.4.1.6";
                RexDtoPercOtrRentas.RtaIsFut = montoRtaIsFut;
                RexDtoPercOtrRentas.Fecha = this.FechaFinal;
                libroRexBll.AgregarValorRex("B_4.4.1.6", RexDtoPercOtrRentas, false);

                libroControlBll.AgregarValor("B_4.4.1.6", montoRtaIsFut, false, this.FechaFinal);
            }

            long? montoRentasExcesoDistrD = 0;
            if (percepcionData.ListPercepcionDto != null)
            {
                // The ExeDisDespro total goes to the RegBRentasExcesoDistrD bucket under
                // B_4.4.1.7.
                montoRentasExcesoDistrD = percepcionData.ListPercepcionDto.Sum(x => x.ExeDisDespro);
                RexDto RexDtoPercOtrRentasExceso = new RexDto();
                RexDtoPercOtrRentasExceso.Orden = "B_4.4.1.7";
                RexDtoPercOtrRentasExceso.RegBRentasExcesoDistrD = montoRentasExcesoDistrD;
                RexDtoPercOtrRentasExceso.Fecha = this.FechaFinal;
                libroRexBll.AgregarValorRex("B_4.4.1.7", RexDtoPercOtrRentasExceso, false);
                libroControlBll.AgregarValor("B_4.4.1.7", montoRentasExcesoDistrD, false, this.FechaFinal);
            }

            long? montoRentasG31121983 = 0;
            if (percepcionData.ListPercepcionDto != null)
            {
                // The Ren1983AfecISFUT total goes to the RegBRentasG31121983 bucket under
                // B_4.4.1.8.
                montoRentasG31121983 = percepcionData.ListPercepcionDto.Sum(x => x.Ren1983AfecISFUT);
                RexDto RexDtoPercOtrRentas1983G = new RexDto();
                RexDtoPercOtrRentas1983G.Orden = "B_4.4.1.8";
                RexDtoPercOtrRentas1983G.RegBRentasG31121983 = montoRentasG31121983;
                RexDtoPercOtrRentas1983G.Fecha = this.FechaFinal;
                libroRexBll.AgregarValorRex("B_4.4.1.8", RexDtoPercOtrRentas1983G, false);
                libroControlBll.AgregarValor("B_4.4.1.8", montoRentasG31121983, false, this.FechaFinal);
            }

            long? montoRenCapPopu = 0;
            if (percepcionData.ListPercepcionDto != null)
            {
                // The RenExeIGC total goes to the RenCapPopu bucket under B_4.4.1.9.
                montoRenCapPopu = percepcionData.ListPercepcionDto.Sum(x => x.RenExeIGC);
                RexDto RexDtoPercOtrRentas1983Cap = new RexDto();
                RexDtoPercOtrRentas1983Cap.Orden = "B_4.4.1.9";
                RexDtoPercOtrRentas1983Cap.RenCapPopu = montoRenCapPopu;
                RexDtoPercOtrRentas1983Cap.Fecha = this.FechaFinal;
                libroRexBll.AgregarValorRex("B_4.4.1.9", RexDtoPercOtrRentas1983Cap, false);
                libroControlBll.AgregarValor("B_4.4.1.9", montoRenCapPopu, false, this.FechaFinal);
            }

            #endregion

            #region Computa SAC

            #region Ref; RLI RESTO NEGATIVO
            // The regime rate is a percentage, so it is divided by 100 wherever it is applied
            // below. From here on rliData.listRliDto is read without a null check.
            var tasaSegunTipoRegimen = Constantes.GetTasaSegunTipoRegimen();
            var SumaRLITasaConInr = rliData.listRliDto
                                    .Where(x => x.EstId == Constantes.GetNodoCalculo(contrib.TipoRegimen, "N_0_0_0"))
                                    .Sum(x => x.Monto.GetValueOrDefault());

            long SumaRLITasa = 0;

            // Only a positive N_0_0_0 base is taxed. For example, with a base of 1,000,000 and a
            // rate of 25, SumaRLITasa is 250,000. Math.Round uses banker's rounding by default, so
            // 2.5 becomes 2.
            if (SumaRLITasaConInr > 0)
                SumaRLITasa = (long)Math.Round(Convert.ToDecimal(SumaRLITasaConInr)
                    * (tasaSegunTipoRegimen / 100),0);
            #endregion

            #region Remanentes de creditos
            long montoRemanenteESTut = 0;
            long montoRemanenteSAC21 = 0;
            long montoRemanenteArticulo14D3SZ = 0;
            long montoRemanenteArt11Ley20780 = 0;
            long montoRemanenteArt11Ley21130 = 0;
            long montoRliNodo431 = 0;
            long montoRliNodo432 = 0;

            // Remanente credits are summed by fixed record Id. Each Id uses either CredUtilizado
            // or ExcesoCred, and nulls count as 0. An Id with no record adds 0.
            var RemanenteDto = CreditoImpuestoDal.ObtenerCtlRemanenteImpCreditos();
            montoRemanenteESTut = RemanenteDto.Where(x => x.Id == 4).Sum(l => l.CredUtilizado ?? 0);
            montoRemanenteSAC21 = RemanenteDto.Where(x => x.Id == 21).Sum(l => l.ExcesoCred ?? 0);
            montoRemanenteArticulo14D3SZ = RemanenteDto.Where(x => x.Id == 9).Sum(l => l.CredUtilizado ?? 0);
            montoRemanenteArt11Ley20780 = RemanenteDto.Where(x => x.Id == 15).Sum(l => l.CredUtilizado ?? 0);
            montoRemanenteArt11Ley21130 = RemanenteDto.Where(x => x.Id == 16).Sum(l => l.CredUtilizado ?? 0);
            // The two RLI nodes feed the SAC amount without refund right below.
            montoRliNodo431 = rliData.listRliDto
                                    .Where(x => x.EstId == Constantes.GetNodoCalculo(contrib.TipoRegimen, "N_4_3_1"))
                                    .Sum(x => x.MontoCalculo ?? 0);
            montoRliNodo432 = rliData.listRliDto
                                    .Where(x => x.EstId == Constantes.GetNodoCalculo(contrib.TipoRegimen, "N_4_3_2"))
                                    .Sum(x => x.MontoCalculo ?? 0);

            int mesTermino = contrib.MesTerminoActividad;
            // Picks the latest indicator month at or before the termination month. First throws
            // InvalidOperationException when no entry qualifies.
            var listIndicador = IndicadorDal.ObtenerIndicador(2, 2022, null, false);
            var indicadorMes = listIndicador
                                    .Where(p => p.Mes <= mesTermino)
                                    .OrderByDescending(p => p.Mes)
                                    .First();
            // The annual indicator is the monthly value times 12, rounded away from zero. For
            // example, 10.5 × 12 = 126.
            long montoIndicadorAnual = (long)Math.Round(indicadorMes.Valor * 12, 0, MidpointRounding.AwayFromZero);

            long sacRestConDev = 0;
            long sacRestSinDev = 0;
            // For taxpayer type 7 whose RLI base does not exceed the annual indicator, both
            // restricted SAC amounts are zero.
            if (contrib.TipoContrib.IdTipoContrib == 7 && SumaRLITasaConInr <= montoIndicadorAnual)
            {
                sacRestConDev = 0;
                sacRestSinDev = 0;
            }
            else
            {
                // Restricted credit with refund right = taxed base minus four of the remanente
                // credits. It can become negative.
                sacRestConDev = SumaRLITasa - montoRemanenteESTut - montoRemanenteArticulo14D3SZ
                    - montoRemanenteArt11Ley20780 - montoRemanenteArt11Ley21130;
                // By operator precedence, only the Max term is multiplied by the rate; the
                // remanente sum is added unscaled. Math.Min(0, base) lets a negative base reduce
                // the node total. For example, remanentes 100 − 20 + 0 + 0 = 80, nodes 1000 + 500
                // with a positive base give 1500 × 0.25 = 375, and the result is 455.
                sacRestSinDev = (long)Math.Round(Convert.ToDecimal(
                    (montoRemanenteESTut - montoRemanenteSAC21 + montoRemanenteArt11Ley20780 + montoRemanenteArt11Ley21130)
                    + Math.Max(0, montoRliNodo431 + montoRliNodo432 + Math.Min(0, SumaRLITasaConInr))
                    * (tasaSegunTipoRegimen / 100)), 0);
            }

            long creditoIpeRenfe = 0;
            // The IPE credit for the year comes from the RENFE calculation's total field.
            var calculoRenfe = RenfeBll.CalculoRenfe();
            creditoIpeRenfe += calculoRenfe.CredIgcIaRetDivEx_Tot;
            #endregion

            #region Actualización de saldos SAC
            int RegimenSel = Gen.TipoRegimenInt(contribuyente.TipoRegimen);
            SacDto SacDtoAnio = new SacDto();
            SacDtoAnio.Orden = "B_4.5.1.1";

            // Regime 2 books the restricted amounts in the RegBNoRes2020 fields. Any other regime
            // books them in the Acum01Rest fields.
            if (RegimenSel == 2)
            {
                SacDtoAnio.RegBNoRes2020SinDev = (long)Math.Round(Convert.ToDecimal(sacRestSinDev), 0);
                SacDtoAnio.RegBNoRes2020ConDev = (long)Math.Round(Convert.ToDecimal(sacRestConDev), 0);
            }
            else
            {
                SacDtoAnio.Acum01RestConDerechoDev = (long)Math.Round(Convert.ToDecimal(sacRestConDev), 0);
                SacDtoAnio.Acum01RestSinDerechoDev = (long)Math.Round(Convert.ToDecimal(sacRestSinDev), 0);
            }
            SacDtoAnio.Credito01Ipe = (long)Math.Round(Convert.ToDecimal(creditoIpeRenfe), 0);


            SacDtoAnio.Fecha = this.FechaFinal;
            libroSacBll.AgregarValorSac(SacDtoAnio.Orden, SacDtoAnio, false);

            #endregion

            #region Calcula saldos de créditos

            long creditoNrSinDev = 0;
            long creditoNrConDev = 0;
            long credito01Ipe = 0;

            long creditoSinDev = 0;
            long creditoConDev = 0;

            long creditoAntIpe = 0;
            long creditoAnioIpe = 0;
            long credImpTasaAdic = 0;
            long creditoStut = 0;
            long creditoSrSinDev = 0;
            long creditoSrConDev = 0;

            long creditoNSrSinDev2020 = 0;
            long creditoNSrConDev2020 = 0;

            long MontoAfecto2017 = 0;

            #region Asignación de datos Ficha de Información Básica a SAC.

            // Each lambda writes its own local and only reads the perception list, so the parallel
            // sums do not share a written variable. Parallel.Invoke returns only after all of them
            // finish. An exception inside any of them surfaces as AggregateException. Every sum
            // nets the Ppua counterpart out of its field.
            if (RegimenSel == 2)
            {
                //=================================== RETIRO NO CONSTITUTIVO DE RENTAS

                Parallel.Invoke(
                    () => creditoNrSinDev = percepcionData.ListPercepcionDto
                                .Sum(x => (x.SacNsrSinDev ?? 0) - (x.SacNsrSinDevPpua ?? 0)),
                    () => creditoNrConDev = percepcionData.ListPercepcionDto
                                .Sum(x => ((x.SacNsrConDev ?? 0) - (x.SacNsrConDevPpua ?? 0))),
                     () => credito01Ipe = percepcionData.ListPercepcionDto
                                .Sum(x => ((x.SacCredIpe ?? 0) - (x.SacCredIpePpua ?? 0))),

                    () => creditoSinDev = percepcionData.ListPercepcionDto
                                .Sum(x => (x.SacAnioAntSinDev ?? 0) - (x.SacAnioAntSinDevPpua ?? 0)),
                    () => creditoConDev = percepcionData.ListPercepcionDto
                                .Sum(x => (x.SacAnioAntConDev ?? 0) - (x.SacAnioAntConDevPpua ?? 0)),


                    () => creditoNSrSinDev2020 = percepcionData.ListPercepcionDto
                                .Sum(x => (x.NoSujetoSDDev ?? 0) - (x.NoSujetoSDDevPpua ?? 0)),
                    () => creditoNSrConDev2020 = percepcionData.ListPercepcionDto.Where(x => (x.AfecCredAnio ?? 0) + (x.AfecIdpcVol ?? 0) - ((x.AfecCredAnioPpua ?? 0) + (x.AfecIdpcVolPpua ?? 0)) != 0).Sum(x => (x.NoSujetoCDDev ?? 0) - (x.NoSujetoCDDevPpua ?? 0)),

                    () => MontoAfecto2017 = percepcionData.ListPercepcionDto.Sum(x => (x.AfecCredAnio ?? 0) - (x.AfecCredAnioPpua ?? 0))

                    );
            }
            else
            {
                //=================================== RETIRO NO CONSTITUTIVO DE RENTAS

                Parallel.Invoke(
                    () => creditoNrSinDev = percepcionData.ListPercepcionDto
                                .Sum(x => (x.SacNsrSinDev ?? 0) - (x.SacNsrSinDevPpua ?? 0)),
                    () => creditoNrConDev = percepcionData.ListPercepcionDto
                                .Sum(x => ((x.SacNsrConDev ?? 0) - (x.SacNsrConDevPpua ?? 0))),
                     () => credito01Ipe = percepcionData.ListPercepcionDto
                                .Sum(x => ((x.SacCredIpe ?? 0) - (x.SacCredIpePpua ?? 0))),

                    () => creditoSinDev = percepcionData.ListPercepcionDto
                                .Sum(x => (x.SacAnioAntSinDev ?? 0) - (x.SacAnioAntSinDevPpua ?? 0)),
                    () => creditoConDev = percepcionData.ListPercepcionDto
                                .Sum(x => (x.SacAnioAntConDev ?? 0) - (x.SacAnioAntConDevPpua ?? 0)),


                    () => creditoNSrSinDev2020 = percepcionData.ListPercepcionDto
                                .Sum(x => (x.NoSujetoSDDev ?? 0) - (x.NoSujetoSDDevPpua ?? 0)),
                    () => creditoNSrConDev2020 = percepcionData.ListPercepcionDto.Where(x => (x.AfecCredAnio ?? 0) - (x.AfecCredAnioPpua ?? 0) != 0).Sum(x => (x.NoSujetoCDDev ?? 0) - (x.NoSujetoCDDevPpua ?? 0)),

                    () => MontoAfecto2017 = percepcionData.ListPercepcionDto.Sum(x => (x.AfecCredAnio ?? 0) - (x.AfecCredAnioPpua ?? 0))

                );

            }

            // Sums shared by both regimes: prior-year and current IPE, additional-rate credit, the
            // STUT amount and the restricted SAC_17_2 credits.
            Parallel.Invoke(
              () => creditoAntIpe = percepcionData.ListPercepcionDto
                                  .Sum(x => (x.SacAnioAntCredIpe ?? 0) - (x.SacAnioAntCredIpePpua ?? 0)),
              () => creditoAnioIpe = percepcionData.ListPercepcionDto
                                  .Sum(x => (x.SacCredIpe ?? 0) - (x.SacCredIpePpua ?? 0)),
              () => credImpTasaAdic = percepcionData.ListPercepcionDto
                                  .Sum(x => (x.SacCredImpTasaAdic ?? 0)),
              () => creditoStut = percepcionData.ListPercepcionDto
                                  .Sum(x => (x.AfecCredAnioAnt ?? 0) - (x.AfecCredAnioAntPpua ?? 0)),
              //=================================== SAC_17_2
              () => creditoSrSinDev = percepcionData.ListPercepcionDto
                                  .Sum(x => (x.SacSrSinDev ?? 0) - (x.SacSrSinDevPpua ?? 0)),
              () => creditoSrConDev = percepcionData.ListPercepcionDto
                                  .Sum(x => (x.SacSrConDev ?? 0) - (x.SacSrConDevPpua ?? 0))
          );
            #endregion

            // Complement of the non-regime-2 filter: NoSujetoCDDev from perceptions whose net
            // AfecCredAnio is exactly zero.
            long montoDisponibleIpcCDDevRemCredito = 0;
            montoDisponibleIpcCDDevRemCredito =
                    percepcionData.ListPercepcionDto.Where(x => ((x.AfecCredAnio ?? 0) - (x.AfecCredAnioPpua ?? 0)) == 0).Sum(x => (x.NoSujetoCDDev ?? 0) - (x.NoSujetoCDDevPpua ?? 0));

            SacDto SacDtoCreditos = new SacDto();
            SacDtoCreditos.Orden = "B_4.5.1.2";
            // Negative sums are floored at 0 before posting.
            SacDtoCreditos.Acum01NoRestConDerechoDev = Math.Max(0, creditoNrConDev);
            SacDtoCreditos.Acum01NoRestSinDerechoDev = Math.Max(0, creditoNrSinDev);
            SacDtoCreditos.Acum01RestConDerechoDev = Math.Max(0, creditoSrConDev);
            SacDtoCreditos.Acum01RestSinDerechoDev = Math.Max(0, creditoSrSinDev);
            if (RegimenSel == 2)
            {
                SacDtoCreditos.RegBNoRes2020SinDev = Math.Max(0, creditoNSrSinDev2020);
                SacDtoCreditos.RegBNoRes2020ConDev = Math.Max(0, creditoNSrConDev2020);
            }
            // Regime 1 folds the 2020 amounts into the restricted fields. For example, 100 +
            // (−150) floors to 0. It also sets RegBNoRes2020ConDev from the zero-affected
            // complement and RegBNoRes2020SinDev to 0.
            if (RegimenSel == 1)
            {
                SacDtoCreditos.Acum01RestConDerechoDev = Math.Max(0, creditoSrConDev + creditoNSrConDev2020);
                SacDtoCreditos.Acum01RestSinDerechoDev = Math.Max(0, creditoSrSinDev + creditoNSrSinDev2020);
                SacDtoCreditos.RegBNoRes2020SinDev = 0;
                SacDtoCreditos.RegBNoRes2020ConDev = Math.Max(0, montoDisponibleIpcCDDevRemCredito);
            }
            SacDtoCreditos.Acum31SinDerechoDev = Math.Max(0, creditoSinDev);
            SacDtoCreditos.Acum31ConDerechoDev = Math.Max(0, creditoConDev);
            SacDtoCreditos.Fecha = this.FechaFinal;
            libroSacBll.AgregarValorSac(SacDtoCreditos.Orden, SacDtoCreditos, false);
            // STUT receives the prior-year affected credit through the overload without a date
            // argument.
            libroStutBll.AgregarValor("B_4.5.1.2", creditoStut, false);

            // Separate SAC entry for the current and prior IPE credits and the additional-rate
            // credit.
            SacDto SacDtoIpe = new SacDto();
            SacDtoIpe.Orden = "B_4.5.1.3";
            SacDtoIpe.Credito01Ipe = creditoAnioIpe;
            SacDtoIpe.Credito31Ipe = creditoAntIpe;
            SacDtoIpe.CreditoTasaAdic = credImpTasaAdic;
            SacDtoIpe.Fecha = this.FechaFinal;
            libroSacBll.AgregarValorSac(SacDtoIpe.Orden, SacDtoIpe, false);

            // Splits the total of the REX balances by sign: montoTope is the positive part and
            // montoDiferencia the size of the negative part, so at most one is non-zero. For
            // example, a total of −300 gives tope 0 and diferencia 300, and 500 gives 500 and 0.
            long montoTope = Math.Max(0, (
                                                                 libroRexBll.SaldoRentasExentas +
                                                                 libroRexBll.SaldoINR +
                                                                 libroRexBll.SaldoOtrasRentas +
                                                                 libroRexBll.SaldoRentasRap +
                                                                 libroRexBll.SaldoRtaIsFut +
                                                                 libroRexBll.SaldoRegBRentasExcesoDistrD +
                                                                 libroRexBll.SaldoRegBRentasG31121983 +
                                                                 libroRexBll.SaldoRenCapPopu));

            long montoDiferencia = Math.Abs(Math.Min(0, (
                                                                  libroRexBll.SaldoRentasExentas +
                                                                  libroRexBll.SaldoINR +
                                                                  libroRexBll.SaldoOtrasRentas +
                                                                  libroRexBll.SaldoRentasRap +
                                                                  libroRexBll.SaldoRtaIsFut +
                                                                  libroRexBll.SaldoRegBRentasExcesoDistrD +
                                                                  libroRexBll.SaldoRegBRentasG31121983 +
                                                                  libroRexBll.SaldoRenCapPopu)));

            // The RAI for the year is determined from those two amounts and the regime name. It
            // runs before the G3 snapshot reads the RAI balance.
            DeterminaRaiEjercicio(montoDiferencia, montoTope, contribuyente.TipoRegimen.ToString());

            #region Computa saldos de campos en la matriz Gráfica G3 y G4
            // REGISTRA EN G3 
            orden = "B_4.6.1.0";

            // Sets the control balance directly to RAI + DDAN + all eight REX buckets, replacing
            // the running value, and then records it as a total row. For example, 100 + 20 + 380
            // gives 500.
            libroControlBll.Saldo = libroRaiBll.Saldo + libroDdanBll.Saldo + libroRexBll.SaldoRentasExentas +
                libroRexBll.SaldoINR + libroRexBll.SaldoOtrasRentas + libroRexBll.SaldoRentasRap + libroRexBll.SaldoRtaIsFut +
                libroRexBll.SaldoRegBRentasExcesoDistrD + libroRexBll.SaldoRegBRentasG31121983 + libroRexBll.SaldoRenCapPopu;
            libroControlBll.AgregarValor(orden, libroControlBll.Saldo, true, this.FechaFinal);


            libroRaiBll.AgregarValor(orden, libroRaiBll.Saldo, true, this.FechaFinal);
            libroDdanBll.AgregarValor(orden, libroDdanBll.Saldo, true, this.FechaFinal);

            // Snapshot of every REX bucket at B_4.6.1.0.
            RexDto RexDtoAnio = new RexDto
            {
                Orden = orden,
                RentasExentas = libroRexBll.SaldoRentasExentas,
                INR = libroRexBll.SaldoINR,
                OtrasRentas = libroRexBll.SaldoOtrasRentas,
                RentasRap = libroRexBll.SaldoRentasRap,
                RtaIsFut = libroRexBll.SaldoRtaIsFut,
                Fecha = this.FechaFinal,
                RegBRentasExcesoDistrD = libroRexBll.SaldoRegBRentasExcesoDistrD,
                RegBRentasG31121983 = libroRexBll.SaldoRegBRentasG31121983,
                RenCapPopu = libroRexBll.SaldoRenCapPopu,
            };
            libroRexBll.AgregarValorRex(orden, RexDtoAnio, true);

            // SAC snapshot that, unlike the opening one, also carries both RegBNoRes2020 balances.
            SacDto sacDtoAnio = new SacDto
            {
                Orden = orden,
                Acum01NoRestSinDerechoDev = libroSacBll.SaldoAcum01NoRestSinDerechoDev,
                Acum01NoRestConDerechoDev = libroSacBll.SaldoAcum01NoRestConDerechoDev,
                Acum01RestSinDerechoDev = libroSacBll.SaldoAcum01RestSinDerechoDev,
                Acum01RestConDerechoDev = libroSacBll.SaldoAcum01RestConDerechoDev,
                Acum01ConDerechoDev = libroSacBll.SaldoAcum01ConDerechoDev,
                Acum01SinDerechoDev = libroSacBll.SaldoAcum01SinDerechoDev,
                Credito01Ipe = libroSacBll.SaldoCredito01Ipe,
                Acum31ConDerechoDev = libroSacBll.SaldoAcum31ConDerechoDev,
                Acum31SinDerechoDev = libroSacBll.SaldoAcum31SinDerechoDev,
                Credito31Ipe = libroSacBll.SaldoCredito31Ipe,
                CreditoArt21 = libroSacBll.SaldoCreditoArt21,
                MontoTasa1 = libroSacBll.SaldoTasa1,
                MontoTasa2 = libroSacBll.SaldoTasa2,
                MontoTasa3 = libroSacBll.SaldoTasa3,
                Fecha = this.FechaFinal,
                RegBNoRes2020SinDev = libroSacBll.SaldoRegBNoRes2020SinDev,
                RegBNoRes2020ConDev = libroSacBll.SaldoRegBNoRes2020ConDev
            };
            libroSacBll.AgregarValorSac(orden, sacDtoAnio, true);

            libroStutBll.AgregarValor(orden, libroStutBll.Saldo, true, this.FechaFinal);

            // Sign setting for the STUT credit. When the context variable is missing, "1" is used,
            // and only "1" computes the effective rate. Any other value leaves both rate fields
            // unchanged.
            var tasaSigno = VariableContextoBll.ObtenerVariableContexto(ParamContexto.SigCreditoSTUT, false);
            var signoTras = tasaSigno != null ? tasaSigno.Contexto.ToString() : "1";

            if (signoTras == "1")
            {
                decimal tasacred = 0;
                // A zero denominator sets both rates to 0 instead of letting the decimal division
                // throw DivideByZeroException.
                if ((Convert.ToDecimal(libroSacBll.SaldoCredito31Ipe) + Convert.ToDecimal(libroStutBll.Saldo)) == 0)
                {
                    this.TasaEfectivaFinal = 0;
                    this.TasaEfectiva = 0;
                }
                else
                {

                    if (Gen.TipoRegimenInt(contribuyente.TipoRegimen) == 2)
                    {
                        // Rate = (Acum31 with refund right + Acum31 without refund right) /
                        // (Credito31Ipe + STUT), truncated to 6 decimals and capped at a fixed
                        // 0.333333 for regime 2. For example, 50/150 truncates to 0.333333, and
                        // 40/200 gives 0.2.
                        tasacred =
                            Math.Min(Funciones.Truncate((Convert.ToDecimal(libroSacBll.SaldoAcum31ConDerechoDev) +
                                                         Convert.ToDecimal(libroSacBll.SaldoAcum31SinDerechoDev)) /
                                                        (Convert.ToDecimal(libroSacBll.SaldoCredito31Ipe) +
                                                         Convert.ToDecimal(libroStutBll.Saldo)), 6),
                                                         (decimal)0.333333);
                    }
                    else
                    {
                        // Same ratio for other regimes, capped at TasaVigente instead.
                        tasacred =
                            Math.Min(Funciones.Truncate((Convert.ToDecimal(libroSacBll.SaldoAcum31ConDerechoDev) +
                                                         Convert.ToDecimal(libroSacBll.SaldoAcum31SinDerechoDev)) /
                                                        (Convert.ToDecimal(libroSacBll.SaldoCredito31Ipe) +
                                                         Convert.ToDecimal(libroStutBll.Saldo)), 6), this.TasaVigente);
                    }

                    this.TasaEfectivaFinal = tasacred;
                    this.TasaEfectiva = tasacred;

                }

            }
            #endregion

            #endregion

            #endregion

            #region Retiro Cuentas del año
            // The year's withdrawal and dividend cycle runs only after the period balances and the
            // effective rate are in place.
            CicloGastosRetirosDividendosAnio(tipoAnexo, contribuyente.TipoRegimen.ToString());

            secuencia = new SecuenciaDto();
            secuencia = new SecuenciaDto
            {
                Orden = "B_6.1.1.0",
                Glosa = "- Total de Retiros o Dividendos Provisorios reajustados",
            };
            listSecuenciaDto.Add(secuencia);
            #region *** Control RetAfe ***
            // Records the montoProvisorioReajustado field, as it stands after the year cycle, as a
            // total row in control.
            this.libroControlBll.AgregarValor("B_6.1.1.0", montoProvisorioReajustado, true, FechaFinal);
            #endregion *** Control RetAfe ***
            #region Ordena Retiro en Exceso
            // All four excess-withdrawal steps share this order code and run in this sequence:
            // clear, distribute, compute credits from the opening remanente at the cut-off date,
            // then determine composition at the period end.
            var ordenRetiroExceso = "B_5.1.1.3";
            LimpiaTotalesComposicion();
            DistribuirRetirosExceso(ordenRetiroExceso);
            CalculaCreditosRmteInicialRetiroExceso(this.fechaCorte, ordenRetiroExceso);
            DeterminaComposicionRetirosExcesoRegimenB(this.FechaFinal, true);
            #endregion Ordena Retiro en Exceso

            #region Ordena Gastos Provisionados Anio
            // ImpoRenta is reset to 0 before being passed into both imputation calls.
            ImpoRenta = 0;
            // CargaAnio must run before ListGastosProvAnio is read.
            gastosProvisionadosData.CargaAnio(contribuyenteDto.Id, FechaFinal);
            var listGastosProvAnio = gastosProvisionadosData.ListGastosProvAnio;

            ImputarGastosProvisionados(listGastosProvAnio, this.ImpoRenta, this.fechaCorte, "B_5.1.1.4", true, false, contribuyente.TipoRegimen.ToString(), true);

            var listGastosProvImp = gastosProvisionadosData.ObtienesGastosAnio();

            ImputarGastosProvisionados(listGastosProvImp, this.ImpoRenta, this.fechaCorte, "B_5.1.1.4", true, true, contribuyente.TipoRegimen.ToString(), false);
            #endregion Ordena Gastos Provisionados Anio

            orden = "B_5.1.1.5";
            libroControlBll.Saldo = libroRaiBll.Saldo + libroDdanBll.Saldo + libroRexBll.SaldoRentasExentas +
                libroRexBll.SaldoINR + libroRexBll.SaldoOtrasRentas + libroRexBll.SaldoRentasRap + libroRexBll.SaldoRtaIsFut +
                libroRexBll.SaldoRegBRentasExcesoDistrD + libroRexBll.SaldoRegBRentasG31121983 + libroRexBll.SaldoRenCapPopu;
            libroControlBll.AgregarValor(orden, libroControlBll.Saldo, true, this.FechaFinal);


            libroDdanBll.AgregarValor(orden, libroDdanBll.Saldo, true, this.FechaFinal);
            libroRaiBll.AgregarValor(orden, libroRaiBll.Saldo, true, this.FechaFinal);

            RexDto RexDtoIngAnio = new RexDto
            {
                Orden = orden,
                RentasExentas = libroRexBll.SaldoRentasExentas,
                INR = libroRexBll.SaldoINR,
                OtrasRentas = libroRexBll.SaldoOtrasRentas,
                RentasRap = libroRexBll.SaldoRentasRap,
                RtaIsFut = libroRexBll.SaldoRtaIsFut,
                Fecha = this.FechaFinal,
                RegBRentasExcesoDistrD = libroRexBll.SaldoRegBRentasExcesoDistrD,
                RegBRentasG31121983 = libroRexBll.SaldoRegBRentasG31121983,
                RenCapPopu = libroRexBll.SaldoRenCapPopu,
            };
            libroRexBll.AgregarValorRex(orden, RexDtoIngAnio, true);

            // Unlike the other closing entries, which use the period end, this SAC snapshot is
            // dated at FechaInicio.
            SacDto SacDtoIngAnio = new SacDto
            {
                Orden = orden,
                Acum01NoRestSinDerechoDev = libroSacBll.SaldoAcum01NoRestSinDerechoDev,
                Acum01NoRestConDerechoDev = libroSacBll.SaldoAcum01NoRestConDerechoDev,
                Acum01RestSinDerechoDev = libroSacBll.SaldoAcum01RestSinDerechoDev,
                Acum01RestConDerechoDev = libroSacBll.SaldoAcum01RestConDerechoDev,
                Acum01ConDerechoDev = libroSacBll.SaldoAcum01ConDerechoDev,
                Acum01SinDerechoDev = libroSacBll.SaldoAcum01SinDerechoDev,
                Credito01Ipe = libroSacBll.SaldoCredito01Ipe,
                Acum31ConDerechoDev = libroSacBll.SaldoAcum31ConDerechoDev,
                Acum31SinDerechoDev = libroSacBll.SaldoAcum31SinDerechoDev,
                Credito31Ipe = libroSacBll.SaldoCredito31Ipe,
                CreditoArt21 = libroSacBll.SaldoCreditoArt21,
                MontoTasa1 = libroSacBll.SaldoTasa1,
                MontoTasa2 = libroSacBll.SaldoTasa2,
                MontoTasa3 = libroSacBll.SaldoTasa3,
                Fecha = this.FechaInicio,
                RegBNoRes2020SinDev = libroSacBll.SaldoRegBNoRes2020SinDev,
                RegBNoRes2020ConDev = libroSacBll.SaldoRegBNoRes2020ConDev,
            };
            libroSacBll.AgregarValorSac(orden, SacDtoIngAnio, true);

            libroStutBll.AgregarValor(orden, libroStutBll.Saldo, true, this.FechaFinal);

            // Persists all ledgers for the annex type after the closing snapshot.
            GuardarLibros(tipoAnexo);
            #endregion

            // When no final RAI record exists, a zeroed one is saved and the whole calculation
            // reruns. The rerun ends only if ExisteRaiFinal returns true after GuardarRaiFinal;
            // otherwise it keeps recursing.
            if (!DeterRaiFinalBll.ExisteRaiFinal())
            {
                var datosRaiFinalDto = new DeterRaiFinalDto
                {
                    CapAportadoReajustado = 0,
                    CapPropioTribPositivo = 0,
                    CapPropioTribNegativo = 0,
                    SaldoFUR = 0,
                    SobrePrecio = 0,
                };

                DeterRaiFinalBll.GuardarRaiFinal(datosRaiFinalDto);

                // Clears the provisional total and flags the rerun before calling Procesar again
                // with the same arguments. The ledger objects and other fields are not reset here.
                montoProvisorioReajustado = 0;

                PrimerCiclo = true;

                Procesar(tipoAnexo, contribuyente);
            }

        }

        #endregion
    }
}
