namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Parametro uses only the generic repository operations.
    /// </summary>
    public interface IShrtParametroRepository : IRepository<ShrT_Parametro>
    {
    }
}
