namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_DonacionDetalle uses only the generic repository operations.
    /// </summary>
    public interface IShrtDonaciondetalleRepository : IRepository<ShrT_DonacionDetalle>
    {
    }
}
