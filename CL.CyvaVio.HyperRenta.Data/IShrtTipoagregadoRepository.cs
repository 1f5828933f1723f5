namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_TipoAgregado uses only the generic repository operations.
    /// </summary>
    public interface IShrtTipoagregadoRepository : IRepository<ShrT_TipoAgregado>
    {
    }
}
