using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Plantilla rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtPlantillaRepository : Repository<ShrT_Plantilla>, IShrtPlantillaRepository
    {
        private Hr14BdEntities _context;
        public ShrtPlantillaRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
