namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    
    /// <summary>
    /// Adds no members; ShrT_CreditoTerminoGiro uses only the generic repository operations.
    /// </summary>
    public interface IShrtCreditoterminogiroRepository : IRepository<ShrT_CreditoTerminoGiro>
    {
    }
}
