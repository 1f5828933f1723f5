using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_GastoProvNoAfecto rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtGastoprovnoafectoRepository : Repository<ShrT_GastoProvNoAfecto>, IShrtGastoprovnoafectoRepository
    {
        private Hr14BdEntities _context;
        public ShrtGastoprovnoafectoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
