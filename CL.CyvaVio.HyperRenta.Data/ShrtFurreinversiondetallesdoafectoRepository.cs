using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurReinversionDetalleSdoAfecto rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurreinversiondetallesdoafectoRepository : Repository<ShrT_FurReinversionDetalleSdoAfecto>, IShrtFurreinversiondetallesdoafectoRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurreinversiondetallesdoafectoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
