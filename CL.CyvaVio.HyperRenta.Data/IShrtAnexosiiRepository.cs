namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;
    
    /// <summary>
    /// Adds no members; ShrT_AnexoSii uses only the generic repository operations.
    /// </summary>
    public interface IShrtAnexosiiRepository : IRepositoryRabCc<ShrT_AnexoSii>
    {
    }
}
