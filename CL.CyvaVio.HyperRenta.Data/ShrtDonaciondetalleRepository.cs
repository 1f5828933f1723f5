using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_DonacionDetalle rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtDonaciondetalleRepository : Repository<ShrT_DonacionDetalle>, IShrtDonaciondetalleRepository
    {
        private Hr14BdEntities _context;
        public ShrtDonaciondetalleRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
