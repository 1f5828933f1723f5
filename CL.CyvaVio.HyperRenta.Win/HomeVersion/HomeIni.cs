/*
 * Gives the Windows layer two static calls, each passing straight through to the matching
 * database-update routine in the business layer, with no logic of its own.
 */
using CL.CyvaVio.HyperRenta.Business;

namespace CL.CyvaVio.HyperRenta.Win.HomeVersion
{
	public static class HomeIni
	{
        public static void ExecuteActualizacionesContribuyente()
        {
            CheckActualizacionesBdBll.ExecuteActualizacionesContribuyente();
        }

        public static void ExecuteActualizacionesTransversal()
        {
            CheckActualizacionesBdBll.ExecuteActualizacionesTransversal();
        }
    }
}
