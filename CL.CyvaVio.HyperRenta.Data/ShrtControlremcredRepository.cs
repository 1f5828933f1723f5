using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_ControlRemCred rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtControlremcredRepository : Repository<ShrT_ControlRemCred>, IShrtControlremcredRepository
    {
        private Hr14BdEntities _context;
        public ShrtControlremcredRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
