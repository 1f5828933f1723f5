namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurAccionesCompradasSdo uses only the generic repository operations.
    /// </summary>
    public interface IShrtFuraccionescompradassdoRepository : IRepository<ShrT_FurAccionesCompradasSdo>
    {
    }
}
