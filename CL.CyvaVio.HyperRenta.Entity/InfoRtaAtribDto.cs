/*
 * Holds amounts in three prefixed groups, Rli_, RtaPerDev_ and RtaOtrCa_, and has no computed
 * members.
 */
using System;
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class InfoRtaAtribDto
    {
        /// <summary>
        /// The six Rli_ and RtaPerDev_ members are not nullable and read 0 when unset, while the
        /// four RtaOtrCa_ members read null.
        /// </summary>
        public Int64 Rli_MtoAtrib { get; set; }
        public Int64 Rli_MtoConDerDev { get; set; }
        public Int64 Rli_MtoSinDerDev { get; set; }
        public Int64 Rli_MtoCredIpe { get; set; }
        public Int64 RtaPerDev_MtoAtrib { get; set; }
        public Int64 RtaPerDev_MtoSinDerDev { get; set; }
        public Int64? RtaOtrCa_MtoAtrib { get; set; }
        public Int64? RtaOtrCa_MtoConDerDev { get; set; }
        public Int64? RtaOtrCa_MtoSinDerDev { get; set; }
        public Int64? RtaOtrCa_MtoCredIpe { get; set; }
    }
}
