using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LibroDetalle rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLibrodetalleRepository : Repository<ShrT_LibroDetalle>, IShrtLibrodetalleRepository
    {
        private Hr14BdEntities _context;
        public ShrtLibrodetalleRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
