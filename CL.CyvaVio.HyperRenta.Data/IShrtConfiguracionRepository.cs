namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Configuracion uses only the generic repository operations.
    /// </summary>
    public interface IShrtConfiguracionRepository : IRepository<ShrT_Configuracion>
    {
    }
}
