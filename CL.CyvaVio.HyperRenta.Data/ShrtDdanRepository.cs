using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Ddan rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtDdanRepository : Repository<ShrT_Ddan>, IShrtDdanRepository
    {
        private Hr14BdEntities _context;
        public ShrtDdanRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
