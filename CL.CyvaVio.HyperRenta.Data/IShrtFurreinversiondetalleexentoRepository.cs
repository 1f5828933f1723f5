namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurReinversionDetalleExento uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurreinversiondetalleexentoRepository : IRepository<ShrT_FurReinversionDetalleExento>
    {
    }
}
