namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_TipoEstructura uses only the generic repository operations.
    /// </summary>
    public interface IShrtTipoestructuraRepository : IRepository<ShrT_TipoEstructura>
    {
    }
}
