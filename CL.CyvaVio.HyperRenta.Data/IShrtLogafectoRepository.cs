namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LogAfecto uses only the generic repository operations.
    /// </summary>
    public interface IShrtLogafectoRepository : IRepository<ShrT_LogAfecto>
    {
    }
}
