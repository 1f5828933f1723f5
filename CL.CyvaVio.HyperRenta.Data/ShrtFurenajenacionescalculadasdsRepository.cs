using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurEnajenacionesCalculadasDs rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurenajenacionescalculadasdsRepository : Repository<ShrT_FurEnajenacionesCalculadasDs>, IShrtFurenajenacionescalculadasdsRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurenajenacionescalculadasdsRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
