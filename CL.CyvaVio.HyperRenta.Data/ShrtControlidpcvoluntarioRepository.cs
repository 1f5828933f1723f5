using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_ControlIdpcVoluntario rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtControlidpcvoluntarioRepository : Repository<ShrT_ControlIdpcVoluntario>, IShrtControlidpcvoluntarioRepository
    {
        private Hr14BdEntities _context;
        public ShrtControlidpcvoluntarioRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
