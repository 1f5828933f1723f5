namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurReinversionDetalleSdoAfecto uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurreinversiondetallesdoafectoRepository : IRepository<ShrT_FurReinversionDetalleSdoAfecto>
    {
    }
}
