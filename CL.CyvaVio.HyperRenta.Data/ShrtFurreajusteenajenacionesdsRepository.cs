using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurReajusteEnajenacionesDs rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurreajusteenajenacionesdsRepository : Repository<ShrT_FurReajusteEnajenacionesDs>, IShrtFurreajusteenajenacionesdsRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurreajusteenajenacionesdsRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
