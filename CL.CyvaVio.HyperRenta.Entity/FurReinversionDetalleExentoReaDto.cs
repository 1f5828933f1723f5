/*
 * Holds one reinvestment detail row linked through three Int32 keys, with nullable Int64 amounts
 * and no logic of its own.
 */
using System;
using System.Data.SqlTypes;


namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReinversionDetalleExentoReaDto
    {
        public Int32 RdaIdDetalleExentoRea { get; set; }
        public Int32 RdtIdDetalleTotalesRea { get; set; }
        public Int32 RdaIdDetalleExento { get; set; }
        /// <summary>
        /// Every amount defaults to 0, not null, so adding up a freshly created row gives 0 rather
        /// than null.
        /// </summary>
        public Int64? RdeDblUtilidadBrutaRea { get; set; } = 0;
        public Int64? RdeDblIncrementoRea { get; set; } = 0;
        public Int64? RdeDblCreditoConDerechoRea { get; set; } = 0;
        public Int64? RdeDblCreditoSinDerechoRea { get; set; } = 0;
        public Int64? RdeDblCreditoImpuestoExteriorRea { get; set; } = 0;
        public Int64? RdeDblCreditoExteriorArt21Rea { get; set; } = 0;
        public Int64? RdeDblIngresoNoRentaRea { get; set; } = 0;
        public Int64? RdeDblExcesoRetirosRea { get; set; } = 0;

    }
}
