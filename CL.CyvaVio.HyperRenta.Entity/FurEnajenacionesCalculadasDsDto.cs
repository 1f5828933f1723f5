/*
 * Computed sale result for one contributor and partner in a year. It holds the sale date and two
 * nullable percentages, then nullable amounts for affected and exempt income, withdrawals, excess
 * withdrawals, increment, taxes, external credit and Art21.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurEnajenacionesCalculadasDsDto
    {
        public int EcdIdEnajenacionCalculadaDs { get; set; }
        public string CntSRutContribuyente { get; set; }
        public string SacSRutSocioAccionista { get; set; }
        public int ComIAnnioEjercicio { get; set; }
        public DateTime EcdDFechaVenta { get; set; }
        public decimal? EcdIPorcentajeEnaj { get; set; }
        public decimal? EcdIPorcentajeDsSocio { get; set; }
        public long? EcdDblMontoRtaAfectaIgc { get; set; }
        public long? EcdDblMontoRtaExentaIgc { get; set; }
        public long? EcdDblMontoRetiroIngNoRta { get; set; }
        public long? EcdDblExcesoDeRetiros { get; set; }
        public long? EcdDblIncrementoIdpc { get; set; }
        public long? EcdDblImpto1raCcDerecho { get; set; }
        public long? EcdDblImpto1raCsDerecho { get; set; }
        public long? EcdDblCreditoImptoExterno { get; set; }
        public long? EcdDblImptoArt21 { get; set; }
        /// <summary>
        /// Nullable, so a row can exist without a control id.
        /// </summary>
        public int? EcdIdCtrlEnajenacion { get; set; }
        public long? EcdDblMontoRetiroIngNoRtaAis { get; set; }
    }
}
