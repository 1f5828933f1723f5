namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_ImputacionSocio uses only the generic repository operations.
    /// </summary>
    public interface IShrtImputacionsocioRepository : IRepository<ShrT_ImputacionSocio>
    {
    }
}
