namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurEmpresaFuente uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurempresafuenteRepository : IRepository<ShrT_FurEmpresaFuente>
    {
    }
}
