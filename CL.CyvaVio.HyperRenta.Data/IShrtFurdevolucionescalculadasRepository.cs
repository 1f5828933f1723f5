namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurDevolucionesCalculadas uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurdevolucionescalculadasRepository : IRepository<ShrT_FurDevolucionesCalculadas>
    {
    }
}
