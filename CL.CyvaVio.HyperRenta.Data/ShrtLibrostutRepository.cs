using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LibroSTUT rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLibrostutRepository : Repository<ShrT_LibroSTUT>, IShrtLibrostutRepository
    {
        private Hr14BdEntities _context;
        public ShrtLibrostutRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
