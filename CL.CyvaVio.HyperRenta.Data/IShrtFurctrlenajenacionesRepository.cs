namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurCtrlEnajenaciones uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurctrlenajenacionesRepository : IRepository<ShrT_FurCtrlEnajenaciones>
    {
    }
}
