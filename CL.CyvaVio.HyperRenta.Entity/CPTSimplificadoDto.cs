namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Monto is a long, like the amounts in the other classes.
    /// </summary>
    public class CPTSimplificadoDto
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public int TipoIngreso { get; set; }
        public long Monto { get; set; }
        public int METODO { get; set; }
    }
}
