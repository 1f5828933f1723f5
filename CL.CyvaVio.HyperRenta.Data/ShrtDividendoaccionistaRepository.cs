using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_DividendoAccionista rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtDividendoaccionistaRepository : Repository<ShrT_DividendoAccionista>, IShrtDividendoaccionistaRepository
    {
        private Hr14BdEntities _context;
        public ShrtDividendoaccionistaRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
