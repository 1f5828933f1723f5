using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_CredRetDivRecib rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtCredretdivrecibRepository : Repository<ShrT_CredRetDivRecib>, IShrtCredretdivrecibRepository
    {
        private Hr14BdEntities _context;
        public ShrtCredretdivrecibRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
