using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Contribuyente rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtContribuyenteRepository : Repository<ShrT_Contribuyente>, IShrtContribuyenteRepository
    {
        private Hr14BdEntities _context;
        public ShrtContribuyenteRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
