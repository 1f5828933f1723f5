/*
 * Holds one dividend row for a shareholder in the annex: ids, date, tax id, concept, historic and
 * updated amounts, and nullable long columns that break the total down. No member computes or
 * validates anything except RutFormat. The total and its breakdown agree only if the code that
 * fills them keeps them so.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Clase DTO de dividendos a accionistas en Anexo LT
    /// </summary>
    public class DividendoAccionistaAnexoDto
    {
        public int DvaId { get; set; }
        public int DvgId { get; set; }
        public int SacId { get; set; }
        public int IdPersona { get; set; }
        public DateTime? DvaFecha { get; set; }
        public string Secuencia { get; set; }
        public int AfectoExento { get; set; }
        public int Rut { get; set; }
        public string DvRut { get; set; }
        public string RutFormat
        {
            // Rebuilt on each read from Rut and DvRut; a null DvRut gives a trailing hyphen.
            get { return Rut.ToString("N0") + "-" + DvRut; }
        }
        public string Nombre { get; set; }
        public int DvaConcepto { get; set; }
        public long? DvaMontoHistorico { get; set; }
        public long? DvaMontoActualizado { get; set; }
        /// <summary>
        /// A stored value; the class never sums the columns below into it.
        /// </summary>
        public long? DvaTotal { get; set; }

        public long? DvaConCredito01 { get; set; }
        public long? DvaConCredito31 { get; set; }
        public long? DvaConCreditoIDPCVoluntario { get; set; }

        public long? DvaSinCredito { get; set; }
        public long? DvaRentasExentas { get; set; }

        public long? DvaINR { get; set; }
        public long? DvaOtrasRentas { get; set; }
        public long? DvaRentasRAP { get; set; }
        public long? DvaRentasIsFut { get; set; }

        public long? DvaAcumNoRestSinDev01 { get; set; }
        public long? DvaAcumNoRestConDev01 { get; set; }
        public long? DvaAcumRestSinDev01 { get; set; }
        public long? DvaAcumRestConDev01 { get; set; }
        public long? DvaAcum01SinDev { get; set; }
        public long? DvaAcum01ConDev { get; set; }
        public long? DvaAcum01CreditoIPE { get; set; }
        public long? DvaAcum31ConDev { get; set; }
        public long? DvaAcum31SinDev { get; set; }
        public long? DvaAcum31CreditoIPE { get; set; }
        public long? DvaCreditoImpTasaEx21Lir { get; set; }
        public long? DvaDevCapitalArt17 { get; set; }

        /// <summary>
        /// Stored text fields; nothing here derives them from Secuencia or AfectoExento, so the two
        /// sets can differ.
        /// </summary>
        public string GlsSecuencia { get; set; }
        public string GlsAfectoExento { get; set; }
    }
}
