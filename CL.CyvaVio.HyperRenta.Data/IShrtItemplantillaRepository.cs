namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_ItemPlantilla uses only the generic repository operations.
    /// </summary>
    public interface IShrtItemplantillaRepository : IRepository<ShrT_ItemPlantilla>
    {
    }
}
