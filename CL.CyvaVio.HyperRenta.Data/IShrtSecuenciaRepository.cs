namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Secuencia uses only the generic repository operations.
    /// </summary>
    public interface IShrtSecuenciaRepository : IRepository<ShrT_Secuencia>
    {
    }
}
