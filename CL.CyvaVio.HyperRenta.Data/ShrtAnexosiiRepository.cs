using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_AnexoSii rows; every operation comes from RepositoryRabCc over the given context.
    /// </summary>
    public class ShrtAnexosiiRepository : RepositoryRabCc<ShrT_AnexoSii>, IShrtAnexosiiRepository
    {
        private HrRabCcBdEntities _context;
        public ShrtAnexosiiRepository(HrRabCcBdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
