namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Monto is an int here, unlike the long amounts in the other classes.
    /// </summary>
    public class CPTSimplificadoDto
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public int TipoIngreso { get; set; }
        public int Monto { get; set; }
        public int METODO { get; set; }
    }
}
