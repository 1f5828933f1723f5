using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_SocioAccionista rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtSocioaccionistaRepository : Repository<ShrT_SocioAccionista>, IShrtSocioaccionistaRepository
    {
        private Hr14BdEntities _context;
        public ShrtSocioaccionistaRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
