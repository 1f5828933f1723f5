using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_SaldoInicial rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtSaldoinicialRepository : Repository<ShrT_SaldoInicial>, IShrtSaldoinicialRepository
    {
        private Hr14BdEntities _context;
        public ShrtSaldoinicialRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
