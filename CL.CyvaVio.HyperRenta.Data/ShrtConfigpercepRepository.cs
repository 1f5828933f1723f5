using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_ConfigPercep rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtConfigpercepRepository : Repository<ShrT_ConfigPercep>, IShrtConfigpercepRepository
    {
        private Hr14BdEntities _context;
        public ShrtConfigpercepRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
