namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_TraspasoBaseAgregado uses only the generic repository operations.
    /// </summary>
    public interface IShrtTraspasobaseagregadoRepository : IRepository<ShrT_TraspasoBaseAgregado>
    {
    }
}
