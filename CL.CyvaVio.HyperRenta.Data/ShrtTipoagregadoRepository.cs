using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_TipoAgregado rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtTipoagregadoRepository : Repository<ShrT_TipoAgregado>, IShrtTipoagregadoRepository
    {
        private Hr14BdEntities _context;
        public ShrtTipoagregadoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
