namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_SaldoExcesoRetiro uses only the generic repository operations.
    /// </summary>
    public interface IShrtSaldoexcesoretiroRepository : IRepository<ShrT_SaldoExcesoRetiro>
    {
    }
}
