/*
 * Holds one grid row for a person, mixing stored amounts with read-only properties derived from
 * them. The Civ inputs pass through three getters in a chain. SaldoAnioAnterior adds the prior
 * balance to its yearly adjustment, CivMontoDeduRli caps that sum at CivTopeDeduRliPositiva, and
 * SaldoAcumuladoAnioSig subtracts the deduction and adds the current base. The getters recompute
 * on every read and count null inputs as 0, so they always return a value.
 */
namespace CL.CyvaVio.HyperRenta.Entity {
    using System;

    /// <summary>
    /// Entidad de grilla IDPC Voluntario
    /// </summary>
    [Serializable]
    public class DetIdpcVolDto {
        public int Id               { get; set; }
        public string NombrePersona { get; set; }
        public int Rut              { get; set; }
        public string RutDv         { get; set; }
        public string RutFormat 
        {
            // The "N0" format uses the current culture: Rut 12345678 with RutDv "K" gives
            // "12,345,678-K" under en-US and "12.345.678-K" under es-CL, and a null RutDv leaves a
            // trailing dash.
            get { return this.Rut.ToString("N0") + "-" + this.RutDv; }
        }
       
        public int TipoPersona      { get; set; }
        public string TipoPersonaGlosa { get; set; }
        public long? MontoCredAfectosSin        { get; set; }
        public long MontoPagoDistribuido        { get; set; }
        public long BaseImponibleAfectaIDPC     { get; set; }
        public decimal MontoCredIdpcSinResConDev{ get; set; }
        public long TotalMontoCredAfectosSin    { get; set; }
        public long TotalMontoCredIdpcSinResConDev { get; set; }
        public long    MontoPago                { get; set; }
        public long    MontoBaseImponible       { get; set; }
        public long    MontoIdpcPagar           { get; set; }
        /// <summary>
        /// Decimal "sin redondear" es usado temporalmente en par metro
        /// </summary>
        public decimal MontoIdpcPagarDec        { get; set; } 

        public Int32 CivId { get;set; }

        public long ? CivSaldoAcumAnioAnt { get; set; }
        public long? CivReajusteAnual { get; set; }
        public long? SaldoAnioAnterior {
            get
            {
                return this.CivSaldoAcumAnioAnt.GetValueOrDefault() + this.CivReajusteAnual.GetValueOrDefault();
            }
        }

        public long ? CivTopeDeduRliPositiva { get; set; }
        public long? CivMontoDeduRli
        {
            get {
                // Example: a balance of 1000 plus a reajuste of 50 gives 1050, and a cap of 800
                // gives 800. An unset cap counts as 0, so the deduction is 0 for any balance that
                // is not negative.
                return Math.Min(this.SaldoAnioAnterior.GetValueOrDefault(), this.CivTopeDeduRliPositiva.GetValueOrDefault());
            }
        }

        public long? CivBaseIdpcAnioActual { get; set; }
        public long? SaldoAcumuladoAnioSig
        {
            // Continuing the example, 1050 - 800 + a current base of 300 gives 550.
            get { return this.SaldoAnioAnterior.GetValueOrDefault() - this.CivMontoDeduRli.GetValueOrDefault() + this.CivBaseIdpcAnioActual.GetValueOrDefault(); }
        }
        /// <summary>
        /// These getter-only members have no backing fields, so serializers that copy fields leave
        /// them out, and they are rebuilt from the inputs on read.
        /// </summary>
        public decimal PorcentajeRetNoImp { get; set; }

        public int PerId { get; set; }
        public decimal TasaAux { get; set; }

    }
}
