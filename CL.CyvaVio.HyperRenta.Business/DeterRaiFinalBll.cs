/*
 * Thin pass-through to DeterRaiFinalDal for reading, saving and checking the existence of the
 * final RAI record. Reads always pass false and 0 along with the regime.
 */
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class DeterRaiFinalBll
    {
        public static DeterRaiFinalDto ObtenerRaiFinal(string tiporegimen)
        {
            return Data.DeterRaiFinalDal.ObtenerRaiFinal(tiporegimen, false, 0);
        }

        public static void GuardarRaiFinal(DeterRaiFinalDto dto)
        {
            Data.DeterRaiFinalDal.GuardarRaiFinal(dto: dto);
        }

        public static bool ExisteRaiFinal()
        {
            return Data.DeterRaiFinalDal.ExisteRaiFinal();
        }



    }
}
