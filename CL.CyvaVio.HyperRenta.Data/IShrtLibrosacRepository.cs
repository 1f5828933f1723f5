namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LibroSAC uses only the generic repository operations.
    /// </summary>
    public interface IShrtLibrosacRepository : IRepository<ShrT_LibroSAC>
    {
    }
}
