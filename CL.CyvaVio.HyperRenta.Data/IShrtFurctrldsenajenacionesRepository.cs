namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurCtrlDsEnajenaciones uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurctrldsenajenacionesRepository : IRepository<ShrT_FurCtrlDsEnajenaciones>
    {
    }
}
