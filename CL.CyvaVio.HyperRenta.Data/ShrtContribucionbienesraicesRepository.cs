using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_ContribucionBienesRaices rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtContribucionbienesraicesRepository : Repository<ShrT_ContribucionBienesRaices>, IShrtContribucionbienesraicesRepository
    {
        private Hr14BdEntities _context;
        public ShrtContribucionbienesraicesRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
