using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_ArbolPercepciones rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtArbolpercepcionesRepository : Repository<ShrT_ArbolPercepciones>, IShrtArbolpercepcionesRepository
    {
        private Hr14BdEntities _context;
        public ShrtArbolpercepcionesRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
