/*
 * Names the ShrT_Indicador repository contract; it adds nothing to IRepositoryRabCc.
 */
namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;
    
    public interface IShrtIndicadorRepository : IRepositoryRabCc<ShrT_Indicador>
    {
    }
}
