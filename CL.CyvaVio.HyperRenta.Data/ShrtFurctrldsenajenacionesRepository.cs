using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurCtrlDsEnajenaciones rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurctrldsenajenacionesRepository : Repository<ShrT_FurCtrlDsEnajenaciones>, IShrtFurctrldsenajenacionesRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurctrldsenajenacionesRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
