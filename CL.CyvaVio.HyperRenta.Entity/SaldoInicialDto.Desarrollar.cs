/*
 * Holds one opening-balance row: concept and origin each as a number plus a code text, a rate,
 * nullable long amounts for profits, credits, tax and increment, and origin and receipt periods.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
	public class SaldoInicialDto
	{
		public int Id { get; set; }
		public int? CntId { get; set; }
		public short? Concepto { get; set; }
		public string ConceptoCodigo { get; set; }
		public int? Origen { get; set; }
		public string OrigenCodigo { get; set; }
		public decimal? Tasa { get; set; }
		public long? UtilidadCredito { get; set; }
		public long? UtilidadCredito14Quarter { get; set; }
		
        public long? UtilidadNetaConDerecho { get; set; }
		public long? UtilidadNetaSinDerecho { get; set; }
		
        public long? UtilidadSinCredito { get; set; }
		public long? ImpoRenta { get; set; }
		public long? Incremento { get; set; }
		
        public long? CreditoDevolucion { get; set; }
        public long? CreditoSinDevolucion { get; set; }
        
        public long? ImptoFinale { get; set; }
		public int? PeriodoOrigen { get; set; }
		public int? PeriodoPercepcion { get; set; }
		
        /// <summary>
        /// Both this month and FlagCredito are free text; no format is enforced here.
        /// </summary>
        public string MesPercepcion { get; set; }
        
        public string FlagCredito { get; set; }
	}
}
