namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_ArbolCalcIdpc uses only the generic repository operations.
    /// </summary>
    public interface IShrtArbolcalcidpcRepository : IRepository<ShrT_ArbolCalcIdpc>
    {
    }
}
