namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurReinversionDetalleAfecto uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurreinversiondetalleafectoRepository : IRepository<ShrT_FurReinversionDetalleAfecto>
    {
    }
}
