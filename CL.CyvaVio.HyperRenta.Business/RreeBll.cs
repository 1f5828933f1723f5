/*
 * Returns the real-estate dependency check exactly as the data layer computes it.
 */
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class RreeBll
    {
        public static RreeDependenciasDto CheckDependencias()
        {
            return Data.RreeDal.CheckDependencias();
        }
    }
}
