/*
 * Serializable row of the 2B annex, shaped like Anexo1ADto but with Rai in place of Rap, more Rex
 * and Sac columns, initial and final effective rates, an optional FechaRetiro, and text fields for
 * regime and report rates; MontoTotal sums the amount columns.
 */
using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class Anexo2BDto
    {
        /// <summary>
        /// GRUPOFIJO is a plain int, while Grupo and TipoOperacion are nullable.
        /// </summary>
        public int GRUPOFIJO { get; set; }
        public DateTime FechaReporte { get; set; }
        /// <summary>
        /// Secuencia, SecuenciaAuxStr and SecuenciaAuxInt are set independently; the code derives
        /// none of them from the others.
        /// </summary>
        public string Secuencia { get; set; }
        public string SecuenciaAuxStr { get; set; }
        public int SecuenciaAuxInt { get; set; }
        public int? Grupo { get; set; }
        public DateTime? Fecha { get; set; }
        public string Descripion { get; set; }
        public long? Control { get; set; }
        public long? Rai { get; set; }
        public long? Ddan { get; set; }
        public long? RexRtaExcIcgRia { get; set; }
        public long? RexIngNoRta { get; set; }
        public long? RexOtraRtaPer { get; set; }
        public long? RexRtaRap { get; set; }
        public long? RexRtaRapMasOtras { get; set; }
        public long? RexRtaIsfut { get; set; }
        public long? RexRentasExcesoDistrD { get; set; }
        public long? RexBRentasG31121983 { get; set; }
        public long? RexRenCapPopu { get; set; }

        /// <summary>
        /// SacTasaCredVgt and SacTasaEfc are nullable while SacTasaEfcIni and SacTasaEfcFin are
        /// plain decimals defaulting to 0; none of these four rates enters MontoTotal.
        /// </summary>
        public decimal? SacTasaCredVgt { get; set; }//> Tasa Crédito vigente
        public long? SacNsrSinDrDev { get; set; }
        public long? SacNsrConDrDev { get; set; }
        public long? SacSrSinDrDev { get; set; }
        public long? SacSrConDrDev { get; set; }
        public long? SacCredTotalAnnioAct { get; set; }
        public long? SacRegBNoRes2020SinDev { get; set; }
        public long? SacRegBNoRes2020ConDev { get; set; }
        public decimal SacTasaEfcIni { get; set; }
        public decimal SacTasaEfcFin { get; set; }
        public decimal? SacTasaEfc { get; set; }
        public long? SacConDrDev { get; set; }
        public long? SacSinDrDev { get; set; }
        public long? SacCredTotalAnnioAnt { get; set; }//> Crédito total tasa de efectiva(C - 1)
        public long? SaldoTotalStut { get; set; }
        public long? CreditoImpTasaEx21 { get; set; }
        /// <summary>
        /// A plain long defaulting to 0 and, unlike the nullable amounts, not added into
        /// MontoTotal.
        /// </summary>
        public long SaldosRegNoImp { get; set; }
        public long? NoImpSinDerCredito { get; set; }
        public long? NoImpConDerCreditoIdpcVol { get; set; }
        public long? NoImpConCredIdpcAcum31 { get; set; }
        public long? NoImpConCredIdpcAcum01 { get; set; }

        /// <summary>
        /// These dates read DateTime.MinValue until set, whereas Fecha and FechaRetiro stay null.
        /// </summary>
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFinal { get; set; }
        public DateTime FechaTipoOperacion200 { get; set; }
        public DateTime? FechaRetiro { get; set; }

        public int? TipoOperacion { get; set; }
        /// <summary>
        /// Adds every nullable amount except the three Art21 fields, counting null as 0, and leaves
        /// out the rates and SaldosRegNoImp, so Control 1000, Rai 500 and SacCredTotalAnnioAct -200
        /// with the rest null give 1300; it is recomputed on every read.
        /// </summary>
        public long MontoTotal
        {
            get
            {
                return this.Control.GetValueOrDefault() + this.Rai.GetValueOrDefault() + this.Ddan.GetValueOrDefault()
                       + this.RexRtaExcIcgRia.GetValueOrDefault() + this.RexIngNoRta.GetValueOrDefault() + this.RexOtraRtaPer.GetValueOrDefault()
                       + this.RexRtaRap.GetValueOrDefault() + this.RexRtaRapMasOtras.GetValueOrDefault() + this.RexRtaIsfut.GetValueOrDefault()
                       + this.SacNsrSinDrDev.GetValueOrDefault() + this.SacNsrConDrDev.GetValueOrDefault()
                       + this.SacSrSinDrDev.GetValueOrDefault() + this.SacSrConDrDev.GetValueOrDefault()
                       + this.SacCredTotalAnnioAnt.GetValueOrDefault() + this.CreditoImpTasaEx21.GetValueOrDefault()
                       + this.SaldoTotalStut.GetValueOrDefault() + this.SacCredTotalAnnioAct.GetValueOrDefault()
                       + this.SacConDrDev.GetValueOrDefault() + this.SacSinDrDev.GetValueOrDefault()
                       + this.NoImpSinDerCredito.GetValueOrDefault() + this.NoImpConDerCreditoIdpcVol.GetValueOrDefault()
                       + this.NoImpConCredIdpcAcum31.GetValueOrDefault() + this.NoImpConCredIdpcAcum01.GetValueOrDefault()
                       + this.RexRentasExcesoDistrD.GetValueOrDefault() + this.RexBRentasG31121983.GetValueOrDefault() + this.RexRenCapPopu.GetValueOrDefault()
                       + this.SacRegBNoRes2020SinDev.GetValueOrDefault() + this.SacRegBNoRes2020ConDev.GetValueOrDefault();
            }
        }

        public long? Art21Tasa40 { get; set; }
        public long? Art21Tasa30 { get; set; }
        public long? Art21Tasa15 { get; set; }
        /// <summary>
        /// Tiporegimen, TasaInforme1 and TasaInforme2 are free text, so any rate shown there
        /// arrives already formatted by whoever sets it.
        /// </summary>
        public string Tiporegimen { get; set; }
        public string TasaInforme1 { get; set; }
        public string TasaInforme2 { get; set; }
    }
}
