/*
 * Serializable row of the 1A annex holding sequence and grouping keys, an optional date and
 * description, nullable amounts by column, decimal rates, three Art21 amounts and report dates;
 * MontoTotal sums the amount columns.
 */
using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class Anexo1ADto
    {
        /// <summary>
        /// GRUPOFIJO is a plain int, while Grupo and TipoOperacion are nullable and stay null when
        /// not set.
        /// </summary>
        public int GRUPOFIJO { get; set; }
        public DateTime FechaReporte { get; set; }
        /// <summary>
        /// The sequence is kept in three forms, Secuencia and SecuenciaAuxStr as strings and
        /// SecuenciaAuxInt as an int, each set on its own; the code derives none from another.
        /// </summary>
        public string Secuencia { get; set; }
        public string SecuenciaAuxStr { get; set; }
        public int SecuenciaAuxInt { get; set; }
        public int? Grupo { get; set; }
        public int? TipoOperacion { get; set; }
        public DateTime? Fecha { get; set; }
        public string Descripion { get; set; }
        public long? Control { get; set; }
        public long? Rap { get; set; }
        public long? Ddan { get; set; }
        public long? RexRtaExcIcgRia { get; set; }
        public long? RexIngNoRta { get; set; }
        public long? RexOtraRtaPer { get; set; }
        public long? RexRtaRap { get; set; }
        public long? RexRtaIsfut { get; set; }
        /// <summary>
        /// The rates are decimals held apart from the long amounts and do not enter MontoTotal.
        /// </summary>
        public decimal? SacTasaCredVgt { get; set; }//> Tasa Crédito vigente
        public long? SacActSinDrDev { get; set; }
        public long? SacActConDrDev { get; set; }
        public long? SacAntSinDrDev { get; set; }
        public long? SacAntConDrDev { get; set; }
        public decimal? SacTasaEfc { get; set; }
        public long? SacCredTotalAnnioAnt { get; set; }//> Crédito total tasa de efectiva(C - 1)
        public long? SaldoTotalStut { get; set; }                     
        public long? CreditoImpTasaEx21 { get; set; }                 
        /// <summary>
        /// A plain long that defaults to 0 and, unlike the nullable amounts around it, is left out
        /// of MontoTotal.
        /// </summary>
        public long SaldosRegNoImp { get; set; } //>Saldo Dados Antecedentes Mantenidos en Registros No Imputados 
        public long? NoImpSinDerCredito { get; set; }                 
        public long? NoImpConDerCreditoIdpcVol { get; set; }          
        public long? NoImpConCredIdpcAcum31 { get; set; }             
        public long? NoImpConCredIdpcAcum01 { get; set; }             

        /// <summary>
        /// These dates are non-nullable and read DateTime.MinValue until set.
        /// </summary>
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFinal { get; set; }
        public DateTime FechaTipoOperacion200 { get; set; }
        /// <summary>
        /// Adds every nullable amount except the three Art21 fields, counting null as 0, so Control
        /// 1000 and Ddan 250 with all others null give 1250; the sum is recomputed on every read.
        /// </summary>
        public long MontoTotal
        {
            get
            {
                return this.Control.GetValueOrDefault() + this.Rap.GetValueOrDefault() + this.Ddan.GetValueOrDefault()
                       + this.RexRtaExcIcgRia.GetValueOrDefault() + this.RexIngNoRta.GetValueOrDefault() + this.RexOtraRtaPer.GetValueOrDefault()
                       + this.RexRtaRap.GetValueOrDefault() + this.RexRtaIsfut.GetValueOrDefault()
                       + this.SacActSinDrDev.GetValueOrDefault() + this.SacActConDrDev.GetValueOrDefault()
                       + this.SacAntConDrDev.GetValueOrDefault() + this.SacAntSinDrDev.GetValueOrDefault()
                       + this.SacCredTotalAnnioAnt.GetValueOrDefault() + this.CreditoImpTasaEx21.GetValueOrDefault()
                       + this.SaldoTotalStut.GetValueOrDefault() + this.NoImpSinDerCredito.GetValueOrDefault()
                       + this.NoImpConDerCreditoIdpcVol.GetValueOrDefault() + this.NoImpConCredIdpcAcum31.GetValueOrDefault()
                       + this.NoImpConCredIdpcAcum01.GetValueOrDefault();
            }
        }

        public long? Art21Tasa40 { get; set; }
        public long? Art21Tasa30 { get; set; }
        public long? Art21Tasa15 { get; set; }
    }
}
