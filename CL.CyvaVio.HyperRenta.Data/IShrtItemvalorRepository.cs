namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_ItemValor uses only the generic repository operations.
    /// </summary>
    public interface IShrtItemvalorRepository : IRepository<ShrT_ItemValor>
    {
    }
}
