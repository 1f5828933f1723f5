namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_ControlIdpcVoluntario uses only the generic repository operations.
    /// </summary>
    public interface IShrtControlidpcvoluntarioRepository : IRepository<ShrT_ControlIdpcVoluntario>
    {
    }
}
