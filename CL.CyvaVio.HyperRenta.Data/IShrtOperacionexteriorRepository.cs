/*
 * Typed repository contract for ShrT_OperacionExterior; every member comes from IRepositoryRabCc.
 */
namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;
    
    public interface IShrtOperacionexteriorRepository : IRepositoryRabCc<ShrT_OperacionExterior>
    {
    }
}
