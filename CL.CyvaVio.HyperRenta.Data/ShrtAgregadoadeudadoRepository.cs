using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_AgregadoAdeudado rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtAgregadoadeudadoRepository : Repository<ShrT_AgregadoAdeudado>, IShrtAgregadoadeudadoRepository
    {
        private Hr14BdEntities _context;
        public ShrtAgregadoadeudadoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
