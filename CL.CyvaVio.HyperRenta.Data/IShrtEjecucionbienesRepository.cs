namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_EjecucionBienes uses only the generic repository operations.
    /// </summary>
    public interface IShrtEjecucionbienesRepository : IRepository<ShrT_EjecucionBienes>
    {
    }
}
