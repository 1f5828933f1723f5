/*
 * Holds one entry for a person: who it belongs to, which row and column it sits in, an int Valor
 * and many nullable long columns. RutFormat is its only derived member.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class SituacionTributaria
    {
        public int Id { get; set; }
        public DateTime? Fecha { get; set; }
        public int Orden { get; set; }
        public int IdPersona { get; set; }
        public int Rut { get; set; }
        public string DvRut { get; set; }
        /// <summary>
        /// "N0" inserts the current culture's group separator with no decimals, then DvRut is
        /// appended. 1234567 and "K" give 1,234,567-K under en-US, and a null DvRut leaves a
        /// trailing hyphen.
        /// </summary>
        public string RutFormat { get { return Rut.ToString("N0") + "-" + DvRut; } }
        public string Nombre { get; set; }
        public string GlsTipoTabla { get; set; }
        public int DtrConcepto { get; set; }
        public int Apertura { get; set; }
        public int IdFila { get; set; }
        public string GlosaFila { get; set; }
        public int IdColumna { get; set; }
        public string GlosaColumna { get; set; }
        /// <summary>
        /// Valor is a non-nullable int, so unlike the long? columns below it reads 0 when unset.
        /// </summary>
        public int Valor { get; set; }
        /// <summary>
        /// Each column is nullable, so an unset column is null, not 0, and callers that sum them
        /// must decide how null counts.
        /// </summary>
        public long? ColConCredito01 { get; set; }
        public long? ColConCredito31 { get; set; }
        public long? ColCreditoIDPC { get; set; }
        public long? ColSinDerechoCredito { get; set; }
        public long? ColRentaExente { get; set; }
        public long? ColINR { get; set; }
        public long? ColOtrasRentas { get; set; }
        public long? ColRentasRap { get; set; }
        public long? ColRentasIsFUt { get; set; }
        public long? ColCredito01NoRestSinDev { get; set; }
        public long? ColCredito01NoRestConDev { get; set; }
        public long? ColCredito01NoRestSinDev2020 { get; set; }
        public long? ColCredito01NoRestConDev2020 { get; set; }
        public long? ColCredito01RestSinDev { get; set; }
        public long? ColCredito01ResrConDev { get; set; }
        public long? ColCreditoTotalDisp01 { get; set; }
        public long? ColCredito01SinDev { get; set; }
        public long? ColCredito01ConDev { get; set; }
        public long? ColCredito31ConDev { get; set; }
        public long? ColCredito31SinDev { get; set; }
        public long? ColCreditoTotalDisp31 { get; set; }
        public long? ColCreditoArt21 { get; set; }
        public long? ColExeDisDespro { get; set; }
        public long? ColRen1983AfecISFUT { get; set; }
        public long? ColRenExeIGC { get; set; }
        public long? ColNoSujetoSDDev { get; set; }
        public long? ColNoSujetoCDDev { get; set; }
        public long? ColCredRX2017SujetoSDDev { get; set; }
        public long? ColCredRX2017SujetoCDDev { get; set; }
        public long? ColCredRX2016SDDev { get; set; }
        public long? ColCredRX2016CDDev { get; set; }

        public long? ColDevCapital { get; set; }

        public SituacionTributaria() { }
    }
}
