using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LibroSAC rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLibrosacRepository : Repository<ShrT_LibroSAC>, IShrtLibrosacRepository
    {
        private Hr14BdEntities _context;
        public ShrtLibrosacRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
