using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_LibroSaldo rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtLibrosaldoRepository : Repository<ShrT_LibroSaldo>, IShrtLibrosaldoRepository
    {
        private Hr14BdEntities _context;
        public ShrtLibrosaldoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
