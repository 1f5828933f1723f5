/*
 * Binds RepositoryRabCc to ShrT_Moneda on the HrRabCcBdEntities context; no operation is
 * overridden, so all behaviour is the base class's.
 */
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    public class ShrtMonedaRepository : RepositoryRabCc<ShrT_Moneda>, IShrtMonedaRepository
    {
        private HrRabCcBdEntities _context;
        public ShrtMonedaRepository(HrRabCcBdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
