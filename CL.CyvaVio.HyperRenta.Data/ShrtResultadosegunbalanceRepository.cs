using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_ResultadoSegunBalance rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtResultadosegunbalanceRepository : Repository<ShrT_ResultadoSegunBalance>, IShrtResultadosegunbalanceRepository
    {
        private Hr14BdEntities _context;
        public ShrtResultadosegunbalanceRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
