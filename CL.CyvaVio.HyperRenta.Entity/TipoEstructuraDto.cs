namespace CL.CyvaVio.HyperRenta.Entity
{
    public class TipoEstructuraDto
    {
        /// Identificador del tipo de la estructura
        public int Id { get; set; }
        /// Nombre del tipo de la estructura
        public string Nombre { get; set; }
    }
}
