/*
 * Holds one row per person with optional credit buckets and retention results, and is marked
 * serializable. The display identifier is computed, not stored.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class RetencionIARegARemesaDto
    {
        public string Nombre { get; set; }
        public int Rut { get; set; }
        public string DvRut { get; set; }
        /// <summary>
        /// RutFormat has no backing field, so serializing the object keeps only Rut and DvRut, and
        /// the text is rebuilt on read. It uses current-culture digit grouping, so its output can
        /// differ between machines.
        /// </summary>
        public string RutFormat
        {
            get
            {
                return this.Rut.ToString("N0") + "-" + this.DvRut;
            }
        }
        /// <summary>
        /// Every amount below is nullable, so null means the value was not set, which is different
        /// from zero.
        /// </summary>
        public long? ConCredito01 { get; set; }
        public long? ConCredito31 { get; set; }
        public long? ConCreditoIDPCVoluntario { get; set; }
        public long? SinCredito { get; set; }
        public long? Acum01SinDev { get; set; }
        public long? Acum01ConDev { get; set; }
        public long? Acum31ConDev { get; set; }
        public long? Acum31SinDev { get; set; }
        public long? Acum31CreditoIPE { get; set; }
        public long? BaseImpIA { get; set; }
        public long? TasaRetencion { get; set; }
        public long? CreditosIDPCoIPE { get; set; }
        public long? RetencionAnualIA { get; set; }
    }
}
