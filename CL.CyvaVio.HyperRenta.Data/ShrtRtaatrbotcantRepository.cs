using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_RtaAtrbOtCant rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtRtaatrbotcantRepository : Repository<ShrT_RtaAtrbOtCant>, IShrtRtaatrbotcantRepository
    {
        private Hr14BdEntities _context;
        public ShrtRtaatrbotcantRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
