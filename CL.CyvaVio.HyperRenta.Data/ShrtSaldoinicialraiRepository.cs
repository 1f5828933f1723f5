using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_SaldoInicialRAI rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtSaldoinicialraiRepository : Repository<ShrT_SaldoInicialRAI>, IShrtSaldoinicialraiRepository
    {
        private Hr14BdEntities _context;
        public ShrtSaldoinicialraiRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
