using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_SaldoInicialBase rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtSaldoinicialbaseRepository : Repository<ShrT_SaldoInicialBase>, IShrtSaldoinicialbaseRepository
    {
        private Hr14BdEntities _context;
        public ShrtSaldoinicialbaseRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
