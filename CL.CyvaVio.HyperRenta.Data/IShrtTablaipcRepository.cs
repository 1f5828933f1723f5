namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_TablaIPC uses only the generic repository operations.
    /// </summary>
    public interface IShrtTablaipcRepository : IRepository<ShrT_TablaIPC>
    {
    }
}
