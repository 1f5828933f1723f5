/*
 * Passes database upkeep requests straight to CheckActualizacionesBdDal with no added checks or
 * error handling: running the Contribuyente and Transversal update sets, testing whether a named
 * SQL database exists, creating one, and loading a script.
 */
using CL.CyvaVio.HyperRenta.Data;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class CheckActualizacionesBdBll
    {
        public static void ExecuteActualizacionesContribuyente()
        {
            CheckActualizacionesBdDal.ExecuteActualizacionesContribuyente();
        }

        public static void ExecuteActualizacionesTransversal()
        {
            CheckActualizacionesBdDal.ExecuteActualizacionesTransversal();
        }

        public static void CreateBaseDatosSql(string nameDb)
        {
            CheckActualizacionesBdDal.CreateBaseDatosSql(nameDb);
        }

        /// <summary>
        /// The target comes only from the connection argument, not from a database name, so it need
        /// not match what CreateBaseDatosSql created.
        /// </summary>
        public static void CargaScriptBaseDatosSql(string script, string connection)
        {
            CheckActualizacionesBdDal.CargaScriptBaseDatosSql(script, connection);
        }

        public static bool ExisteBaseDatosSql(string nameDb)
        {
            return CheckActualizacionesBdDal.ExisteBaseDatosSql(nameDb);
        }
    }
}
