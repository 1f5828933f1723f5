namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_CompSociet uses only the generic repository operations.
    /// </summary>
    public interface IShrtCompsocietRepository : IRepository<ShrT_CompSociet>
    {
    }
}
