namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_AgregadoAdeudado uses only the generic repository operations.
    /// </summary>
    public interface IShrtAgregadoadeudadoRepository : IRepository<ShrT_AgregadoAdeudado>
    {
    }
}
