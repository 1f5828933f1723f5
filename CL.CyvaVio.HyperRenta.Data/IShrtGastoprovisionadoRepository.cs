namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_GastoProvisionado uses only the generic repository operations.
    /// </summary>
    public interface IShrtGastoprovisionadoRepository : IRepository<ShrT_GastoProvisionado>
    {
    }
}
