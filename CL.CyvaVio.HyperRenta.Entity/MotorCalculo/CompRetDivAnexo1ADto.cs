/*
 * Carries a person's identifiers (Id, IdPersona, IdSocAcc, Rut with DvRut, Nombre), a concept code
 * with its text, MontoHist and MontoAct, and a nullable breakdown by category. RutFormat is the
 * only computed member.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class CompRetDivAnexo1ADto
    {
        public int Id { get; set; }
        public DateTime? Fecha { get; set; }
        public int IdPersona { get; set; }
        public int IdSocAcc { get; set; }
        public int Rut { get; set; }
        public string DvRut { get; set; }
        public string RutStrIngreso { get; set; }
        /// <summary>
        /// Builds the display form from Rut and DvRut. For example, Rut 12345678 with DvRut "9"
        /// gives "12,345,678-9" under an English culture, because N0 takes the group separator from
        /// the current culture and shows no decimals. A null DvRut leaves a trailing hyphen.
        /// </summary>
        public string RutFormat
        {
            get
            {
                return Rut.ToString("N0") + "-" + DvRut;
            }
        }
        public string Nombre { get; set; }
        public int TipoConcepto { get; set; }
        public string TipoConceptoGlosa { get; set; }
        public long? MontoHist { get; set; }
        public long? MontoAct { get; set; }
        public bool ImputarIsfut { get; set; }
        /// <summary>
        /// Total is stored, not summed from the categories below. Every amount here is nullable, so
        /// null means unset rather than zero.
        /// </summary>
        public long? Total { get; set; }
        public long? ConCredito01 { get; set; }
        public long? ConCredito31 { get; set; }
        public long? ConCreditoIDPC { get; set; }
        public long? SinCredito { get; set; }
        public long? RentasExentas { get; set; }
        public long? INR { get; set; }
        public long? Otras_Rentas { get; set; }
        public long? RentasRAP { get; set; }
        public long? RentasIsFut { get; set; }
        public long? Acum01SinDev { get; set; }
        public long? Acum01ConDev { get; set; }
        public long? Acum01CreditoIPE { get; set; }
        public long? Acum31ConDev { get; set; }
        public long? Acum31SinDeb { get; set; }
        public long? Acum31CreditoIPE { get; set; }
        public long? CreditoImpTasaEx21Lir { get; set; }
        public long? DevolucionCapitalArt17 { get; set; }
    }
}
