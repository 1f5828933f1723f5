/*
 * Concrete repository for ShrT_OperacionExterior on the HrRabCcBdEntities context. Every operation
 * is inherited unchanged from RepositoryRabCc, which holds the entity set.
 */
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    public class ShrtOperacionexteriorRepository : RepositoryRabCc<ShrT_OperacionExterior>, IShrtOperacionexteriorRepository
    {
        private HrRabCcBdEntities _context;
        public ShrtOperacionexteriorRepository(HrRabCcBdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
