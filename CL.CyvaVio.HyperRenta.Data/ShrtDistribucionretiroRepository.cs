using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_DistribucionRetiro rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtDistribucionretiroRepository : Repository<ShrT_DistribucionRetiro>, IShrtDistribucionretiroRepository
    {
        private Hr14BdEntities _context;
        public ShrtDistribucionretiroRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
