/*
 * Holds four optional amounts keyed by an optional id, plus a free-text field.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class Saldo14TransitorioDto
    {
        public long? Tra_id14Tra { get; set; }
        public long? Tra_UtilidadBruta { get; set; }
        public long? Tra_CreditoIDPCsinrestitucion { get; set; }
        public long? Tra_CreditoIDPCconrestitucion { get; set; }
        public string Tra_Articulo { get; set; }
    }
}
