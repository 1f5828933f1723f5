namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_SaldoInicialRAI uses only the generic repository operations.
    /// </summary>
    public interface IShrtSaldoinicialraiRepository : IRepository<ShrT_SaldoInicialRAI>
    {
    }
}
