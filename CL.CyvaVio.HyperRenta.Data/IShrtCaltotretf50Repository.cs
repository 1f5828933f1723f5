namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_CalTotRetF50 uses only the generic repository operations.
    /// </summary>
    public interface IShrtCaltotretf50Repository : IRepository<ShrT_CalTotRetF50>
    {
    }
}
