using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LogNoRenta rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLognorentaRepository : Repository<ShrT_LogNoRenta>, IShrtLognorentaRepository
    {
        private Hr14BdEntities _context;
        public ShrtLognorentaRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
