namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_PerdidaTribArr uses only the generic repository operations.
    /// </summary>
    public interface IShrtPerdidatribarrRepository : IRepository<ShrT_PerdidaTribArr>
    {
    }
}
