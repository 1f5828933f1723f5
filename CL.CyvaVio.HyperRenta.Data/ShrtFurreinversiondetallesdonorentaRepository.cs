using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurReinversionDetalleSdoNoRenta rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurreinversiondetallesdonorentaRepository : Repository<ShrT_FurReinversionDetalleSdoNoRenta>, IShrtFurreinversiondetallesdonorentaRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurreinversiondetallesdonorentaRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
