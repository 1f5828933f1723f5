/*
 * Holds one row keyed by SecOrden with many nullable long amounts, a subtotal flag and a date;
 * missing values stay null rather than becoming zero.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class LibroSACDto
    {
        /// <summary>
        /// SecOrden is a string, so sorting by it compares text, e.g. "10" sorts before "9".
        /// </summary>
        public string SecOrden { get; set; }

        public Nullable<long> SacAcum01SinDerechoDev { get; set; }

        public Nullable<long> SacAcum01ConDerechoDev { get; set; }

        public Nullable<long> SacAcum31ConDerechoDev { get; set; }

        public Nullable<long> SacAcum31SinDerechoDev { get; set; }

        public Nullable<long> SacCredTotDisponible { get; set; }

        /// <summary>
        /// Three-state flag: true, false, or null when no value was given.
        /// </summary>
        public Nullable<bool> SacSubTotal { get; set; }

        public Nullable<DateTime> SacFecha { get; set; }

        public Nullable<long> SacAcum01NoRestSinDev { get; set; }

        public Nullable<long> SacAcum01NoRestConDev { get; set; }

        public Nullable<long> SacAcum01RestSinDev { get; set; }

        public Nullable<long> SacAcum01RestConDev { get; set; }

        public Nullable<long> SacCredito01Ipe { get; set; }

        public Nullable<long> SacCreditoArt21 { get; set; }

        public Nullable<long> SacMontoTasa1 { get; set; }

        public Nullable<long> SacMontoTasa2 { get; set; }

        public Nullable<long> SacMontoTasa3 { get; set; }

        public Nullable<long> SacRegBNoRes2020SinDev { get; set; }

        public Nullable<long> SacRegBNoRes2020ConDev { get; set; }
    }
}
