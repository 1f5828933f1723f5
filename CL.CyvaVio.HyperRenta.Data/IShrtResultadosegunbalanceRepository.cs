namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_ResultadoSegunBalance uses only the generic repository operations.
    /// </summary>
    public interface IShrtResultadosegunbalanceRepository : IRepository<ShrT_ResultadoSegunBalance>
    {
    }
}
