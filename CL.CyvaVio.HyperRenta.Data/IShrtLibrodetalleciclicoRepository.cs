namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_LibroDetalleCiclico uses only the generic repository operations.
    /// </summary>
    public interface IShrtLibrodetalleciclicoRepository : IRepository<ShrT_LibroDetalleCiclico>
    {
    }
}
