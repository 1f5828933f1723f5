namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_ConfigPercep uses only the generic repository operations.
    /// </summary>
    public interface IShrtConfigpercepRepository : IRepository<ShrT_ConfigPercep>
    {
    }
}
