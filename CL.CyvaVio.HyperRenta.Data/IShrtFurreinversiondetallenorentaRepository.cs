namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurReinversionDetalleNoRenta uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurreinversiondetallenorentaRepository : IRepository<ShrT_FurReinversionDetalleNoRenta>
    {
    }
}
