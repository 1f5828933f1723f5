using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurConceptoRecibido rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurconceptorecibidoRepository : Repository<ShrT_FurConceptoRecibido>, IShrtFurconceptorecibidoRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurconceptorecibidoRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
