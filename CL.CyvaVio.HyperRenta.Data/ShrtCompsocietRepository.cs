using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_CompSociet rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtCompsocietRepository : Repository<ShrT_CompSociet>, IShrtCompsocietRepository
    {
        private Hr14BdEntities _context;
        public ShrtCompsocietRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
