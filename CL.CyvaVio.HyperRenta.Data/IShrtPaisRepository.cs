/*
 * Repository contract for ShrT_Pais, inheriting the generic operations without additions.
 */
namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;
    
    public interface IShrtPaisRepository : IRepositoryRabCc<ShrT_Pais>
    {
    }
}
