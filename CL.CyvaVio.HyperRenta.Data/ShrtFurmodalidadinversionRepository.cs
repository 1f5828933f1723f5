using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// ShrT_FurModalidadInversion rows; every operation comes from Repository over the given context.
    /// </summary>
    public class ShrtFurmodalidadinversionRepository : Repository<ShrT_FurModalidadInversion>, IShrtFurmodalidadinversionRepository
    {
        private Hr14BdEntities _context;
        public ShrtFurmodalidadinversionRepository(Hr14BdEntities context) : base(context)
        {
            _context = context;
        }
    }
}
