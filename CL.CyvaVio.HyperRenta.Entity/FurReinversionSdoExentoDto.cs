/*
 * Serializable bag of ten nullable long amounts with no rate and no derived values. Null means
 * unset, not zero, and callers must treat it that way before summing.
 */
using System;
namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class FurReinversionSdoExentoDto
    {
        public long? DblUtilidadBruta { get; set; }
        public long? DblIncremento { get; set; }
        public long? DblCreditoConDerecho { get; set; }
        public long? DblCreditoSinDerecho { get; set; }
        public long? DblCreditoImpuestoExterior { get; set; }
        public long? DblCreditoExterior21 { get; set; }
        public long? DblIngresoNoRenta { get; set; }
        public long? DblExcesoRetiros { get; set; }
        /// <summary>
        /// These two break from the Dbl prefix but are stored the same way.
        /// </summary>
        public long? INRNoAcogido { get; set; }
        public long? INRAcogido { get; set; }
    }
}
