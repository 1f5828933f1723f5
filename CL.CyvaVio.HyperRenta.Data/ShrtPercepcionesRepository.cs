using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Percepciones rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtPercepcionesRepository : Repository<ShrT_Percepciones>, IShrtPercepcionesRepository
    {
        private Hr14BdEntities _context;
        public ShrtPercepcionesRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
