using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurAccionesCompradasSdo rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFuraccionescompradassdoRepository : Repository<ShrT_FurAccionesCompradasSdo>, IShrtFuraccionescompradassdoRepository
    {
        private Hr14BdEntities _context;
        public ShrtFuraccionescompradassdoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
