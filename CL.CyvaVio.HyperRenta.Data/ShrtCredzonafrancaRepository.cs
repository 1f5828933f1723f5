using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_CredZonaFranca rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtCredzonafrancaRepository : Repository<ShrT_CredZonaFranca>, IShrtCredzonafrancaRepository
    {
        private Hr14BdEntities _context;
        public ShrtCredzonafrancaRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
