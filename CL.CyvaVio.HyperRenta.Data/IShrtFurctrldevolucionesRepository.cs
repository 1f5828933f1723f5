namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_FurCtrlDevoluciones uses only the generic repository operations.
    /// </summary>
    public interface IShrtFurctrldevolucionesRepository : IRepository<ShrT_FurCtrlDevoluciones>
    {
    }
}
