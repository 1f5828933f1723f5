namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LibroDetalle uses only the generic repository operations.
    /// </summary>
    public interface IShrtLibrodetalleRepository : IRepository<ShrT_LibroDetalle>
    {
    }
}
