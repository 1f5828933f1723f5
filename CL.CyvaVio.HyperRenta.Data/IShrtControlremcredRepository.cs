namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_ControlRemCred uses only the generic repository operations.
    /// </summary>
    public interface IShrtControlremcredRepository : IRepository<ShrT_ControlRemCred>
    {
    }
}
