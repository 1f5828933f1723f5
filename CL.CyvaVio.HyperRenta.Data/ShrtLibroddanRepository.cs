using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LibroDDAN rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLibroddanRepository : Repository<ShrT_LibroDDAN>, IShrtLibroddanRepository
    {
        private Hr14BdEntities _context;
        public ShrtLibroddanRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
