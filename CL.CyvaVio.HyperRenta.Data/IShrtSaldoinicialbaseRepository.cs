namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_SaldoInicialBase uses only the generic repository operations.
    /// </summary>
    public interface IShrtSaldoinicialbaseRepository : IRepository<ShrT_SaldoInicialBase>
    {
    }
}
