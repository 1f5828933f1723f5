using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Configuracion rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtConfiguracionRepository : Repository<ShrT_Configuracion>, IShrtConfiguracionRepository
    {
        private Hr14BdEntities _context;
        public ShrtConfiguracionRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
