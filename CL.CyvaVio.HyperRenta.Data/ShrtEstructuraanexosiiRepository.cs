using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_EstructuraAnexoSii rows; every operation comes from RepositoryRabCc over the given context.
    /// </summary>
    public class ShrtEstructuraanexosiiRepository : RepositoryRabCc<ShrT_EstructuraAnexoSii>, IShrtEstructuraanexosiiRepository
    {
        private HrRabCcBdEntities _context;
        public ShrtEstructuraanexosiiRepository(HrRabCcBdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
