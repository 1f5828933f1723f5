using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.GlobalResources;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    /// <summary>
    /// Writes the sworn-statement rows built by the transfer methods into the DDJJ transfer
    /// database, one table per statement (DDJJ1947, DDJJ1909 ...). Each row is one record whose
    /// columns are the DTO's simple properties under the same names.
    /// </summary>
    public static class MaTraspasosDal
    {
        private const string PoliticaErrores = "DAL";

        /// <summary>
        /// Set during type initialization, like the other Access classes, so a connection failure
        /// surfaces on first use of the class.
        /// </summary>
        private static readonly OleDbConnection BaseDeDatos = InicializarBaseDatos();

        private static OleDbConnection InicializarBaseDatos()
        {
            try
            {
                return BaseDatosDDJJ.Instancia;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores, ResourceSelnoRix.ErrorConectionBdMdb);
            }
        }

        public static void CargarDeclaracionJurada1947(List<Ddjj1947Dto> lista)
        {
            Cargar("DDJJ1947", lista);
        }

        public static void CargarDeclaracionJurada1909(List<GastosRechazadosAnexoDto> lista)
        {
            Cargar("DDJJ1909", lista);
        }

        public static void CargarDeclaracionJurada1909_RetirosPresuntos(List<Ddjj1909Dto> lista)
        {
            Cargar("DDJJ1909RetirosPresuntos", lista);
        }

        public static void CargarDeclaracionJurada1923(List<Ddjj1923Dto> lista)
        {
            Cargar("DDJJ1923", lista);
        }

        public static void CargarDeclaracionJurada1926(List<Ddjj1926Dto> lista)
        {
            Cargar("DDJJ1926", lista);
        }

        public static void CargarDeclaracionJurada1803(List<Ddjj1803Dto> lista)
        {
            Cargar("DDJJ1803", lista);
        }

        public static void CargarDeclaracionJurada1940(List<Ddjj1940Dto> lista)
        {
            Cargar("DDJJ1940", lista);
        }

        /// <summary>
        /// Each 1948 row also stores the PPM rate it was computed with, in the TasaPPM column.
        /// </summary>
        public static void CargarDeclaracionJurada1948(List<Ddjj1948Dto> lista, decimal tasaPpm)
        {
            Cargar("DDJJ1948", lista, new KeyValuePair<string, object>("TasaPPM", tasaPpm));
        }

        public static void CargarDeclaracionJurada1929(List<FExOperacionesExteriorDto> lista)
        {
            Cargar("DDJJ1929", lista);
        }

        /// <summary>
        /// Inserts every item with no transaction, as MaTraspasoF22Dal does, so rows written
        /// before an error stay in the table. Null values are written as NULL.
        /// </summary>
        private static void Cargar<T>(string tabla, List<T> lista, params KeyValuePair<string, object>[] extras)
        {
            var propiedades = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && EsSimple(p.PropertyType)).ToList();
            var columnas = propiedades.Select(p => p.Name).Concat(extras.Select(e => e.Key)).ToList();
            var sql = "INSERT INTO " + tabla + " (" + string.Join(", ", columnas) + ") VALUES ("
                      + string.Join(", ", columnas.Select(c => "?")) + ")";
            OleDbCommand comando = null;
            try
            {
                BaseDeDatos.Open();
                comando = new OleDbCommand(sql, BaseDeDatos) { CommandType = CommandType.Text };
                foreach (var item in lista)
                {
                    // OleDb binds parameters by position, in the order of the column list.
                    comando.Parameters.Clear();
                    foreach (var propiedad in propiedades)
                        comando.Parameters.AddWithValue("@" + propiedad.Name, propiedad.GetValue(item) ?? DBNull.Value);
                    foreach (var extra in extras)
                        comando.Parameters.AddWithValue("@" + extra.Key, extra.Value ?? DBNull.Value);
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

        /// <summary>
        /// Numbers, text, dates and flags (nullable or not) become columns; lists and other objects
        /// do not.
        /// </summary>
        private static bool EsSimple(Type tipo)
        {
            tipo = Nullable.GetUnderlyingType(tipo) ?? tipo;
            return tipo.IsPrimitive || tipo.IsEnum || tipo == typeof(string) || tipo == typeof(decimal) || tipo == typeof(DateTime);
        }
    }
}
