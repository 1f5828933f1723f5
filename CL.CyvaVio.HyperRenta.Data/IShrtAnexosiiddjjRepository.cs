namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_AnexoSiiDdjj uses only the generic repository operations.
    /// </summary>
    public interface IShrtAnexosiiddjjRepository : IRepository<ShrT_AnexoSiiDdjj>
    {
    }
}
