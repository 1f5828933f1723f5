/*
 * Holds one withdrawal row with its person, concept and amount columns as plain settable
 * properties, and the only computed member is the formatted tax id. Unlike the annex version it
 * has no suffix families and is not marked [Serializable].
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Clase DTO de Detalle distribucion de Retiros de Agregados y deducciones del Rli (Folio 1279) - Anexo completo
    /// </summary>
    public class DistribucionRetiroDto
    {
        public int Id { get; set; }
        public DateTime? Fecha { get; set; }
        public int IdPersona { get; set; }
        public int IdSocAcc { get; set; }
        public int Rut { get; set; }
        public string DvRut { get; set; }
        /// <summary>
        /// A string kept beside the numeric Rut; nothing here parses one into the other, so the two
        /// can disagree.
        /// </summary>
        public string RutStrIngreso { get; set; }
        public string RutFormat
        {
            // Formats the number with N0 in the current culture, then adds a hyphen and DvRut. A
            // Rut of 0 therefore yields 0- followed by the check digit.
            get { return Rut.ToString("N0") + "-" + DvRut; }
        }
        public string Nombre { get; set; }
        public string N_Apellido { get; set; }
        public int TipoConcepto { get; set; }
        public string TipoConceptoGlosa { get; set; }
        public long? MontoHist { get; set; }
        public long? MontoAct { get; set; }
        public bool ImputarIsfut { get; set; }

        public long? Total { get; set; }
        public long? MonAfectoConCredito01 { get; set; }
        public long? MonAfectoConCredito31 { get; set; }
        public long? MonAfectoIDPC { get; set; }
        public long? MonAfectoSinCredito { get; set; }
        public long? Renta_Exenta { get; set; }

        public long? INR { get; set; }
        public long? Otras_Rentas { get; set; }
        public long? RAP { get; set; }
        public long? RentasIsFut { get; set; }

        public long? CIGC01NoRestSinDev { get; set; }
        public long? CIGC01NoRestConDev { get; set; }
        public long? CIGC01RestSinDev { get; set; }
        public long? CIGC01RestConDev { get; set; }
        public long? CIGC01IPE { get; set; }
        public long? CIGC31ConDev { get; set; }
        public long? CIGC31SinDev { get; set; }
        public long? CIGC31IPE { get; set; }
        public long? CIGC31CreditoImpExtArt21 { get; set; }
        public long? DevolucionCapitalArt17 { get; set; }
    }
}
