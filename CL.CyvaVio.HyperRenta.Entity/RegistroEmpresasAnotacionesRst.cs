/*
 * Result row for company register annotations: a date, description and control number, followed by
 * amount columns held as nullable decimals. The full constructor takes those amounts as nullable
 * longs and widens each into the matching property, keeping null as null. The empty constructor
 * leaves everything at defaults so values can be set one property at a time.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;

    public class RegistroEmpresasAnotacionesRst
    {
        /// <summary>
        /// Leaves every property at its default, null for the nullable ones and 0 for descSiiId,
        /// for an object initializer or mapper to fill.
        /// </summary>
        public RegistroEmpresasAnotacionesRst()
        {
        }

        /// <summary>
        /// Parameters map in order onto the properties of the same names; seventeen of them are
        /// nullable longs, so swapping two amounts still compiles and silently puts a value in the
        /// wrong column.
        /// </summary>
        public RegistroEmpresasAnotacionesRst(Nullable<DateTime> fecha, string descripion, Nullable<int> control, Nullable<Int64> rai, Nullable<long> ddan,
            Nullable<long> rexRtaExcIcgRia, Nullable<long> rexIngNoRta, Nullable<long> rexOtraRtaPer, Nullable<long> rexRtaProvRap, Nullable<long> rexRtaGenISFUT,
            Nullable<long> sacTasaVgt, Nullable<long> sacNsrSinDrDev, Nullable<long> sacNsrConDrDev, Nullable<long> sacSrSinDrDev, Nullable<long> sacSrConDrDev, Nullable<long> sacCreditoTotal,
            Nullable<long> sacTasaEfc, Nullable<long> sacConDrDev, Nullable<long> sacSinDrDev, Nullable<long> sacCreditoTotal2)
        {
            this.fecha = fecha;
            this.descripion = descripion;
            this.control = control;
            // Every amount uses the same conditional: null stays null, and a value converts
            // exactly from long to decimal, for example 1500 becomes 1500m; decimal covers the
            // whole long range, so no value can overflow here.
            this.rai = (rai == null ? (decimal?)null : (decimal?)rai);
            this.ddan = (ddan == null ? (decimal?)null : (decimal?)ddan);
            this.rexRtaExcIcgRia = (rexRtaExcIcgRia == null ? (decimal?)null : (decimal?)rexRtaExcIcgRia);
            this.rexIngNoRta = (rexIngNoRta == null ? (decimal?)null : (decimal?)rexIngNoRta);
            this.rexOtraRtaPer = (rexOtraRtaPer == null ? (decimal?)null : (decimal?)rexOtraRtaPer);
            this.rexRtaProvRap = (rexRtaProvRap == null ? (decimal?)null : (decimal?)rexRtaProvRap);
            this.rexRtaGenISFUT = (rexRtaGenISFUT == null ? (decimal?)null : (decimal?)rexRtaGenISFUT);
            this.sacTasaVgt = (sacTasaVgt == null ? (decimal?)null : (decimal?)sacTasaVgt);
            this.sacNsrSinDrDev = (sacNsrSinDrDev == null ? (decimal?)null : (decimal?)sacNsrSinDrDev);
            this.sacNsrConDrDev = (sacNsrConDrDev == null ? (decimal?)null : (decimal?)sacNsrConDrDev);
            this.sacSrSinDrDev = (sacSrSinDrDev == null ? (decimal?)null : (decimal?)sacSrSinDrDev);
            this.sacSrConDrDev = (sacSrConDrDev == null ? (decimal?)null : (decimal?)sacSrConDrDev);
            this.sacCreditoTotal = (sacCreditoTotal == null ? (decimal?)null : (decimal?)sacCreditoTotal);
            this.sacTasaEfc = (sacTasaEfc == null ? (decimal?)null : (decimal?)sacTasaEfc);
            this.sacConDrDev = (sacConDrDev == null ? (decimal?)null : (decimal?)sacConDrDev);
            this.sacSinDrDev = (sacSinDrDev == null ? (decimal?)null : (decimal?)sacSinDrDev);
            this.sacCreditoTotal2 = (sacCreditoTotal2 == null ? (decimal?)null : (decimal?)sacCreditoTotal2);
        }

        /// <summary>
        /// Not a constructor parameter, so it stays 0 unless assigned afterward.
        /// </summary>
        public int descSiiId { get; set; }

        public Nullable<DateTime> fecha { get; set; }

        public string descripion { get; set; }

        public Nullable<int> control { get; set; }

        public Nullable<decimal> rai { get; set; }

        public Nullable<decimal> ddan { get; set; }

        public Nullable<decimal> rexRtaExcIcgRia { get; set; }

        public Nullable<decimal> rexIngNoRta { get; set; }

        public Nullable<decimal> rexOtraRtaPer { get; set; }

        public Nullable<decimal> rexRtaProvRap { get; set; }

        public Nullable<decimal> rexRtaGenISFUT { get; set; }

        public Nullable<decimal> sacTasaVgt { get; set; }

        public Nullable<decimal> sacNsrSinDrDev { get; set; }

        public Nullable<decimal> sacNsrConDrDev { get; set; }

        public Nullable<decimal> sacSrSinDrDev { get; set; }

        public Nullable<decimal> sacSrConDrDev { get; set; }

        public Nullable<decimal> sacCreditoTotal { get; set; }

        public Nullable<decimal> sacTasaEfc { get; set; }

        public Nullable<decimal> sacConDrDev { get; set; }

        public Nullable<decimal> sacSinDrDev { get; set; }

        public Nullable<decimal> sacCreditoTotal2 { get; set; }
    }
}
