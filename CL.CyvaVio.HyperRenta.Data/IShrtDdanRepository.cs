namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Ddan uses only the generic repository operations.
    /// </summary>
    public interface IShrtDdanRepository : IRepository<ShrT_Ddan>
    {
    }
}
