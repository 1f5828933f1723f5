namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_RtaAtrbOtCant uses only the generic repository operations.
    /// </summary>
    public interface IShrtRtaatrbotcantRepository : IRepository<ShrT_RtaAtrbOtCant>
    {
    }
}
