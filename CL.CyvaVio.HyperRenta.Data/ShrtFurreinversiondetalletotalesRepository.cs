using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurReinversionDetalleTotales rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurreinversiondetalletotalesRepository : Repository<ShrT_FurReinversionDetalleTotales>, IShrtFurreinversiondetalletotalesRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurreinversiondetalletotalesRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
