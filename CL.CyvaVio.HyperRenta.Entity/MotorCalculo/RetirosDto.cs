/*
 * Holds one withdrawal row for the calculation engine, identified by DtrId, SacId and PerId. It
 * carries a required date, an int Concepto, historical and current amounts, and a set of nullable
 * long buckets named with suffixes such as Rai, Ddan, RaiAnio, DdanAnio, NoImp and 2020. Its
 * bucket names largely match DividendoDto, but the two classes share no base type, so a field
 * added to one does not appear in the other.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class RetirosDto
    {
        public int DtrId { get; set; }
        public int SacId { get; set; }
        public int PerId { get; set; }
        public DateTime Fecha { get; set; }
        /// <summary>
        /// Concepto is a raw int code, and this class does not define which values are valid.
        /// </summary>
        public int Concepto { get; set; }
        public long MontoHistorico { get; set; }
        public long MontoActualizado { get; set; }
        public bool ImputarIsFut { get; set; }
        /// <summary>
        /// Two decimal percentages, with no range enforced here.
        /// </summary>
        public decimal PorcTotalRetiros { get; set; }
        public decimal PorcTotalRetirosSocio { get; set; }
        public Nullable<long> SinCredito { get; set; }
        public Nullable<long> SinCreditoRai { get; set; }
        public Nullable<long> SinCreditoDdan { get; set; }
        public Nullable<long> SinCreditoRaiAnio { get; set; }
        public Nullable<long> SinCreditoDdanAnio { get; set; }
        public Nullable<long> SinCreditoNoImp { get; set; }
        public Nullable<long> Acum01ConDev { get; set; }
        public Nullable<long> Acum01ConDevDdan { get; set; }
        public Nullable<long> Acum01ConDevNoImp { get; set; }

        /// <summary>
        /// In this family the suffix is Rai where DividendoDto uses NoRai, so code that maps
        /// between the two must match the names one by one.
        /// </summary>
        public Nullable<long> Acum01NoRestConDev { get; set; }
        public Nullable<long> Acum01NoRestConDevRai { get; set; }
        public Nullable<long> Acum01NoRestConDevDdan { get; set; }
        public Nullable<long> Acum01NoRestConDevRaiAnio { get; set; }
        public Nullable<long> Acum01NoRestConDevDdanAnio { get; set; }
        public Nullable<long> Acum01NoRestConDevNoImp { get; set; }

        public Nullable<long> AcumNoRestConDev2020 { get; set; }
        public Nullable<long> AcumNoRestConDevRai2020 { get; set; }
        public Nullable<long> AcumNoRestConDevDdan2020 { get; set; }
        public Nullable<long> AcumNoRestConDevRaiAnio2020 { get; set; }
        public Nullable<long> AcumNoRestConDevDdanAnio2020 { get; set; }
        public Nullable<long> AcumNoRestConDevNoImp2020 { get; set; }

        public Nullable<long> ConCreditoIDPCVoluntario { get; set; }
        public Nullable<long> ConCreditoIDPCVoluntarioRai { get; set; }
        public Nullable<long> ConCreditoIDPCVoluntarioDdan { get; set; }
        public Nullable<long> ConCreditoIDPCVoluntarioRaiAnio { get; set; }
        public Nullable<long> ConCreditoIDPCVoluntarioDdanAnio { get; set; }
        public Nullable<long> ConCreditoIDPCVoluntarioNoImp { get; set; }
        /// <summary>
        /// Virtual and SaldoIsFut are non-nullable, so unset values read as false and 0.
        /// </summary>
        public bool Virtual { get; set; }
        public long SaldoIsFut { get; set; }
        public Nullable<long> CreditoIdpc { get; set; }
        public Nullable<long> CreditoIdpcRai { get; set; }
        public Nullable<long> CreditoIdpcDdan { get; set; }
        public Nullable<long> CreditoIdpcRaiAnio { get; set; }
        public Nullable<long> CreditoIdpcDdanAnio { get; set; }
        public Nullable<long> CreditoIdpcNoImp { get; set; }

        public Nullable<long> SinCreditoRaiCalculo { get; set; }
        public Nullable<long> SinCreditoDdanCalculo { get; set; }
        public Nullable<long> SinCreditoCalculo { get; set; }
    }
}
