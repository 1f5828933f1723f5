using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurCtrlDevoluciones rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurctrldevolucionesRepository : Repository<ShrT_FurCtrlDevoluciones>, IShrtFurctrldevolucionesRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurctrldevolucionesRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
