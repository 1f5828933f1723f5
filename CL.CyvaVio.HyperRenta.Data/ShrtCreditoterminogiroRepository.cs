using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_CreditoTerminoGiro rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtCreditoterminogiroRepository : Repository<ShrT_CreditoTerminoGiro>, IShrtCreditoterminogiroRepository
    {
        private Hr14BdEntities _context;
        public ShrtCreditoterminogiroRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
