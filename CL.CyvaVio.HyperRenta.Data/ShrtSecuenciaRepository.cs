using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_Secuencia rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtSecuenciaRepository : Repository<ShrT_Secuencia>, IShrtSecuenciaRepository
    {
        private Hr14BdEntities _context;
        public ShrtSecuenciaRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
