/*
 * Exposes one existence check, forwarded unchanged to ImpuestoSustitutivoDal in the
 * MicrosoftAccess data namespace.
 */
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
namespace CL.CyvaVio.HyperRenta.Business
{
    public static class ImpuestoSustitutivoBll
    {
    
        public static bool ExisteImp()
        {
            return ImpuestoSustitutivoDal.ExisteImptoSustitutivo(); 
        }

    }
}
