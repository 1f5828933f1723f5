/*
 * Holds one reinvestment detail row linked through Int32 keys, with a year, a nullable rate and
 * nullable Int64 amounts, and no logic.
 */
using System;
using System.Data.SqlTypes;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReinversionDetalleAfectoReaDto
    {
        public Int32 RdaIdDetalleAfectoRea { get; set; }
        public Int32 RdtIdDetalleTotalesRea { get; set; }
        public Int32 RdaIdDetalleAfecto { get; set; }       
        public Int32 EjcIAnnioOrigenRea { get; set; }
        /// <summary>
        /// The rate has no initializer, so it stays null until assigned, unlike the amounts below.
        /// </summary>
        public decimal? RdaDblTasaRea { get; set; }
        /// <summary>
        /// Each amount starts at 0 rather than null, so an unset amount reads as zero, though it
        /// can still be set to null explicitly.
        /// </summary>
        public Int64? RdaDblUtilidadBrutaRea { get; set; } = 0;
        public Int64? RdaDblUtilidadNetaConCreditoRea { get; set; } = 0;
        public Int64? RdaDblUtilidadNetaSinCreditoRea { get; set; } = 0;
        public Int64? RdaDblIncrementoRea { get; set; } = 0;
        public Int64? RdaDblCreditoConDerechoRea { get; set; } = 0;
        public Int64? RdaDblCreditoSinDerechoRea { get; set; } = 0;
        public Int64? RdaDblCreditoImpuestoExteriorRea { get; set; } = 0;
        public Int64? RdaDblCreditoExteriorArt21Rea { get; set; } = 0;


    }
}
