using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_ImputacionSocio rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtImputacionsocioRepository : Repository<ShrT_ImputacionSocio>, IShrtImputacionsocioRepository
    {
        private Hr14BdEntities _context;
        public ShrtImputacionsocioRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
