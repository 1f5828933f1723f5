/*
 * One labelled amount line with a Signo flag, whose MontoCalculo simply returns Monto, null
 * included.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class RLIDto
    {
        public int EstId { get; set; }
        public string Descripcion { get; set; }
        public bool Signo { get; set; }
        public long? Monto { get; set; }
        public long? MontoCalculo
        {
            get { return Monto; }
        }
    }
}
