namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_GastoProvNoAfecto uses only the generic repository operations.
    /// </summary>
    public interface IShrtGastoprovnoafectoRepository : IRepository<ShrT_GastoProvNoAfecto>
    {
    }
}
