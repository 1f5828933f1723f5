using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_TraspasoBaseAgregado rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtTraspasobaseagregadoRepository : Repository<ShrT_TraspasoBaseAgregado>, IShrtTraspasobaseagregadoRepository
    {
        private Hr14BdEntities _context;
        public ShrtTraspasobaseagregadoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
