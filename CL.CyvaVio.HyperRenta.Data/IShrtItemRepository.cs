namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Item uses only the generic repository operations.
    /// </summary>
    public interface IShrtItemRepository : IRepository<ShrT_Item>
    {
    }
}
