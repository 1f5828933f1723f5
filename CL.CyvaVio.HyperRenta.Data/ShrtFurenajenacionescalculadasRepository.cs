using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurEnajenacionesCalculadas rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurenajenacionescalculadasRepository : Repository<ShrT_FurEnajenacionesCalculadas>, IShrtFurenajenacionescalculadasRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurenajenacionescalculadasRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
