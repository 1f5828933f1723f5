namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_ArbolPercepciones uses only the generic repository operations.
    /// </summary>
    public interface IShrtArbolpercepcionesRepository : IRepository<ShrT_ArbolPercepciones>
    {
    }
}
