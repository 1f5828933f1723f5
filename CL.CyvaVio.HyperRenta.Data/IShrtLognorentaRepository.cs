namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LogNoRenta uses only the generic repository operations.
    /// </summary>
    public interface IShrtLognorentaRepository : IRepository<ShrT_LogNoRenta>
    {
    }
}
