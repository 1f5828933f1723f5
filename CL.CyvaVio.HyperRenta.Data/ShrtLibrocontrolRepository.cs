using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LibroControl rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLibrocontrolRepository : Repository<ShrT_LibroControl>, IShrtLibrocontrolRepository
    {
        private Hr14BdEntities _context;
        public ShrtLibrocontrolRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
