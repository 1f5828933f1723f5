using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_GastoProvisionado rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtGastoprovisionadoRepository : Repository<ShrT_GastoProvisionado>, IShrtGastoprovisionadoRepository
    {
        private Hr14BdEntities _context;
        public ShrtGastoprovisionadoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
