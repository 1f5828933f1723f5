namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_RentaExtranjera uses only the generic repository operations.
    /// </summary>
    public interface IShrtRentaextranjeraRepository : IRepository<ShrT_RentaExtranjera>
    {
    }
}
