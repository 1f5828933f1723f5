namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_AjusteSituacionTributaria uses only the generic repository operations.
    /// </summary>
    public interface IShrtAjustesituaciontributariaRepository : IRepository<ShrT_AjusteSituacionTributaria>
    {
    }
}
