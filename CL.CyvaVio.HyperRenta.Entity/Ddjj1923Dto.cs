/*
 * Holds a concept code and amount with a person's identity and four further amounts; the
 * Serializable attribute lets runtime serializers copy its auto-property backing fields.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;

    [Serializable]
    public class Ddjj1923Dto
    {
        /// <summary>
        /// Concepto and IdPersona read 0 when unset, while Monto and the later amounts are nullable
        /// and read null.
        /// </summary>
        public int Concepto { get; set; }
        public long? Monto { get; set; }
        public int IdPersona { get; set; }
        public int Rut { get; set; }
        public string Dv { get; set; }
        public string Nombre { get; set; }
        public long? MontoRentaAtrib { get; set; }
        public long? ConDerechoDevol { get; set; }
        public long? SinDerechoDevol { get; set; }
        public long? CredPagExterior { get; set; }
    }
}
