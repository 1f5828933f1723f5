/*
 * Serializable bag of nullable long amounts plus a nullable decimal DblTasa, with no derived
 * values, so nothing checks that the fields agree.
 */
using System;
namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// The attribute lets runtime serializers that require it, such as BinaryFormatter, accept
    /// instances.
    /// </summary>
    [Serializable]
    public class FurReinversionSdoAfectoDto
    {
        public decimal? DblTasa { get; set; }
        public long? DblUtilidadBruta { get; set; }
        public long? DblUtilidadNetaConCredito { get; set; }
        public long? DblUtilidadNetaSinCredito { get; set; }
        public long? DblIncremento { get; set; }
        public long? DblCreditoConDerecho { get; set; }
        public long? DblCreditoSinDerecho { get; set; }
        public long? DblCreditoImpuestoExterior { get; set; }
        public long? DblBase40 { get; set; }
        public long? DblBase30 { get; set; }
        public long? DblBase15 { get; set; }
        public long? DblCreditoExterior21 { get; set; }
    }
}
