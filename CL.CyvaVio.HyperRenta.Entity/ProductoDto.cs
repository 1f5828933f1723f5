namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Orden,Código, Identificador,
    /// </summary>
    public class ProductoDto
    {
    }
}
