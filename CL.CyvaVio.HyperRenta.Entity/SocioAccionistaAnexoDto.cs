/*
 * Holds one partner or shareholder row for a summary table, with nullable amounts and a nullable
 * percentage; only RutFormat is computed.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Clase DTO de Socio o accionista presentado en Cuadro 1439
    /// </summary>
    public class SocioAccionistaAnexoDto
    {
        public int IdPersona { get; set; }
        public int TipoPersona { get; set; }
        public int Rut { get; set; }
        public string DvRut { get; set; }
        public string RutFormat
        {
            get { return Rut.ToString("N0") + "-" + DvRut; }
        }
        public string Nombre { get; set; }
        public string Tipo { get; set; }
        public decimal? PorcentajeAtribucion { get; set; }
        public long? MontoRenta { get; set; }
        public long? CreditoIDPCConDerecho { get; set; }
        public long? CreditoIDPCSinDerecho { get; set; }
        public long? CreditoIP { get; set; }
        public string GlsRegla { get; set; }
        /// <summary>
        /// Typed long? while the percentage above is decimal?, so a rate stored here can hold no
        /// fractional part.
        /// </summary>
        public long? TasaRetencion { get; set; }
        public long? RetencionIA { get; set; }
    }
}
