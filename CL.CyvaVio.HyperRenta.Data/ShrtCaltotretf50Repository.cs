using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_CalTotRetF50 rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtCaltotretf50Repository : Repository<ShrT_CalTotRetF50>, IShrtCaltotretf50Repository
    {
        private Hr14BdEntities _context;
        public ShrtCaltotretf50Repository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
