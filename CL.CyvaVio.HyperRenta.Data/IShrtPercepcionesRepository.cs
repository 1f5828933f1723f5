namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Percepciones uses only the generic repository operations.
    /// </summary>
    public interface IShrtPercepcionesRepository : IRepository<ShrT_Percepciones>
    {
    }
}
