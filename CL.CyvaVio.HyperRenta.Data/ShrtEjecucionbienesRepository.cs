using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_EjecucionBienes rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtEjecucionbienesRepository : Repository<ShrT_EjecucionBienes>, IShrtEjecucionbienesRepository
    {
        private Hr14BdEntities _context;
        public ShrtEjecucionbienesRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
