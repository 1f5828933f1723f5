using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Auditoria rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtAuditoriaRepository : Repository<ShrT_Auditoria>, IShrtAuditoriaRepository
    {
        private Hr14BdEntities _context;
        public ShrtAuditoriaRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
