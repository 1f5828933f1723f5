/*
 * Concrete repository for ShrT_Indicador on the HrRabCcBdEntities context. Every operation is
 * inherited unchanged from RepositoryRabCc, which holds the entity set.
 */
using System.Data.Entity;
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    public class ShrtIndicadorRepository : RepositoryRabCc<ShrT_Indicador>, IShrtIndicadorRepository
    {
        private HrRabCcBdEntities _context;
        public ShrtIndicadorRepository(HrRabCcBdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
