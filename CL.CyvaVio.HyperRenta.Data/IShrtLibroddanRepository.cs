namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LibroDDAN uses only the generic repository operations.
    /// </summary>
    public interface IShrtLibroddanRepository : IRepository<ShrT_LibroDDAN>
    {
    }
}
