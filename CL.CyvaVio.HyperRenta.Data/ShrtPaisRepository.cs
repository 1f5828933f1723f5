/*
 * Binds RepositoryRabCc to ShrT_Pais on the HrRabCcBdEntities context; no operation is overridden,
 * so all behaviour is the base class's.
 */
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    public class ShrtPaisRepository : RepositoryRabCc<ShrT_Pais>, IShrtPaisRepository
    {
        private HrRabCcBdEntities _context;
        public ShrtPaisRepository(HrRabCcBdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
