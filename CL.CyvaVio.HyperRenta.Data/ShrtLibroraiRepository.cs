using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LibroRAI rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLibroraiRepository : Repository<ShrT_LibroRAI>, IShrtLibroraiRepository
    {
        private Hr14BdEntities _context;
        public ShrtLibroraiRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
