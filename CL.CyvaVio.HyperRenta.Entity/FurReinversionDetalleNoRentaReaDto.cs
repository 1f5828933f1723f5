/*
 * Holds a reinvestment detail row of three amounts linked by Int32 keys, with no behaviour.
 */
using System;
using System.Data.SqlTypes;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReinversionDetalleNoRentaReaDto
    {
        public Int32 RdaIdDetalleNoRentaRea { get; set; }
        public Int32 RdtIdDetalleTotalesRea { get; set; }
        public Int32 RdaIdDetalleNoRenta { get; set; }
        /// <summary>
        /// The amounts start at 0, so unset values read as zero rather than null.
        /// </summary>
        public Int64? RddDbIngresoNoRentaRea { get; set; } = 0;
        public Int64? RddDbMontoRetiroIngNoRtaAisRea { get; set; } = 0;
        public Int64? RddDbIngresoExcesoRetirosRea { get; set; } = 0;
       
    }
}
