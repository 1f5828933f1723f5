using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_ItemPlantilla rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtItemplantillaRepository : Repository<ShrT_ItemPlantilla>, IShrtItemplantillaRepository
    {
        private Hr14BdEntities _context;
        public ShrtItemplantillaRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
