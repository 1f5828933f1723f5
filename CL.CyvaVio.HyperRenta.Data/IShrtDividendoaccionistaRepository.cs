namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_DividendoAccionista uses only the generic repository operations.
    /// </summary>
    public interface IShrtDividendoaccionistaRepository : IRepository<ShrT_DividendoAccionista>
    {
    }
}
