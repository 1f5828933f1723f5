namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;
    
    /// <summary>
    /// Adds no members; ShrT_EstructuraAnexoSii uses only the generic repository operations.
    /// </summary>
    public interface IShrtEstructuraanexosiiRepository : IRepositoryRabCc<ShrT_EstructuraAnexoSii>
    {
    }
}
