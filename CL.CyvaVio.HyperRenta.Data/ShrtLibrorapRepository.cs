using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LibroRAP rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLibrorapRepository : Repository<ShrT_LibroRAP>, IShrtLibrorapRepository
    {
        private Hr14BdEntities _context;
        public ShrtLibrorapRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
