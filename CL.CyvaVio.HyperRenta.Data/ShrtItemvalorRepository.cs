using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_ItemValor rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtItemvalorRepository : Repository<ShrT_ItemValor>, IShrtItemvalorRepository
    {
        private Hr14BdEntities _context;
        public ShrtItemvalorRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
