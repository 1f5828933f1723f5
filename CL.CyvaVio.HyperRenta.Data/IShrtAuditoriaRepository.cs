namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Auditoria uses only the generic repository operations.
    /// </summary>
    public interface IShrtAuditoriaRepository : IRepository<ShrT_Auditoria>
    {
    }
}
