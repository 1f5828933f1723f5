using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LogAfecto rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLogafectoRepository : Repository<ShrT_LogAfecto>, IShrtLogafectoRepository
    {
        private Hr14BdEntities _context;
        public ShrtLogafectoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
