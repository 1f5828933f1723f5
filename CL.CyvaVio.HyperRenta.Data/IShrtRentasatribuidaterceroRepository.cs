namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_RentasAtribuidaTercero uses only the generic repository operations.
    /// </summary>
    public interface IShrtRentasatribuidaterceroRepository : IRepository<ShrT_RentasAtribuidaTercero>
    {
    }
}
