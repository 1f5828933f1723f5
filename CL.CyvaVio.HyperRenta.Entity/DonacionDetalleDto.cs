/*
 * Holds one dated donation detail with its amount split into four expense categories, kept in a
 * historic set and an updated (Act) set. Two read-only totals add up each set of four on every
 * read and count null parts as 0. The flag, the partner imputation list and the Ps amounts take no
 * part in either total.
 */
using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Entity {
	public class DonacionDetalleDto {

        /// <summary>
        /// The constructor does nothing, so ListaImputacionSocios stays null until a caller assigns
        /// a list.
        /// </summary>
        public DonacionDetalleDto()
		{
		}
        public int Id { get; set; }
        public int IdDonacion { get; set; }
        public DateTime?  Fecha { get; set; }
        public long MontoTotalDonacion { get { 
                // Example: aceptado 500, afecto null, no afecto 200 and rechazado 100 give a total
                // of 800; with all four parts null the total is 0.
                return MontoGastoAceptado.GetValueOrDefault(0) 
                    + MontoGastoAfecto.GetValueOrDefault(0)
                        + MontoGastoNoAfecto.GetValueOrDefault(0)
                        + MontoGastoRechazado.GetValueOrDefault(0);
            } }
        public Int64? MontoGastoAceptado { get; set; }
        public Int64? MontoGastoNoAfecto { get; set; }
        public Int64? MontoGastoRechazado { get; set; }
        public Int64? MontoGastoAfecto { get; set; }

        /* Actualizados */
        public Int64 MontoTotalDonacionAct { get { 
                // Reads only the Act fields and never falls back to the historic amounts when they
                // are null.
                return MontoGastoAceptadoAct.GetValueOrDefault(0) 
                    + MontoGastoAfectoAct.GetValueOrDefault(0)
                        + MontoGastoNoAfectoAct.GetValueOrDefault(0)
                        + MontoGastoRechazadoAct.GetValueOrDefault(0);
            } }
        public Int64? MontoGastoAceptadoAct { get; set; }
        public Int64? MontoGastoAfectoAct { get; set; }
        public Int64? MontoGastoNoAfectoAct { get; set; }
        public Int64? MontoGastoRechazadoAct { get; set; }
        public bool Asignable { get; set; }
        public List<CompSocietDto> ListaImputacionSocios { get; set; }
        public int TipoGrupoDonacion { get; set; }

        /// <summary>
        /// PsMontoHistorico and PsMontoActualizado are counted in neither total.
        /// </summary>
        public Int64? PsMontoHistorico { get; set; }
        public Int64? PsMontoActualizado { get; set; }
        public string PsDescripcion { get; set; }
    }
}
