namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_SaldoInicial uses only the generic repository operations.
    /// </summary>
    public interface IShrtSaldoinicialRepository : IRepository<ShrT_SaldoInicial>
    {
    }
}
