/*
 * Repository contract for ShrT_RelacionDj, adding no members to IRepositoryRabCc.
 */
namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;
    
    public interface IShrtRelaciondjRepository : IRepositoryRabCc<ShrT_RelacionDj>
    {
    }
}
