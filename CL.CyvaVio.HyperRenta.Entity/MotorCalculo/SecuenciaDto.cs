/*
 * A step with string Orden, Glosa, Accion, Fuente and Control (Control is text here, unlike the
 * numeric Control elsewhere), plus Ciclo, Grupo and TipoAnexo.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class SecuenciaDto
    {
        public string Orden { get; set; }
        public string Glosa { get; set; }
        public string Accion { get; set; }
        public string Fuente { get; set; }
        public string Control { get; set; }
        public bool Ciclo { get; set; }
        public int Grupo { get; set; }
        public int TipoAnexo { get; set; }
    }
}
