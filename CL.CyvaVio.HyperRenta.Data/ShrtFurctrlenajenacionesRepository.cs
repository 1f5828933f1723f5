using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurCtrlEnajenaciones rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurctrlenajenacionesRepository : Repository<ShrT_FurCtrlEnajenaciones>, IShrtFurctrlenajenacionesRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurctrlenajenacionesRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
