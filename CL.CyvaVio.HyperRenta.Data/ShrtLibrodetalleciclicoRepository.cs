using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LibroDetalleCiclico rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLibrodetalleciclicoRepository : Repository<ShrT_LibroDetalleCiclico>, IShrtLibrodetalleciclicoRepository
    {
        private Hr14BdEntities _context;
        public ShrtLibrodetalleciclicoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
