namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Tasa uses only the generic repository operations.
    /// </summary>
    public interface IShrtTasaRepository : IRepository<ShrT_Tasa>
    {
    }
}
