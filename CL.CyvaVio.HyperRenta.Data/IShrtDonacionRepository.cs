namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_Donacion uses only the generic repository operations.
    /// </summary>
    public interface IShrtDonacionRepository : IRepository<ShrT_Donacion>
    {
    }
}
