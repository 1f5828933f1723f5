using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurReajusteEnajenaciones rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurreajusteenajenacionesRepository : Repository<ShrT_FurReajusteEnajenaciones>, IShrtFurreajusteenajenacionesRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurreajusteenajenacionesRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
