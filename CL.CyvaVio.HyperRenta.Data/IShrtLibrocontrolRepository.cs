namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LibroControl uses only the generic repository operations.
    /// </summary>
    public interface IShrtLibrocontrolRepository : IRepository<ShrT_LibroControl>
    {
    }
}
