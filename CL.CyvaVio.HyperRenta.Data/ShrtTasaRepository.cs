using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Tasa rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtTasaRepository : Repository<ShrT_Tasa>, IShrtTasaRepository
    {
        private Hr14BdEntities _context;
        public ShrtTasaRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
