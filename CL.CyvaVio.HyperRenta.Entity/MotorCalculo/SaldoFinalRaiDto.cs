namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    /// <summary>
    /// Closing RAI balances; every field is nullable so a missing figure differs from zero.
    /// </summary>
    public class SaldoFinalRaiDto
    {
        /// <summary>
        ///     ID DEL RAI
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///     CAPITAL PROPIO
        /// </summary>
        public long? CapitalPropio { get; set; }

        /// <summary>
        ///     CAPITAL APORTADO
        /// </summary>
        public long? CapitalAportado { get; set; }

        /// <summary>
        ///     RETIRO REMANENTE REA
        /// </summary>
        public long? RetRemRea { get; set; }

        /// <summary>
        ///     CPT NEGATIVO
        /// </summary>
        public long? CapPropioTribNegativo { get; set; }

        /// <summary>
        ///     SALDO FINAL FUR RAI
        /// </summary>
        public long? SaldoFUR { get; set; }

        /// <summary>
        ///     SOBRE PRECIO RAI
        /// </summary>
        public long? SobrePrecio { get; set; }
    }
}
