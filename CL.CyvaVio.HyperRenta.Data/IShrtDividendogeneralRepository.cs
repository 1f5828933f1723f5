namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_DividendoGeneral uses only the generic repository operations.
    /// </summary>
    public interface IShrtDividendogeneralRepository : IRepository<ShrT_DividendoGeneral>
    {
    }
}
