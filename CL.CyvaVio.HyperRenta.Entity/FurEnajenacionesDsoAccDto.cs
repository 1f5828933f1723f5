/*
 * Holds one sale row with the same keys as the reinvestment totals row. Several amounts are split
 * into AF, EX and ToT variants, and percentages, dates, capital-return figures and labels come
 * after them. It is not marked serializable. Every property is plain storage, and none is derived
 * from another.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurEnajenacionesDsoAccDto
    {
        /// <summary>
        /// The AF, EX and ToT variants each have their own setter. Nothing here makes ToT equal AF
        /// plus EX, so callers must keep the three consistent.
        /// </summary>
        public Int64? Rdt_DblUtilNetaCCreditoAF { get; set; }

        public Int64? Rdt_DblUtilNetaSCreditoAF { get; set; }

        public Int64? Rdt_DblImptoArt21AF { get; set; }

        public Int64? Rdt_DblImptoArt21EX { get; set; }

        public Int64? Rdt_DblImptoArt21ToT { get; set; }

        public int Rdt_IdDetalleTotales { get; set; }

        public string Emf_SRutEmpresaFuente { get; set; }

        public Int32? Mdi_Id { get; set; }

        public Int32? Cnr_Id { get; set; }

        public int? Com_IAnnioEjercicio { get; set; }

        public string Cnt_SRutContribuyente { get; set; }

        public string Sac_SRutAccionista { get; set; }

        public Int32? Rdt_IdCertificado { get; set; }

        public DateTime? Rdt_DFechaRecepcionFondos { get; set; }

        /// <summary>
        /// This amount and some below are non-nullable long, so an unset value reads as 0 and
        /// cannot be told apart from a real zero.
        /// </summary>
        public long Rdt_DblMontoRetiroIngNoRtaAis { get; set; }

        public long Rdt_DblAccionesCompradas { get; set; }

        public long? Rdt_DblMontoRtaAfectaIgc { get; set; }

        public long? Rdt_DblMontoRtaExentaIgc { get; set; }

        public long Rdt_DblMontoRetiroIngNoRta { get; set; }

        public long? Rdt_DblExcesoDeRetiros { get; set; }

        public Int64? Rdt_DblIncrementoIdpcToT { get; set; }

        public Int64? Rdt_DblCreditoImptoExternoAF { get; set; }

        public Int64? Rdt_DblCreditoImptoExternoEX { get; set; }

        public Int64? Rdt_DblCreditoImptoExternoToT { get; set; }

        public long Rdt_DblUtilNetaCCredito { get; set; }

        public long Rdt_DblUtilNetaSCredito { get; set; }

        public Int64? Saldo { get; set; }

        public Int64? VentaAcciones { get; set; }

        public DateTime? FechaVenta { get; set; }

        /// <summary>
        /// Num is a plain int here, so an unset row reads as 0 rather than null.
        /// </summary>
        public int Num { get; set; }

        public decimal IPorcentaje { get; set; }

        public int Ejc_IdEnajenacionCalculada { get; set; }

        public Int64? DblImpto1raCcDerechoToT { get; set; }

        public Int64? DblImpto1raCcDerechoAF { get; set; }

        public Int64? DblImpto1raCsDerechoAF { get; set; }

        public Int64? DblImpto1raCsDerechoToT { get; set; }

        public Int64? DblImpto1raCcDerechoEX { get; set; }

        public Int64? DblImpto1raCsDerechoEX { get; set; }

        public Int64? Rdt_DblIncrementoIdpcAF { get; set; }

        public Int64? Rdt_DblIncrementoIdpcEX { get; set; }

        /// <summary>
        /// ID_AF, ID_EX and ID_NoRe are plain ints that read as 0 when unset.
        /// </summary>
        public int ID_AF { get; set; }

        public int ID_EX { get; set; }

        public int ID_NoRe { get; set; }

        /// <summary>
        /// UtimaFecha and FechaDevCap are non-nullable DateTime, so an unset value is
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime UtimaFecha { get; set; }

        public string Tipo { get; set; }

        public string TipoRegimen { get; set; }

        public decimal UltimoPorcentaje { get; set; }

        public DateTime FechaDevCap { get; set; }

        public decimal PorcentajeIPC { get; set; }

        public long MntoDevCap { get; set; }

        public decimal PorcentajeDevCap { get; set; }

        public long MntoImputado { get; set; }

        public string Modalidad { get; set; }

        public string Concepto { get; set; }
    }
}
