/*
 * Provides user access checks and counts against an Access database through OleDb: login lookup,
 * product assignment check, session insert, and user totals. Every method uses the one static
 * connection set up once from BaseDatosMdb.Instancia, opening it on entry and closing it in
 * finally. Calls therefore have to run one at a time, because opening a connection that is already
 * open throws. Any failure is passed to the enterprise exception policy named by PoliticaErrores
 * and then rethrown wrapped in SelnoRixException, so callers see only that type.
 */
using System;
using System.Text;
using System.Data.OleDb;
using CL.CyvaVio.HyperRenta.Data.GlobalResources;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public static class MaUsuarioDal
    {
        #region =========Atributos=========
        /// <summary>
        /// Policy name given both to ExceptionPolicy.HandleException and to each SelnoRixException,
        /// so the policy's logging and handling settings apply to every failure here.
        /// </summary>
        private const string PoliticaErrores = "DAL";
        #endregion

        /// <summary>
        /// Built during static initialization, so a failure in InicializarBaseDatos makes every
        /// later use of this class throw TypeInitializationException instead of retrying.
        /// </summary>
        private static readonly OleDbConnection BaseDeDatos = InicializarBaseDatos();

        #region =========Metodos=========

        private static OleDbConnection InicializarBaseDatos()
        {
            try
            {
                // Returns the shared connection object without opening it; each method opens and
                // closes it itself.
                return BaseDatosMdb.Instancia;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                // Unlike the other methods, adds the connection-error resource text so the cause
                // is identifiable.
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores, ResourceSelnoRix.ErrorConectionBdMdb);
            }

        }

        // Obtiene Usuario para Validar Acceso
        public static UsuarioDto ObtenerUsuario(string usrLogin ,string usrClave)
        {
            OleDbCommand command = null ;
            OleDbDataReader reader = null ;
            UsuarioDto usrDto = null;
            try
            {
                // Opening here and closing in finally leaves the shared connection closed after
                // each call, ready for the next Open.
                BaseDeDatos.Open();
                command = new OleDbCommand();
                command.Connection = BaseDeDatos;
                command.CommandType = System.Data.CommandType.Text;

                var cadenaSql = new StringBuilder();
                    cadenaSql.Append("SELECT * FROM ADM_USUARIO");
                    // OleDb binds '?' placeholders by position, not by name, so the two
                    // AddWithValue calls below must stay in login-then-password order. USR_ESTADO
                    // = 1 limits the match to active users.
                    cadenaSql.Append(" WHERE USR_LOGIN = ? AND USR_CLAVE = ? AND USR_ESTADO = 1");
                command.CommandText = cadenaSql.ToString();
                // A null argument is sent as an empty string, so it matches only a row whose login
                // (or password) is stored empty.
                command.Parameters.AddWithValue("@usrLogin", usrLogin ?? string.Empty);
                command.Parameters.AddWithValue("@usrClave", usrClave ?? string.Empty);

                reader = command.ExecuteReader();
                if (!reader.IsClosed)
                {
                    // With no match the method returns null; if several rows match, the last one
                    // read is returned.
                    while (reader.Read())
                    {
                        usrDto = MaUtilitariosDal.CargaUsuario(reader);
                    }
                }
                return usrDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
            finally
            {
                if (command != null) command.Dispose();
                // Disposing the reader before Close in the finally block releases it from the
                // connection.
                if (reader != null) reader.Dispose();
                BaseDeDatos.Close();
            }
        }

        // Verifica si el Usuario tiene asignado el Producto
        public static bool ObtenerExisteProdByUsuario(int idUsuario, int idProducto)
        {
            OleDbCommand command = null;
            OleDbDataReader reader = null;
            var existe = false;
            try
            {
                BaseDeDatos.Open();
                command = new OleDbCommand();
                command.Connection = BaseDeDatos;
                command.CommandType = System.Data.CommandType.Text;

                var cadenaSql = new StringBuilder();
                cadenaSql.Append("SELECT * FROM ADM_PROD_POR_USUARIO");
                cadenaSql.Append(" WHERE ID_USUARIO = {0} AND ID_PROD = {1}");
                // Both ids are written into the SQL text as integers, e.g. 5 and 2 give "WHERE
                // ID_USUARIO = 5 AND ID_PROD = 2".
                command.CommandText = string.Format(cadenaSql.ToString(), idUsuario, idProducto);

                reader = command.ExecuteReader();
                if (!reader.IsClosed)
                {
                    // Any row read means the assignment exists; the columns are not inspected.
                    while (reader.Read())
                    {
                        existe = true;
                    }
                }
                return existe;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (reader != null) reader.Dispose();
                BaseDeDatos.Close();
            }
        }

        // Inserta la Sesion del Usuario y retorna su Id
        public static int InsertaUsuarioSession(int idUsuario, int idAdminUsr)
        {
            OleDbCommand command = null;
            OleDbDataReader reader = null;
            var sesionId = 0;
            try
            {
                BaseDeDatos.Open();
                command = new OleDbCommand();
                command.Connection = BaseDeDatos;
                command.CommandType = System.Data.CommandType.Text;

                var cadenaSql = new StringBuilder();
                cadenaSql.Append("INSERT INTO ADM_USUARIO_SESION (ID_USUARIO, ADM_ID_USUARIO, SES_FINICIO) ");
                cadenaSql.Append(" VALUES ({0},{1},'{2}')");
                // The start value is today's date only, in the current culture's short format,
                // inside quotes, so the time of day is not stored.
                command.CommandText = string.Format(cadenaSql.ToString(), idUsuario, idAdminUsr , DateTime.Now.ToShortDateString() );
                command.ExecuteNonQuery();

                cadenaSql.Clear();
                // The new row's id is taken as the highest ID_SESION for this user pair, which is
                // the row just inserted when ids grow with each insert. The same command and open
                // connection are reused.
                cadenaSql.Append("SELECT MAX(ID_SESION) as ID_SESION FROM ADM_USUARIO_SESION");
                cadenaSql.Append(" WHERE ID_USUARIO = {0} AND ADM_ID_USUARIO = {1} ");
                command.CommandText = string.Format(cadenaSql.ToString(), idUsuario, idAdminUsr);

                reader = command.ExecuteReader();
                if (!reader.IsClosed)
                {
                    while (reader.Read())
                    {
                        sesionId = reader.GetField<int>("ID_SESION");
                    }
                }
                // Returns 0 if the query yields no row.
                return sesionId;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
            finally
            {
                if (command != null) command.Dispose();
                BaseDeDatos.Close();
            }
        }

        //Obtener Total de Usuarios
        public static int ObtenerTotalUsuarios()
        {
            OleDbCommand command = null;
            OleDbDataReader reader = null;
            int totalUsr = 0;
            try
            {
                BaseDeDatos.Open();
                command = new OleDbCommand();
                command.Connection = BaseDeDatos;
                command.CommandType = System.Data.CommandType.Text;
                var cadenaSql = new StringBuilder();
                cadenaSql.Append("SELECT Count(ID_USUARIO) AS TOTUSR FROM ADM_USUARIO");
                // User 90 is left out of the count.
                cadenaSql.Append(" WHERE ID_USUARIO <> 90");
                command.CommandText = cadenaSql.ToString();
                reader = command.ExecuteReader();
                if (!reader.IsClosed)
                {
                    while (reader.Read())
                    {
                        // COUNT always returns one row, so an empty table gives 0.
                        totalUsr = reader.GetField<int>("TOTUSR");
                    }
                }
                return totalUsr;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (reader != null) reader.Dispose();
                BaseDeDatos.Close();
            }
        }
        
        //Obtener Total de Usuarios Activos por Producto
        public static int TotalUsrActivos(int idProd)
        {
            OleDbCommand command = null;
            OleDbDataReader reader = null;
            int totalUsr = 0;
            try
            {
                BaseDeDatos.Open();
                command = new OleDbCommand();
                command.Connection = BaseDeDatos;
                command.CommandType = System.Data.CommandType.Text;
                var cadenaSql = new StringBuilder();
                cadenaSql.Append(" SELECT Count(U.ID_USUARIO) AS TOTUSR ");
                cadenaSql.Append(" FROM ADM_USUARIO AS U INNER JOIN ADM_PROD_POR_USUARIO AS P ON U.ID_USUARIO = P.ID_USUARIO ");
                // The count is taken over joined rows: an active user with two
                // ADM_PROD_POR_USUARIO rows for idProd counts as 2. User 90 is excluded here too.
                cadenaSql.Append(" Where U.USR_ESTADO = 1 And P.ID_Prod = {0} AND U.ID_USUARIO <> 90");
                command.CommandText = string.Format(cadenaSql.ToString(), idProd);
                reader = command.ExecuteReader();
                if (!reader.IsClosed)
                {
                    while (reader.Read())
                    {
                        totalUsr = reader.GetField<int>("TOTUSR");
                    }
                }
                return totalUsr;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (reader != null) reader.Dispose();
                BaseDeDatos.Close();
            }
        }
        #endregion
    }
}
