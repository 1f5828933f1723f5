namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurEnajenacionesCalculadas uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurenajenacionescalculadasRepository : IRepository<ShrT_FurEnajenacionesCalculadas>
    {
    }
}
