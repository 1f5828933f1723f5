namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_EstructuraContrib uses only the generic repository operations.
    /// </summary>
    public interface IShrtEstructuracontribRepository : IRepository<ShrT_EstructuraContrib>
    {
    }
}
