namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurReinversionDetalleSdoExento uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurreinversiondetallesdoexentoRepository : IRepository<ShrT_FurReinversionDetalleSdoExento>
    {
    }
}
