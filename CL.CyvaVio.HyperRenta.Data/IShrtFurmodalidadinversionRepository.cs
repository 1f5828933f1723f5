namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurModalidadInversion uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurmodalidadinversionRepository : IRepository<ShrT_FurModalidadInversion>
    {
    }
}
