namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_CredRetDivRecib uses only the generic repository operations.
    /// </summary>
    public interface IShrtCredretdivrecibRepository : IRepository<ShrT_CredRetDivRecib>
    {
    }
}
