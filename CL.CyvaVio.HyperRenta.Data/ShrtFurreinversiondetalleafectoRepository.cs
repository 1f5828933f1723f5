using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurReinversionDetalleAfecto rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurreinversiondetalleafectoRepository : Repository<ShrT_FurReinversionDetalleAfecto>, IShrtFurreinversiondetalleafectoRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurreinversiondetalleafectoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
