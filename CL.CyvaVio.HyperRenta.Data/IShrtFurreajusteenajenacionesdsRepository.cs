namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurReajusteEnajenacionesDs uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurreajusteenajenacionesdsRepository : IRepository<ShrT_FurReajusteEnajenacionesDs>
    {
    }
}
