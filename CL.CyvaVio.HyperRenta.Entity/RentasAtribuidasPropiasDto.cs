/*
 * Holds an Id with four nullable amounts and a parallel set of four TermGiro amounts; neither set
 * is derived from the other.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity {
	public class RentasAtribuidasPropiasDto {
		public int Id { get; set; }
		/// <summary>
		/// All eight amounts are nullable, so a row can carry the base set while the TermGiro set
		/// stays null.
		/// </summary>
		public Int64? MontoRentaAtribuida { get; set; }
		public Int64? ConDerechoDevolucion { get; set; }
		public Int64? SinDerechoDevolucion { get; set; }
		public Int64? CreditoIPE { get; set; }

        #region I.D 4814
        public Int64? TermGiroConDerDev { get; set; }
        public Int64? TermGiroSinDerDev { get; set; }
        public Int64? TermGiroCredIpe { get; set; }
        public Int64? TermGiroRtaAtrib { get; set; }
        #endregion
    }
}
