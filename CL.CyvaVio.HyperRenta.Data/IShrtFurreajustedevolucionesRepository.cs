namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurReajusteDevoluciones uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurreajustedevolucionesRepository : IRepository<ShrT_FurReajusteDevoluciones>
    {
    }
}
