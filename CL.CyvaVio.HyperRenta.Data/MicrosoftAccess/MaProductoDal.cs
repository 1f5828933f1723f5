/*
 * Looks up product ids and tax years, and records product sessions, in the Access database,
 * through the same shared connection that MaContribuyenteDal uses. Each method opens that
 * connection, runs SQL built with string.Format, reads results through GetField and closes the
 * connection in finally. Errors go through the DAL exception policy and are rethrown wrapped in a
 * SelnoRixException.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Data.OleDb;
using System.Text;
using CL.CyvaVio.HyperRenta.Data.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public static class MaProductoDal
    {
        /// <summary>
        /// Politica de errores de la Capa
        /// </summary>
        private const string PoliticaErrores = "DAL";

        #region Constructor

        /// <summary>
        /// Inicializa base de datos.
        /// </summary>
        /// <returns></returns>
        private static OleDbConnection InicializarBaseDatos()
        {
            // Runs once, from the BaseDeDatos initializer, when the class is first used; a failure
            // reaches that caller as a TypeInitializationException.
            try
            {
                return BaseDatosMdb.Instancia;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores, ResourceSelnoRix.ErrorConectionBdMdb);
            }
        }
        /// <summary>
        /// Propiedad de acceso a la base de datos.
        /// </summary>
        private static readonly OleDbConnection BaseDeDatos = InicializarBaseDatos();

        #endregion
        /// <summary>
        /// Obtiene el id del producto.
        /// </summary>
        /// <returns>Id del Producto</returns>
        /// codigo es la prod_codigo
        public static int ObtenerIdProducto(int codigo, int annio)
        {
            // Returns the ID_PROD whose PROD_CODIGO is codigo and whose PROD_ANIO is annio, or 0
            // when no row matches.
            OleDbCommand cmd = null;
            OleDbDataReader salida = null;
            int idProducto = 0;

            try
            {
                BaseDeDatos.Open();
                cmd = new OleDbCommand();
                cmd.Connection = BaseDeDatos;
                cmd.CommandType = System.Data.CommandType.Text;


                StringBuilder comando = new StringBuilder();
                comando.Append(" SELECT ID_PROD FROM ADM_PRODUCTO");
                comando.Append(" WHERE PROD_CODIGO = {0} AND PROD_ANIO = {1}");

                cmd.CommandText = string.Format(comando.ToString(), codigo, annio);

                salida = cmd.ExecuteReader();

                if (!salida.IsClosed)
                {
                    while (salida.Read())
                    {
                        // Each row overwrites the last, so if several products share the same code
                        // and year, the last one read is returned.
                        idProducto = salida.GetField<int>("ID_PROD", 0);
                    }
                }


                return idProducto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (salida != null)
                    salida.Dispose();

                BaseDeDatos.Close();
            }
        }

        public static int ObtenerAnnioTributario(int codigoProd)
        {
            // Returns the latest PROD_ANIO recorded for the product code. Example: rows for code 7
            // in 2020 and 2021 yield 2021.
            OleDbCommand cmd = null;
            OleDbDataReader salida = null;
            int annioTributario = 0;

            try
            {
                BaseDeDatos.Open();
                cmd = new OleDbCommand();
                cmd.Connection = BaseDeDatos;
                cmd.CommandType = System.Data.CommandType.Text;


                StringBuilder comando = new StringBuilder();
                // MAX always produces a single row, so the loop reads exactly once; when no
                // product has the code, ANNIO is NULL and the result is whatever GetField gives
                // for it with fallback 0.
                comando.Append("SELECT MAX(PROD_ANIO) AS ANNIO FROM ADM_PRODUCTO");
                comando.Append(" WHERE PROD_CODIGO = {0}");

                cmd.CommandText = string.Format(comando.ToString(), codigoProd);

                salida = cmd.ExecuteReader();

                if (!salida.IsClosed)
                {
                    while (salida.Read())
                    {
                        annioTributario = salida.GetField<int>("ANNIO", 0);
                    }
                }


                return annioTributario;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (salida != null)
                    salida.Dispose();

                BaseDeDatos.Close();
            }
        }


        public static int InsertaProdSession(int idUsuario, int idProd)
        {
            // Inserts an open session row for the user and product, then returns the highest
            // session id stored for that pair, read back after the insert.
            OleDbCommand cmd = null;
            OleDbDataReader salida = null;
            int idSesionProd = 0;

            try
            {
                BaseDeDatos.Open();
                cmd = new OleDbCommand();
                cmd.Connection = BaseDeDatos;
                cmd.CommandType = System.Data.CommandType.Text;


                StringBuilder comando = new StringBuilder();
                comando.Append("INSERT INTO ADM_USUARIO_PROD_SESION (ID_USUARIO, ID_PROD, SEP_FECHA_HORA_INI, SEP_FECHA_HORA_TER) ");
                // The end time stays NULL. The start time goes in as a quoted literal, written in
                // the current culture's default DateTime format by string.Format.
                comando.Append(" VALUES ({0},{1},'{2}', NULL)");

                cmd.CommandText = string.Format(comando.ToString(), idUsuario, idProd, DateTime.Now);
                cmd.ExecuteNonQuery();

                // The builder is cleared and the same command and open connection are reused, so
                // the SELECT runs after the insert and its MAX already counts the new row.
                comando.Clear();
                comando.Append("SELECT MAX(ID_SESIONPROD) as ID_SESIONPROD FROM ADM_USUARIO_PROD_SESION");
                comando.Append(" WHERE ID_USUARIO = {0} AND ID_PROD = {1} ");
                cmd.CommandText = string.Format(comando.ToString(), idUsuario, idProd);

                salida = cmd.ExecuteReader();

                if (!salida.IsClosed)
                {
                    while (salida.Read())
                    {
                        // Example: if the pair already had sessions 10 and 14 and the insert
                        // created 15, then 15 is returned.
                        idSesionProd = salida.GetField<int>("ID_SESIONPROD", 0);
                    }
                }

                return idSesionProd;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (salida != null)
                    salida.Dispose();

                BaseDeDatos.Close();
            }
        }
    }
}
