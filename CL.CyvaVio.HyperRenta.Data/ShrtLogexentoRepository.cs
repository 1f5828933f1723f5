using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LogExento rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLogexentoRepository : Repository<ShrT_LogExento>, IShrtLogexentoRepository
    {
        private Hr14BdEntities _context;
        public ShrtLogexentoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
