/*
 * Reports whether the Access database reached through BaseDatosMdbSaldosIntermedios holds any row
 * in IMPUESTOSUS with ACTIVO = 1. Each call resets the connection string, opens the shared
 * connection, and returns false if the table is absent. Otherwise it counts active rows and closes
 * the connection in finally. Errors are logged under the DAL policy and rethrown as
 * SelnoRixException.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public static class ImpuestoSustitutivoDal
    {
        /// <summary>
        /// Resolved once, when the class is first used. A failure here is thrown from a static
        /// initializer, so callers receive it wrapped in TypeInitializationException.
        /// </summary>
        private static readonly OleDbConnection BaseDeDatos = InicializarBaseDatos();

        private const string PoliticaErrores = "DAL";

        private static OleDbConnection InicializarBaseDatos()
        {
            try
            {
                return BaseDatosMdbSaldosIntermedios.Instancia;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores, ResourceSelnoRix.ErrorConectionBdMdb);
            }
        }

        public static bool ExisteImptoSustitutivo()
        {
            OleDbCommand comando = null;

            try
            {
                // ConnectionString may only be set while the connection is closed, and the finally
                // block keeps it closed between calls. Reassigning it here picks up the current
                // value of the setting on every call.
                BaseDeDatos.ConnectionString = VarGlobal.DbMdbSaldoIntermedio;
                BaseDeDatos.Open();

                // The restrictions are catalog, schema, table name and table type. A missing table
                // yields false instead of a query error.
                var exiteTabla = BaseDeDatos.GetSchema("Tables", new[] { null, null, "IMPUESTOSUS", "TABLE" }).Rows.Count > 0;
                if (!exiteTabla) return false;

                comando = new OleDbCommand();
                comando.Connection = BaseDeDatos;
                comando.CommandType = CommandType.Text;
                var sqlQuery = new StringBuilder();
                sqlQuery.Append(" SELECT COUNT(*)");
                sqlQuery.Append("   FROM IMPUESTOSUS ");
                sqlQuery.Append("  WHERE ACTIVO = 1 ");

                comando.CommandText = sqlQuery.ToString();

                var total = 0;

                var conteo = comando.ExecuteScalar();

                if (conteo != null)
                {
                    // The unboxing cast needs the provider to return an Int32. Any other boxed
                    // type throws InvalidCastException, which the catch wraps.
                    total = (int)conteo;
                }

                comando.Dispose();

                if (total > 0) return true;

                return false;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
            finally
            {
                if (comando != null)
                    comando.Dispose();

                // Runs on every path, including the early false return, so the shared connection
                // is left closed for the next Open.
                BaseDeDatos.Close();
            }
        }
    }
}
