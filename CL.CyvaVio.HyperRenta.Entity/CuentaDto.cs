namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Capital Propio Tributario,Esfuerzo mínimo Tributario,Esfuerzo Extraordinario Tributario,Remesas Tributarias.
    /// </summary>
    public class CuentaDto 
    {
        /// <summary>
        /// decimal, not int, so the id type matches a numeric column with decimal precision.
        /// </summary>
        public decimal CueId { get; set; }
        public decimal? CueNumero { get; set; }
        public string CueNombre { get; set; }
    }
}
