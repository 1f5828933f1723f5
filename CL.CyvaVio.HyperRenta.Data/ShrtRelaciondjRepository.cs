/*
 * Concrete repository for ShrT_RelacionDj on the HrRabCcBdEntities context. Every operation is
 * inherited unchanged from RepositoryRabCc.
 */
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    public class ShrtRelaciondjRepository : RepositoryRabCc<ShrT_RelacionDj>, IShrtRelaciondjRepository
    {
        private HrRabCcBdEntities _context;
        public ShrtRelaciondjRepository(HrRabCcBdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
