namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_CredZonaFranca uses only the generic repository operations.
    /// </summary>
    public interface IShrtCredzonafrancaRepository : IRepository<ShrT_CredZonaFranca>
    {
    }
}
