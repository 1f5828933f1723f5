namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurConceptoRecibido uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurconceptorecibidoRepository : IRepository<ShrT_FurConceptoRecibido>
    {
    }
}
