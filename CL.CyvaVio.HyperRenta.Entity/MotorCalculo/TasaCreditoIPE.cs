/*
 * Holds six decimal rates and six decimal factors for the same six combinations of SacNuevo or
 * SacAntiguo with IDPC, IPE or IDPCIPE, plus two long values, Tope1 and Tope2.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class TasaCreditoIPE
    {        
        public decimal TasaSacNuevoIDPC { get; set; }
        public decimal TasaSacNuevoIPE { get; set; }
        public decimal TasaSacNuevoIDPCIPE { get; set; }
        public decimal TasaSacAntiguoIDPC { get; set; }
        public decimal TasaSacAntiguoIPE { get; set; }
        public decimal TasaSacAntiguoIDPCIPE { get; set; }

        /// <summary>
        /// Each Factor property pairs by name with a Tasa property above, and nothing in this type
        /// derives one from the other.
        /// </summary>
        public decimal FactorSacNuevoIDPC { get; set; }
        public decimal FactorSacNuevoIPE { get; set; }
        public decimal FactorSacNuevoIDPCIPE { get; set; }
        public decimal FactorSacAntiguoIDPC { get; set; }
        public decimal FactorSacAntiguoIPE { get; set; }
        public decimal FactorSacAntiguoIDPCIPE { get; set; }
        public long Tope1 { get; set; }
        public long Tope2 { get; set; }
    }
}
