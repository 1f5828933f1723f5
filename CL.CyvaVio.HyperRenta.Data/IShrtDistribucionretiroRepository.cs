namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_DistribucionRetiro uses only the generic repository operations.
    /// </summary>
    public interface IShrtDistribucionretiroRepository : IRepository<ShrT_DistribucionRetiro>
    {
    }
}
