/*
 * Holds a MontoExceso and NombreSocio alongside the Rut, CntId and ExcId ints that
 * ComposicionRetDivDto also carries.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class RetirosExcesoDto{
        public int Rut { get; set; }
        public int CntId { get; set; }
        public int ExcId { get; set; }        
        public long MontoExceso { get; set; }        
        public string NombreSocio { get; set; }       
    }
}
