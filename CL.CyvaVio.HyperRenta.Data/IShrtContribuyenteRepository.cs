namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Contribuyente uses only the generic repository operations.
    /// </summary>
    public interface IShrtContribuyenteRepository : IRepository<ShrT_Contribuyente>
    {
    }
}
