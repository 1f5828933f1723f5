/*
 * Holds one partner row with nominal, reajuste, updated and excess amounts and a factor; RutFormat
 * is its only computed member.
 */
using System;
namespace CL.CyvaVio.HyperRenta.Entity {
    public class ExcesoRetiroAnexoDto {

        public Int32 CntId { get; set; }
        public String NombreSocio { get; set; }
        public Int32 RutSocio { get; set; }
        public String DvRut { get; set; }
        public String RutFormat
        {
			// With RutSocio 9876543 and DvRut "3" this gives "9,876,543-3" under en-US; the
			// separator follows the current culture.
			get { return this.RutSocio.ToString("N0") + "-" + this.DvRut; }
        }
        public Int64? MontoNominal { get; set; }
        public Int64? ReajusteAnual { get; set; }
        /// <summary>
        /// MontoActualizado is stored; it is not computed here from MontoNominal and ReajusteAnual.
        /// </summary>
        public Int64? MontoActualizado { get; set; }
        public Int64? ExcesoRetiro { get; set; }
        public decimal? Factor { get; set; }

	}
}
