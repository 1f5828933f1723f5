/*
 * Holds one row shaped like the 1940 row, adding CsoId, a dividend number, a share count, an
 * excess amount and an owner type. The 01 accumulations are split four ways by NoRest/Rest and
 * SinDev/ConDev, plus an IPE column, where the 1940 row keeps only two. Monto is stored as given,
 * and no member derives it from the breakdown.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;

    public class Ddjj1941Dto
    {
        public DateTime? FechaRetiro { get; set; }
        public int SacId { get; set; }
        public int IdPersona { get; set; }
        public int CsoId { get; set; }
        public int Rut { get; set; }
        public string Dv { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// NumDividendo and CantAcciones are nullable longs rather than ints, so they accept null
        /// and values beyond the int range.
        /// </summary>
        public long? NumDividendo { get; set; }
        public long? CantAcciones { get; set; }
        public long? Monto { get; set; }
        public long? ConCredito01 { get; set; }
        public long? ConCredito31 { get; set; }
        public long? ConCreditoIdpcVoluntario { get; set; }
        public long? SinCredito { get; set; }
        public long? RentasExentas { get; set; }
        public long? Inr { get; set; }
        public long? RentasRAP { get; set; }
        public long? RentasIsfut { get; set; }
        public long? AcumNoRestSinDev01 { get; set; }
        public long? AcumNoRestConDev01 { get; set; }
        public long? AcumRestSinDev01 { get; set; }
        public long? AcumRestConDev01 { get; set; }
        public long? Acum01CreditoIpe { get; set; }
        public long? Acum31ConDev { get; set; }
        public long? Acum31SinDev { get; set; }
        public long? Acum31CreditoIpe { get; set; }
        public long? CredImpTasaEx21Lir { get; set; }
        public long? DevCapitalArt17 { get; set; }
        public int RutTC { get; set; }
        public string DvTC { get; set; }
        /// <summary>
        /// MontoExceso and TipoPropietario sit after the second Rut pair and are tied to no other
        /// member here.
        /// </summary>
        public long? MontoExceso { get; set; }
        public string TipoPropietario { get; set; }
    }
}
