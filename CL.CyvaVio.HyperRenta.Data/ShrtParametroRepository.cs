using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Parametro rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtParametroRepository : Repository<ShrT_Parametro>, IShrtParametroRepository
    {
        private Hr14BdEntities _context;
        public ShrtParametroRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
