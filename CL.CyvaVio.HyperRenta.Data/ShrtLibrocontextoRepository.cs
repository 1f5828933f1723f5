using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LibroContexto rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLibrocontextoRepository : Repository<ShrT_LibroContexto>, IShrtLibrocontextoRepository
    {
        private Hr14BdEntities _context;
        public ShrtLibrocontextoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
