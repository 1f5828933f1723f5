namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_SocioAccionista uses only the generic repository operations.
    /// </summary>
    public interface IShrtSocioaccionistaRepository : IRepository<ShrT_SocioAccionista>
    {
    }
}
