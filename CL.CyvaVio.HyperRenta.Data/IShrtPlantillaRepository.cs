namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Plantilla uses only the generic repository operations.
    /// </summary>
    public interface IShrtPlantillaRepository : IRepository<ShrT_Plantilla>
    {
    }
}
