/*
 * Typed repository contract for ShrT_Moneda, with only the inherited generic operations.
 */
namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;
    
    public interface IShrtMonedaRepository : IRepositoryRabCc<ShrT_Moneda>
    {
    }
}
