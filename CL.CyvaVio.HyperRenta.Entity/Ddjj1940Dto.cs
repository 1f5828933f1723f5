/*
 * Holds one row with a withdrawal date, ids, a person's Rut and name, a total Monto, a set of
 * nullable breakdown amounts and a second Rut pair. Nothing here adds the breakdown columns into
 * Monto, so the two agree only as far as the code that fills them makes them.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;

    public class Ddjj1940Dto
    {
        public DateTime? FechaRetiro { get; set; }
        public int SacId { get; set; }
        public int IdPersona { get; set; }
        public int Rut { get; set; }
        public string Dv { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// Each amount is a nullable long, so a column with no value is null, which is distinct
        /// from an explicit 0.
        /// </summary>
        public long? Monto { get; set; }
        public long? ConCredito01 { get; set; }
        public long? ConCredito31 { get; set; }
        public long? ConCreditoIdpcVoluntario { get; set; }
        public long? SinCredito { get; set; }
        public long? RentasExentasIgc { get; set; }
        public long? Inr { get; set; }
        public long? RentasRAP { get; set; }
        public long? RentasIsfut { get; set; }
        public long? Acum01SinDev { get; set; }
        public long? Acum01ConDev { get; set; }
        public long? Acum31ConDev { get; set; }
        public long? Acum31SinDev { get; set; }
        public long? Acum31CreditoIpe { get; set; }
        public long? CredImpTasaEx21Lir { get; set; }
        public long? DevCapitalArt17 { get; set; }
        /// <summary>
        /// RutTC and DvTC form a second identifier pair beside Rut and Dv, and they read 0 and null
        /// when unset.
        /// </summary>
        public int RutTC { get; set; }
        public string DvTC { get; set; }
    }
}
