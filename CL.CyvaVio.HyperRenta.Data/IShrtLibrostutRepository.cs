namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LibroSTUT uses only the generic repository operations.
    /// </summary>
    public interface IShrtLibrostutRepository : IRepository<ShrT_LibroSTUT>
    {
    }
}
