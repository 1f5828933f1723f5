using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurReajusteDevoluciones rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurreajustedevolucionesRepository : Repository<ShrT_FurReajusteDevoluciones>, IShrtFurreajustedevolucionesRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurreajustedevolucionesRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
