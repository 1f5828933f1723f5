namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LogExento uses only the generic repository operations.
    /// </summary>
    public interface IShrtLogexentoRepository : IRepository<ShrT_LogExento>
    {
    }
}
