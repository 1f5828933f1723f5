/*
 * Accumulated withdrawal totals for one PerId: historical and current longs, an ImputarIsFut flag
 * and a decimal percentage.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class RetirosAcumDto
    {
        public int PerId { get; set; }
        public long MontoHistoricoAcum { get; set; }
        public long MontoActualizadoAcum { get; set; }
        public bool ImputarIsFut { get; set; }
        public decimal PorcTotalRetiros { get; set; }
    }
}
