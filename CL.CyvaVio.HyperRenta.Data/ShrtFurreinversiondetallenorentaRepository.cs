using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurReinversionDetalleNoRenta rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurreinversiondetallenorentaRepository : Repository<ShrT_FurReinversionDetalleNoRenta>, IShrtFurreinversiondetallenorentaRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurreinversiondetallenorentaRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
