/*
 * Reads one column from a table in a Jet database file whose path is given by the caller. Each
 * call builds, opens and closes its own OleDbConnection and shares no state between calls.
 * Failures go through the "DAL" exception policy and are then rethrown wrapped.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public static class MaIvaDal
    {
        /// <summary>
        /// Política de errores "DAL".
        /// </summary>
        private const string PoliticaErrores = "DAL";

        /// <summary>
        /// Returns the chosen field of the last row read, or 0 when the table has no rows, so an
        /// empty table and a stored zero look the same; errors are logged and rethrown as
        /// SelnoRixException.
        /// </summary>
        public static long? ConexionIva(string nombreBase, string nombreTabla, string nombreCampo)
        {
            OleDbCommand comando = null;
            // The caller's path goes straight into Data Source, and the password is set to empty.
            string cadenaConexion =
                string.Format(
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password=;", nombreBase);
            var conexion = new OleDbConnection(cadenaConexion);
            long? valorRescatado = 0;
            try
            {
                conexion.Open();
                // Table and column names go through Delimitar because identifiers cannot be passed
                // as OleDb parameters.
                comando = new OleDbCommand
                              {
                                  Connection = conexion,
                                  CommandType = CommandType.Text,
                                  CommandText = "SELECT " + Delimitar(nombreCampo) + " FROM " + Delimitar(nombreTabla),
                              };
                OleDbDataReader resultado = comando.ExecuteReader();
                if (!resultado.IsClosed)
                {
                    while (resultado.Read())
                    {
                        // Each row overwrites the previous value, so with rows 5, 9, 3 the result
                        // is 3.
                        valorRescatado = resultado.GetField(nombreCampo, 0L);
                    }
                }
                return valorRescatado;
            }
            catch (Exception ex)
            {
                // The exception is handed to the Enterprise Library "DAL" policy first, then
                // wrapped in SelnoRixException with the same policy name.
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            } finally {
                // comando is still null if Open threw, hence the check; the connection is closed
                // either way.
                if (comando != null) comando.Dispose();
                conexion.Close();
            }
        }

        /// <summary>
        /// Brackets the name and doubles any closing bracket inside it, so "a]b" becomes "[a]]b]"
        /// and null becomes "[]".
        /// </summary>
        private static string Delimitar(string nombre)
        {
            return "[" + (nombre ?? string.Empty).Replace("]", "]]") + "]";
        }
    }
}
