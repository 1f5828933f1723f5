using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_TablaIPC rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtTablaipcRepository : Repository<ShrT_TablaIPC>, IShrtTablaipcRepository
    {
        private Hr14BdEntities _context;
        public ShrtTablaipcRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
