using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_SaldoFinalRAI rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtSaldofinalraiRepository : Repository<ShrT_SaldoFinalRAI>, IShrtSaldofinalraiRepository
    {
        private Hr14BdEntities _context;
        public ShrtSaldofinalraiRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
