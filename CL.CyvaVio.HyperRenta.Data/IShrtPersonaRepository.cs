/*
 * Repository contract for ShrT_Persona; all members are inherited from IRepositoryRabCc.
 */
namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;
    
    public interface IShrtPersonaRepository : IRepositoryRabCc<ShrT_Persona>
    {
    }
}
