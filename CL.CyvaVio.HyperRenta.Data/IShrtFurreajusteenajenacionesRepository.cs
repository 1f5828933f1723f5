namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurReajusteEnajenaciones uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurreajusteenajenacionesRepository : IRepository<ShrT_FurReajusteEnajenaciones>
    {
    }
}
