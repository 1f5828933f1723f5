using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_PerdidaTribArr rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtPerdidatribarrRepository : Repository<ShrT_PerdidaTribArr>, IShrtPerdidatribarrRepository
    {
        private Hr14BdEntities _context;
        public ShrtPerdidatribarrRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
