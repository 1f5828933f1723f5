using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_ArbolCalcIdpc rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtArbolcalcidpcRepository : Repository<ShrT_ArbolCalcIdpc>, IShrtArbolcalcidpcRepository
    {
        private Hr14BdEntities _context;
        public ShrtArbolcalcidpcRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
