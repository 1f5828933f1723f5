namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_GastoProvNoAfectoDetalle uses only the generic repository operations.
    /// </summary>
    public interface IShrtGastoprovnoafectodetalleRepository : IRepository<ShrT_GastoProvNoAfectoDetalle>
    {
    }
}
