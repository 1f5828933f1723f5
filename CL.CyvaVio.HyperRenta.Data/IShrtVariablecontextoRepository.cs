namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_VariableContexto uses only the generic repository operations.
    /// </summary>
    public interface IShrtVariablecontextoRepository : IRepository<ShrT_VariableContexto>
    {
    }
}
