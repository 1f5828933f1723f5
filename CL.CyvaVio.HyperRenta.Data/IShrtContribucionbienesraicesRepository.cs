namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_ContribucionBienesRaices uses only the generic repository operations.
    /// </summary>
    public interface IShrtContribucionbienesraicesRepository : IRepository<ShrT_ContribucionBienesRaices>
    {
    }
}
