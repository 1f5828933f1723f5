/*
 * Holds one person's row with a date, ids, a Rut with its separate Dv, a name, type text, six
 * nullable amounts and a certificate number, and computes nothing.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;

    public class Ddjj1909Dto
    {
        public DateTime? Fecha { get; set; }
        public int IdPersona { get; set; }
        public int EcoId { get; set; }
        /// <summary>
        /// Rut is an int, and its check character is kept apart in Dv; nothing in this class joins
        /// the two.
        /// </summary>
        public int Rut { get; set; }
        public string Dv { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string TipoContribuyente { get; set; }
        public long? PartidasN1Art22Lir { get; set; }
        public long? AutomovSimilares { get; set; }
        public long? BienesRaices { get; set; }
        public long? OtrosBienes { get; set; }
        public long? GarantEjecutadas { get; set; }
        public long? PresFondInvEfecAportan { get; set; }
        /// <summary>
        /// NumCertificado is a plain int, so an unset certificate reads 0, while the amounts above
        /// read null.
        /// </summary>
        public int NumCertificado { get; set; }
    }
}
