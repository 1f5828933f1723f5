using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Estructura rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtEstructuraRepository : Repository<ShrT_Estructura>, IShrtEstructuraRepository
    {
        private Hr14BdEntities _context;
        public ShrtEstructuraRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
