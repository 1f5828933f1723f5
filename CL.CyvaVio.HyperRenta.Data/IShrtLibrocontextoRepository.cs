namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LibroContexto uses only the generic repository operations.
    /// </summary>
    public interface IShrtLibrocontextoRepository : IRepository<ShrT_LibroContexto>
    {
    }
}
