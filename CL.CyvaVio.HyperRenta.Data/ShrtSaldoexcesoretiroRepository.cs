using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_SaldoExcesoRetiro rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtSaldoexcesoretiroRepository : Repository<ShrT_SaldoExcesoRetiro>, IShrtSaldoexcesoretiroRepository
    {
        private Hr14BdEntities _context;
        public ShrtSaldoexcesoretiroRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
