using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_AnexoSiiDdjj rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtAnexosiiddjjRepository : Repository<ShrT_AnexoSiiDdjj>, IShrtAnexosiiddjjRepository
    {
        private Hr14BdEntities _context;
        public ShrtAnexosiiddjjRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
