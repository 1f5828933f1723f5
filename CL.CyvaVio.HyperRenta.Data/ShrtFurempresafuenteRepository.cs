using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurEmpresaFuente rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurempresafuenteRepository : Repository<ShrT_FurEmpresaFuente>, IShrtFurempresafuenteRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurempresafuenteRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
