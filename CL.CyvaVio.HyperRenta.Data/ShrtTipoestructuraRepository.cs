using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_TipoEstructura rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtTipoestructuraRepository : Repository<ShrT_TipoEstructura>, IShrtTipoestructuraRepository
    {
        private Hr14BdEntities _context;
        public ShrtTipoestructuraRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
