namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_DonacionEstructura uses only the generic repository operations.
    /// </summary>
    public interface IShrtDonacionestructuraRepository : IRepository<ShrT_DonacionEstructura>
    {
    }
}
