using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_DividendoGeneral rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtDividendogeneralRepository : Repository<ShrT_DividendoGeneral>, IShrtDividendogeneralRepository
    {
        private Hr14BdEntities _context;
        public ShrtDividendogeneralRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
