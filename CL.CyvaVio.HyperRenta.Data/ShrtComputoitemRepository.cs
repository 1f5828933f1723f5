using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_ComputoItem rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtComputoitemRepository : Repository<ShrT_ComputoItem>, IShrtComputoitemRepository
    {
        private Hr14BdEntities _context;
        public ShrtComputoitemRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
