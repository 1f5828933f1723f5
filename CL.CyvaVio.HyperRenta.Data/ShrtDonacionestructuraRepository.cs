using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_DonacionEstructura rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtDonacionestructuraRepository : Repository<ShrT_DonacionEstructura>, IShrtDonacionestructuraRepository
    {
        private Hr14BdEntities _context;
        public ShrtDonacionestructuraRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
