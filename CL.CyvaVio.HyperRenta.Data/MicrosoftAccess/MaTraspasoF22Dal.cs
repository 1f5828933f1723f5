/*
 * Writes F22Dto lists into the F22 and F22Socio tables of a Jet database through one lazily
 * created shared OleDbConnection. BaseDatosF22 builds that connection with double-checked locking.
 * MaTraspasoF22Dal takes it once, when the type is first used, and each load method opens it,
 * inserts one row per item and closes it in finally. Because the connection is shared and Open
 * fails on a connection that is already open, calls must not overlap.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using CL.CyvaVio.HyperRenta.Data.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public sealed class BaseDatosF22
    {
        /// <summary>
        /// volatile keeps the unlocked null check from seeing a partly constructed connection.
        /// </summary>
        private static volatile OleDbConnection _instancia;
        private static readonly object SyncRoot = new Object();

        private BaseDatosF22()
        {
        }

        public static OleDbConnection Instancia
        {
            get
            {
                if (_instancia == null)
                {
                    lock (SyncRoot)
                    {
                        if (_instancia == null)
                        {
                            // VarGlobal.DbMaDbTraspasoF22 is read only once, on first access; the
                            // connection is not opened here.
                            _instancia = new OleDbConnection(VarGlobal.DbMaDbTraspasoF22);
                        }
                    }
                }
                return _instancia;
            }
        }
    }

    public static class MaTraspasoF22Dal
    {
        /// <summary>
        /// Política de errores "DAL".
        /// </summary>
        private const string PoliticaErrores = "DAL";
        /// <summary>
        /// This runs as a static field initializer, so an exception from InicializarBaseDatos
        /// surfaces as a TypeInitializationException, and the class stays unusable for the rest of
        /// the process.
        /// </summary>
        private static readonly OleDbConnection BaseDeDatos = InicializarBaseDatos();

        private static OleDbConnection InicializarBaseDatos()
        {
            try
            {
                return BaseDatosF22.Instancia;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores, ResourceSelnoRix.ErrorConectionBdMdb);
            }
        }

        /// <summary>
        /// Rows are inserted one by one with no transaction, so a failure partway through leaves
        /// the earlier rows stored. An empty list opens and closes the connection without inserting
        /// anything.
        /// </summary>
        public static void CargaF22(List<F22Dto> listF22)
        {
            OleDbCommand comando = null;
            try
            {
                BaseDeDatos.Open();
                // One command is reused for every item; only the text and parameters change.
                comando = new OleDbCommand {Connection = BaseDeDatos, CommandType = CommandType.Text};
                foreach (var item in listF22)
                {
                    comando.CommandType = CommandType.Text;
                    var builder = new StringBuilder();
                    builder.Append(" INSERT INTO F22 (iCodigo, iLinea, dblMonto, sOtros) ");
                    builder.Append(" VALUES (?,?,?,?)");
                    comando.CommandText = builder.ToString();
                    // OleDb binds "?" placeholders by position, not by name, so the AddWithValue
                    // calls must follow the column order in the INSERT.
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@iCodigo", item.Codigo);
                    // A null Linea is stored as the type's default, for example 0, rather than as
                    // NULL.
                    comando.Parameters.AddWithValue("@iLinea", item.Linea.GetValueOrDefault());
                    comando.Parameters.AddWithValue("@dblMonto", Convert.ToDouble(item.Monto));
                    // A null Otros is stored as an empty string.
                    comando.Parameters.AddWithValue("@sOtros", (object)item.Otros ?? string.Empty);
                    comando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            } finally {
                if (comando != null) comando.Dispose();
                // Closing in finally returns the shared connection to closed, so the next call's
                // Open succeeds.
                BaseDeDatos.Close();
            }
        }

        /// <summary>
        /// Same flow as CargaF22, but targets F22Socio and adds sRut as the third positional value.
        /// </summary>
        public static void CargaF22Socios(List<F22Dto> listF22)
        {
            OleDbCommand comando = null;
            try
            {
                BaseDeDatos.Open();
                comando = new OleDbCommand {Connection = BaseDeDatos, CommandType = CommandType.Text};
                foreach (var item in listF22)
                {
                    comando.CommandType = CommandType.Text;
                    var builder = new StringBuilder();
                    builder.Append(" INSERT INTO F22Socio (iCodigo, iLinea, sRut, dblMonto, sOtros) ");
                    builder.Append(" VALUES (?,?,?,?,?)");
                    comando.CommandText = builder.ToString();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@iCodigo", item.Codigo);
                    comando.Parameters.AddWithValue("@iLinea", item.Linea.GetValueOrDefault());
                    // A null Rut becomes an empty string, the same way Otros does.
                    comando.Parameters.AddWithValue("@sRut", (object)item.Rut ?? string.Empty);
                    comando.Parameters.AddWithValue("@dblMonto", Convert.ToDouble(item.Monto));
                    comando.Parameters.AddWithValue("@sOtros", (object)item.Otros ?? string.Empty);
                    comando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
            finally
            {
                if (comando != null) comando.Dispose();
                BaseDeDatos.Close();
            }
        }
    }
}
