using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_EstructuraContrib rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtEstructuracontribRepository : Repository<ShrT_EstructuraContrib>, IShrtEstructuracontribRepository
    {
        private Hr14BdEntities _context;
        public ShrtEstructuracontribRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
