/*
 * Holds one dividend row for the calculation engine. It carries the ids DvaId, DvgId, SacId and
 * PerId, the base amounts, and many nullable long buckets that share base names with suffix
 * variants such as Rai, Ddan, RaiAnio, DdanAnio, NoImp and 2020. The class has no logic, so
 * callers fill in any totals or splits. The nullable buckets let a caller tell an unset value
 * apart from a computed zero.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class DividendoDto
    {
        public int DvaId { get; set; }
        public int DvgId { get; set; }
        public int SacId { get; set; }
        public int PerId { get; set; }
        /// <summary>
        /// MontoAccion is decimal and can keep fractions, while MontoHist and MontoAct are longs
        /// and hold whole amounts only.
        /// </summary>
        public decimal MontoAccion { get; set; }
        public long MontoHist { get; set; }
        public long MontoAct { get; set; }
        public bool ImputarIsFut { get; set; }
        /// <summary>
        /// Both percentages are decimal, and nothing here bounds them to 0-100 or 0-1.
        /// </summary>
        public decimal PorcTotalDividendo { get; set; }
        public decimal PorcTotalDividendoSocio { get; set; }
        public Nullable<long> SinCredito { get; set; }
        public Nullable<long> Acum01ConDev { get; set; }
        public Nullable<long> SinCreditoDdan { get; set; }
        public Nullable<long> SinCreditoNoImp { get; set; }
        public Nullable<long> SinCreditoDdanAnio { get; set; }
        public Nullable<long> SinCreditoRai { get; set; }
        public Nullable<long> SinCreditoRaiAnio { get; set; }
        public Nullable<long> Acum01ConDevDdan { get; set; }
        public Nullable<long> Acum01ConDevNoImp { get; set; }

        public Nullable<long> Acum01NoRestConDevNoImp { get; set; }

        public Nullable<long> Acum01NoRestConDevNoRai { get; set; }

        public Nullable<long> Acum01NoRestConDevNoDdan { get; set; }

        public Nullable<long> Acum01NoRestConDev { get; set; }

        public Nullable<long> AcumNoRestConDev2020 { get; set; }

        public Nullable<long> AcumNoRestConDevRai2020 { get; set; }

        public Nullable<long> AcumNoRestConDevDdan2020 { get; set; }

        public Nullable<long> AcumNoRestConDevRaiAnio2020 { get; set; }

        public Nullable<long> AcumNoRestConDevDdanAnio2020 { get; set; }

        public Nullable<long> AcumNoRestConDevNoImp2020 { get; set; }

        public Nullable<long> Acum01NoRestConDevNoRaiAnio { get; set; }
        public Nullable<long> Acum01NoRestConDevNoDdanAnio { get; set; }
        public Nullable<long> ConCreditoIDPCVoluntario { get; set; }
        public Nullable<long> ConCreditoIDPCVoluntarioRai { get; set; }
        public Nullable<long> ConCreditoIDPCVoluntarioDdan { get; set; }
        public Nullable<long> ConCreditoIDPCVoluntarioRaiAnio { get; set; }
        public Nullable<long> ConCreditoIDPCVoluntarioDdanAnio { get; set; }
        public Nullable<long> ConCreditoIDPCVoluntarioNoImp { get; set; }
        /// <summary>
        /// Unlike the nullable Fecha on DividendoAcumDto, this date is required and reads as
        /// DateTime.MinValue when not set.
        /// </summary>
        public DateTime Fecha { get; set; }
        /// <summary>
        /// SaldoIsFut is a plain long, so an unset value reads as 0 rather than null.
        /// </summary>
        public long SaldoIsFut { get; set; }
        public Nullable<long> CreditoIdpc { get; set; }
        public Nullable<long> CreditoIdpcRai { get; set; }
        public Nullable<long> CreditoIdpcDdan { get; set; }
        public Nullable<long> CreditoIdpcRaiAnio { get; set; }
        public Nullable<long> CreditoIdpcDdanAnio { get; set; }
        public Nullable<long> CreditoIdpcNoImp { get; set; }

        /// <summary>
        /// The three Calculo fields are separate nullable properties, and nothing here links them
        /// to SinCredito, SinCreditoRai or SinCreditoDdan.
        /// </summary>
        public Nullable<long> SinCreditoRaiCalculo { get; set; }
        public Nullable<long> SinCreditoDdanCalculo { get; set; }
        public Nullable<long> SinCreditoCalculo { get; set; }
    }
}
