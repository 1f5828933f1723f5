namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LibroSaldo uses only the generic repository operations.
    /// </summary>
    public interface IShrtLibrosaldoRepository : IRepository<ShrT_LibroSaldo>
    {
    }
}
