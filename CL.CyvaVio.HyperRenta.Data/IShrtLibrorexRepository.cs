namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LibroREX uses only the generic repository operations.
    /// </summary>
    public interface IShrtLibrorexRepository : IRepository<ShrT_LibroREX>
    {
    }
}
