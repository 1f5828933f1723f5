using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurReinversionDetalleSdoExento rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurreinversiondetallesdoexentoRepository : Repository<ShrT_FurReinversionDetalleSdoExento>, IShrtFurreinversiondetallesdoexentoRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurreinversiondetallesdoexentoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
