namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LibroRAP uses only the generic repository operations.
    /// </summary>
    public interface IShrtLibrorapRepository : IRepository<ShrT_LibroRAP>
    {
    }
}
