namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LibroRAI uses only the generic repository operations.
    /// </summary>
    public interface IShrtLibroraiRepository : IRepository<ShrT_LibroRAI>
    {
    }
}
