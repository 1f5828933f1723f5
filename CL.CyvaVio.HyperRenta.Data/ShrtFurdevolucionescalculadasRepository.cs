using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurDevolucionesCalculadas rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurdevolucionescalculadasRepository : Repository<ShrT_FurDevolucionesCalculadas>, IShrtFurdevolucionescalculadasRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurdevolucionescalculadasRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
