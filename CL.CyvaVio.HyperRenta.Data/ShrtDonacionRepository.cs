using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Donacion rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtDonacionRepository : Repository<ShrT_Donacion>, IShrtDonacionRepository
    {
        private Hr14BdEntities _context;
        public ShrtDonacionRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
