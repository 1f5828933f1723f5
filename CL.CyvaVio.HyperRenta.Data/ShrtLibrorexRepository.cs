using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LibroREX rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLibrorexRepository : Repository<ShrT_LibroREX>, IShrtLibrorexRepository
    {
        private Hr14BdEntities _context;
        public ShrtLibrorexRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
