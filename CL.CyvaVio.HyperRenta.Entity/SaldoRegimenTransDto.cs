/*
 * Holds an optional id with three optional amounts, each null until assigned.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class SaldoRegimenTransDto
    {
        public long? Regtra_idRegTra { get; set; }
        public long? Regtra_UtilidadBruta { get; set; }
        public long? Regtra_CreditoIDPCsinrestitucion { get; set; }
        public long? Regtra_CreditoIDPCconrestitucion { get; set; }
    }
}
