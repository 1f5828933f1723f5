namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_ArbolAnexo uses only the generic repository operations.
    /// </summary>
    public interface IShrtArbolanexoRepository : IRepository<ShrT_ArbolAnexo>
    {
    }
}
