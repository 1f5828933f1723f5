/*
 * Binds RepositoryRabCc to ShrT_Persona on the HrRabCcBdEntities context; nothing is overridden,
 * so every call runs the base class code.
 */
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    public class ShrtPersonaRepository : RepositoryRabCc<ShrT_Persona>, IShrtPersonaRepository
    {
        private HrRabCcBdEntities _context;
        public ShrtPersonaRepository(HrRabCcBdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
