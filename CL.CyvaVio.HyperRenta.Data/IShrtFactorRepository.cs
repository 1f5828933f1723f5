namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Factor uses only the generic repository operations.
    /// </summary>
    public interface IShrtFactorRepository : IRepository<ShrT_Factor>
    {
    }
}
