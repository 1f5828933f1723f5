using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_AjusteSituacionTributaria rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtAjustesituaciontributariaRepository : Repository<ShrT_AjusteSituacionTributaria>, IShrtAjustesituaciontributariaRepository
    {
        private Hr14BdEntities _context;
        public ShrtAjustesituaciontributariaRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
