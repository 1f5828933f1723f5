using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_RentaExtranjera rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtRentaextranjeraRepository : Repository<ShrT_RentaExtranjera>, IShrtRentaextranjeraRepository
    {
        private Hr14BdEntities _context;
        public ShrtRentaextranjeraRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
