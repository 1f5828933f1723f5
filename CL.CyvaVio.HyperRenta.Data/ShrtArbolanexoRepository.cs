using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_ArbolAnexo rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtArbolanexoRepository : Repository<ShrT_ArbolAnexo>, IShrtArbolanexoRepository
    {
        private Hr14BdEntities _context;
        public ShrtArbolanexoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
