namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_SaldoFinalRAI uses only the generic repository operations.
    /// </summary>
    public interface IShrtSaldofinalraiRepository : IRepository<ShrT_SaldoFinalRAI>
    {
    }
}
