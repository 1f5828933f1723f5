namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Estructura uses only the generic repository operations.
    /// </summary>
    public interface IShrtEstructuraRepository : IRepository<ShrT_Estructura>
    {
    }
}
