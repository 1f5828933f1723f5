using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Item rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtItemRepository : Repository<ShrT_Item>, IShrtItemRepository
    {
        private Hr14BdEntities _context;
        public ShrtItemRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
