namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_ComputoItem uses only the generic repository operations.
    /// </summary>
    public interface IShrtComputoitemRepository : IRepository<ShrT_ComputoItem>
    {
    }
}
