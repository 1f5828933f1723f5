namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurReinversionDetalleTotales uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurreinversiondetalletotalesRepository : IRepository<ShrT_FurReinversionDetalleTotales>
    {
    }
}
