using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Factor rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFactorRepository : Repository<ShrT_Factor>, IShrtFactorRepository
    {
        private Hr14BdEntities _context;
        public ShrtFactorRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
