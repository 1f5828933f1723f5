using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_VariableContexto rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtVariablecontextoRepository : Repository<ShrT_VariableContexto>, IShrtVariablecontextoRepository
    {
        private Hr14BdEntities _context;
        public ShrtVariablecontextoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
