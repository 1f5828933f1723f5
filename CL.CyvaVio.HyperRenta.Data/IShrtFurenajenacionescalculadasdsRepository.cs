namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurEnajenacionesCalculadasDs uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurenajenacionescalculadasdsRepository : IRepository<ShrT_FurEnajenacionesCalculadasDs>
    {
    }
}
