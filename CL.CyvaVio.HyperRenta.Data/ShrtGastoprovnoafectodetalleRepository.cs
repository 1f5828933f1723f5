using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_GastoProvNoAfectoDetalle rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtGastoprovnoafectodetalleRepository : Repository<ShrT_GastoProvNoAfectoDetalle>, IShrtGastoprovnoafectodetalleRepository
    {
        private Hr14BdEntities _context;
        public ShrtGastoprovnoafectodetalleRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
