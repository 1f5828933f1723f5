using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurReinversionDetalleExento rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurreinversiondetalleexentoRepository : Repository<ShrT_FurReinversionDetalleExento>, IShrtFurreinversiondetalleexentoRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurreinversiondetalleexentoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
