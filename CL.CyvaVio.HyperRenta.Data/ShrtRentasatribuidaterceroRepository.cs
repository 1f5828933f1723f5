using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_RentasAtribuidaTercero rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtRentasatribuidaterceroRepository : Repository<ShrT_RentasAtribuidaTercero>, IShrtRentasatribuidaterceroRepository
    {
        private Hr14BdEntities _context;
        public ShrtRentasatribuidaterceroRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
