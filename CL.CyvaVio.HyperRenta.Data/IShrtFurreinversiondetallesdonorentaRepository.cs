namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurReinversionDetalleSdoNoRenta uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurreinversiondetallesdonorentaRepository : IRepository<ShrT_FurReinversionDetalleSdoNoRenta>
    {
    }
}
