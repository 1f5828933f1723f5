/*
 * Holds one non-nullable long per unsuffixed category, most named like ComposicionRetDivDto's
 * properties, plus RentasRapMasOtras and a 2020 NoRest pair. Every property starts at 0, so +=
 * works straight away. Assigning one of ComposicionRetDivDto's long? values here does not compile
 * without ?? 0, GetValueOrDefault() or a cast.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class ComposionRetDivAcumDto
    {
        public long Total { get; set; }
        public long ConCredito01 { get; set; }
        public long ConCredito31 { get; set; }
        public long ConCreditoIDPCVoluntario { get; set; }
        public long SinCredito { get; set; }
        public long RentasExentas { get; set; }
        public long INR { get; set; }
        public long OtrasRentas { get; set; }
        public long RentasRAP { get; set; }
        /// <summary>
        /// RentasRapMasOtras is stored separately, and this type does not compute it from RentasRAP
        /// and OtrasRentas.
        /// </summary>
        public long RentasRapMasOtras { get; set; }
        public long RentasIsFut { get; set; }
        public long RentasIsFutNormal { get; set; }

        public long RentasExcesoDistrD { get; set; }
        public long RentasG31121983 { get; set; }
        public long RentasCapPopu { get; set; }

        public long Acum01SinDev { get; set; }
        public long Acum01ConDev { get; set; }
        public long Acum01CreditoIPE { get; set; }
        public long Acum31ConDev { get; set; }
        public long Acum31SinDev { get; set; }
        public long Acum31CreditoIPE { get; set; }
        public long CreditoImpTasaEx21Lir { get; set; }
        public long DevCapitalArt17 { get; set; }

        public long AcumNoRestSinDev01 { get; set; }
        public long AcumNoRestConDev01 { get; set; }
        public long AcumRestSinDev01 { get; set; }
        public long AcumRestConDev01 { get; set; }
        public long AcumNoRestSinDev2020 { get; set; }
        public long AcumNoRestConDev2020 { get; set; }

    }
}
