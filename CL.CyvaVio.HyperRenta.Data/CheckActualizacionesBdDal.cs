/*
 * Checks, creates and updates the program's SQL Server databases: it tests whether a database
 * exists, lists the contributor databases, creates a database, runs a script against a given
 * connection, and applies settings updates to contributor databases. Methods that go through
 * UnitOfWork first point the shared VarGlobal.Hr14BdEntitiesConection at the master connection and
 * restore it in finally, whether the query succeeds or throws. Methods that use SqlCommand open
 * their own connection and close it in finally. Every failure is passed to the "DAL" exception
 * policy and rethrown as a SelnoRixException that keeps the original message and inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    // Grupo de funciones utilizadas en la actualizacion de estructuras y datos de la BD Base y BD de Contribuyentes del programa

    public static class CheckActualizacionesBdDal
    {
        #region Funciones asociadas a controlar la estructura y datos de la BD Base

        /// <summary>
        /// The shared connection setting is saved before the UnitOfWork is built and put back in
        /// finally, so later data access returns to the contributor database even after an error
        /// here.
        /// </summary>
        public static bool ExisteBaseDatosSql(string nameDb)
        {
            var tempBdm = VarGlobal.Hr14BdEntitiesConection;

            try
            {
                VarGlobal.Hr14BdEntitiesConection = VarGlobal.Hr14BdEntitiesMaster;

                using (var objBd = new UnitOfWork())
                {
                    return IsExisteBaseDatos(objBd, nameDb);
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                // Wraps the original exception after the policy has handled it, so callers only
                // need to catch SelnoRixException.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            finally
            {
                VarGlobal.Hr14BdEntitiesConection = tempBdm;
            }
        }

        /// <summary>
        /// Opens a connection with the master connection string and runs a CREATE DATABASE command
        /// with the given name.
        /// </summary>
        public static void CreateBaseDatosSql(string nameDb)
        {
            SqlCommand command = null;
            SqlConnection connection = null;

            try
            {
                connection = new SqlConnection(VarGlobal.Hr14BdEntitiesMaster);
                connection.Open();
                command = new SqlCommand();
                command.Connection = connection;
                command.CommandType = CommandType.Text;
                var query = new StringBuilder();
                query.Append("CREATE DATABASE " + nameDb + " ");
                command.CommandText = query.ToString();
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
        }

        /// <summary>
        /// Runs the whole script as one command on the caller's connection string, with a
        /// 200-second timeout instead of the default.
        /// </summary>
        public static void CargaScriptBaseDatosSql(string script, string connection)
        {
            SqlCommand command = null;
            SqlConnection sqlConnection = null;

            try
            {
                sqlConnection = new SqlConnection(connection);
                sqlConnection.Open();
                command = new SqlCommand();
                command.Connection = sqlConnection;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 200;
                var query = new StringBuilder();
                query.Append(script);
                command.CommandText = query.ToString();
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            finally
            {
                if (command != null) command.Dispose();
                if (sqlConnection != null) sqlConnection.Close();
            }
        }

        #endregion

        #region Funciones asociadas a controlar la estructura y datos de las BDs de los Contribuyentes del programa

        /// <summary>
        /// Lists the names of databases that start with HrRabBd followed by at least one character,
        /// since _ in LIKE matches any single character.
        /// </summary>
        public static List<string> ObtenerListaBdContribSql()
        {
            var tempBdm = VarGlobal.Hr14BdEntitiesConection;

            try
            {
                VarGlobal.Hr14BdEntitiesConection = VarGlobal.Hr14BdEntitiesMaster;

                using (var objBd = new UnitOfWork())
                {
                    const string sql = @"SELECT name FROM master.dbo.sysdatabases WHERE ('['+ name +']' LIKE 'HrRabBd_%' OR name LIKE 'HrRabBd_%')";
                    var lstNombreBd = objBd.Database().SqlQuery<string>(sql).ToList();
                    return lstNombreBd;
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            finally
            {
                VarGlobal.Hr14BdEntitiesConection = tempBdm;
            }
        }

        /// <summary>
        /// Checks the name both as written and wrapped in square brackets; a null name is sent as
        /// an empty string, and when no row comes back FirstOrDefault yields 0, so the result is
        /// false.
        /// </summary>
        public static bool IsExisteBaseDatos(UnitOfWork objBd, string nameBd)
        {
            string sql = @"SELECT 1 FROM master.dbo.sysdatabases WHERE ('['+ name +']' = @nameBd OR name = @nameBd)";
            int count = objBd.Database().SqlQuery<int>(sql, new SqlParameter("@nameBd", (object)nameBd ?? string.Empty)).FirstOrDefault();

            if (count == 1)
                return true;

            return false;
        }

        #endregion

        #region Actualizaciones de codigo sobre version base de Contribuyentes (BD de Contribuyente)

        /// <summary>
        /// Updates run against a contributor database; each step checks before it writes, so
        /// running the method again leaves existing data untouched.
        /// </summary>
        public static void ExecuteActualizacionesContribuyente()
        {
            // 2020.2 -- Se resetea la configuracion de la renta a sugerida, si no existe configuracion previa
            if (ConfigRliDal.GetConfigRliEmpresa() == null)
                ConfigRliDal.GuardarConfig(ConfigRli.SUGERIDA, ConfigRliDal.GetLstIdsNodosConfigSugerida(), true);
        }

        #endregion

        #region Actualizaciones de codigo sobre version base de Transversal (BD Base)

        public static void ExecuteActualizacionesTransversal()
        {
        }

        #endregion
    }
}
