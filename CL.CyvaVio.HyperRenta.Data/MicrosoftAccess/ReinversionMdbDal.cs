/*
 * Reads reinvestment detail rows from the Access database behind BaseDatosMdbFutPar into DTO
 * lists, and empties the related ShrT_ tables through UnitOfWork so the process can start over.
 * Each Obtener method opens the single shared static connection and returns null if its table is
 * absent. It then runs a fixed query, maps every row with its matching Carga method, and closes
 * the connection in finally. Calls must not overlap, because Open on an already open
 * OleDbConnection throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.GlobalResources;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public static class ReinversionMdbDal
    {
        /// <summary>
        /// Shared by every Obtener method here. Its connection string is fixed when
        /// BaseDatosMdbFutPar first builds it, since nothing in this class reassigns it.
        /// </summary>
        private static readonly OleDbConnection BaseDeDatos = InicializarBaseDatos();
        private const string PoliticaErrores = "DAL";

        /// <summary>
        /// Failures obtaining the instance are wrapped with the ErrorConectionBdMdb resource,
        /// unlike query failures, which carry only the original message.
        /// </summary>
        private static OleDbConnection InicializarBaseDatos()
        {
            try
            {
                return BaseDatosMdbFutPar.Instancia;

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores, ResourceSelnoRix.ErrorConectionBdMdb);
            }
        }

        ///<summary>
        ///Retorna en una lista todos los registros de la tabla reinversionDetalleTotal de la
        ///base de datos access fur reinversión.
        ///</summary>
        ///<returns>List<FurDetalleTotalReinversionDto></returns>
        public static List<FurDetalleTotalReinversionDto> ObtenerDatosAccessFur_DetalleTotal()
        {
            OleDbCommand comando = null;
            OleDbDataReader dataReader = null;
            List<FurDetalleTotalReinversionDto> lstDetallesTotales = new List<FurDetalleTotalReinversionDto>();
            FurDetalleTotalReinversionDto detalleTotales = new FurDetalleTotalReinversionDto();

            try
            {
                // Opened before the schema check because GetSchema requires an open connection.
                // The finally Close also covers the early null return.
                BaseDeDatos.Open();
                comando = new OleDbCommand();
                comando.Connection = BaseDeDatos;

                var exiteTabla = BaseDeDatos.GetSchema("Tables", new[] { null, null, "FUR_REINVERSION_DETALLE_TOTALES", "TABLE" }).Rows.Count > 0;
                // An absent table gives null, whereas a table that exists but has no matching rows
                // gives an empty list, so callers must handle both.
                if (!exiteTabla) return null;

                comando.CommandType = CommandType.Text;
                var sqlQuery = new StringBuilder();
                // Seven key columns define each group, and thirteen amount columns are summed per
                // group. DDT.dblAccionesCompradas is aliased dblAccionesCompradas1, which is the
                // name CargaDetallesTotales reads. For example, two rows with identical keys and
                // dblImptoArt21 of 40 and 60 come back as one row with 100.
                sqlQuery.Append(" SELECT iIdCertificado, REI.strRutContribuyente, iIdModalidadInversion, iIdConceptoRecibido, DDT.iAnioEjercicio, sRutContribuyente, dFechaRecepcionFondos,");
                sqlQuery.Append(" SUM(dblMontoRetiroIngNoRtaAIS) AS dblMontoRetiroIngNoRtaAIS, SUM(DDT.dblAccionesCompradas) AS dblAccionesCompradas1, SUM(dblMontoRtaAfectaIGC) AS dblMontoRtaAfectaIGC, SUM(dblMontoRtaExentaIGC) AS dblMontoRtaExentaIGC,");
                sqlQuery.Append(" SUM(dblMontoRetiroIngNoRta) AS dblMontoRetiroIngNoRta, SUM(dblExcesoDeRetiros) AS dblExcesoDeRetiros, SUM(dblIncrementoIDPC) AS dblIncrementoIDPC, SUM(dblImpto1raCCDerecho) AS dblImpto1raCCDerecho,");
                sqlQuery.Append(" SUM(dblImpto1raCSDerecho) AS dblImpto1raCSDerecho, SUM(dblCreditoImptoExterno) AS dblCreditoImptoExterno, SUM(dblImptoArt21) AS dblImptoArt21, SUM(dblUtilNetaCCredito) AS dblUtilNetaCCredito, SUM(dblUtilNetaSCredito) AS dblUtilNetaSCredito");
                // The inner join pairs each detail row with its FUR_REINVERSION header by
                // certificate number. Detail rows with no header of that number are not returned.
                sqlQuery.Append("   FROM FUR_REINVERSION_DETALLE_TOTALES DDT INNER JOIN FUR_REINVERSION REI ON DDT.iIdCertificado = REI.iIdNroCertificado");
                // After the join, only pairs whose dFechaRecepcionFondos and sRutEmpresaFuente
                // equal the header's dtFechaRecepcionFondos and strRutContribuyente are kept. A
                // detail row filed under another date or company is dropped.
                sqlQuery.Append("   where  DDT.dFechaRecepcionFondos = REI.dtFechaRecepcionFondos and DDT.sRutEmpresaFuente = REI.strRutContribuyente");
                // Every non-aggregated SELECT column must appear in this list or Access rejects
                // the query, so a new plain column has to be added in both places.
                sqlQuery.Append("   GROUP BY iIdCertificado, REI.strRutContribuyente, iIdModalidadInversion, iIdConceptoRecibido, DDT.iAnioEjercicio, sRutContribuyente, dFechaRecepcionFondos");

                comando.CommandText = sqlQuery.ToString();
                dataReader = comando.ExecuteReader();
                if (!dataReader.IsClosed)
                {
                    while (dataReader.Read())
                    {
                        // Read advances to the next grouped row. CargaDetallesTotales maps only
                        // the current row and never moves the reader.
                        detalleTotales = CargaDetallesTotales(dataReader);
                        lstDetallesTotales.Add(detalleTotales);
                    }
                }
                return lstDetallesTotales;
            }
            catch (Exception ex)
            {
                // Every failure is logged under the DAL policy and then wrapped, so callers only
                // see SelnoRixException.
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
            finally
            {
                // The null checks cover failures at Open, which happen before the command exists,
                // and the early return, which happens before the reader exists.
                if (comando != null)
                    comando.Dispose();
                if (dataReader != null)
                    dataReader.Dispose();
                // Returns the shared connection to the closed state that the next Open in this
                // class needs.
                BaseDeDatos.Close();
            }
        }

        ///<summary>
        ///Recibe como parametro la consulta creada en el metodo ObtenerDatosAccess y retorna una lista
        ///con el detalle de los totales ya lleno con la informacion de la query.
        ///</summary>
        ///<param name="salida"></param>
        ///<returns>List<FurDetalleTotalReinversionDto></returns>
        public static FurDetalleTotalReinversionDto CargaDetallesTotales(IDataReader salida)
        {
            // Builds one DTO from the reader's current row. Columns are looked up by the SELECT
            // aliases, so renaming an alias means renaming it here too. Both RUT values have every
            // dot removed, e.g. "1.234.567-8" becomes "1234567-8". The DateTime.Today fallback is
            // evaluated at each call.
            FurDetalleTotalReinversionDto detalleTotales = new FurDetalleTotalReinversionDto
            {
                Emf_SRutEmpresaFuente = salida.GetField("strRutContribuyente", string.Empty).Replace(".", ""),
                Modalidad = salida.GetField("iIdModalidadInversion", string.Empty),
                Concepto = salida.GetField("iIdConceptoRecibido", string.Empty),
                Com_IAnnioEjercicio = salida.GetField("iAnioEjercicio", 0),
                Sac_SRutAccionista = salida.GetField("sRutContribuyente", string.Empty).Replace(".", ""),

                Rdt_IdCertificado = salida.GetField("iIdCertificado", 0),
                Rdt_DFechaRecepcionFondos = salida.GetField("dFechaRecepcionFondos", DateTime.Today),
                Rdt_DblMontoRetiroIngNoRtaAis = salida.GetField("dblMontoRetiroIngNoRtaAIS", 0L),
                Rdt_DblAccionesCompradas = salida.GetField("dblAccionesCompradas1", 0L),
                Rdt_DblMontoRtaAfectaIgc = salida.GetField("dblMontoRtaAfectaIGC", 0L),
                Rdt_DblMontoRtaExentaIgc = salida.GetField("dblMontoRtaExentaIGC", 0L),
                Rdt_DblMontoRetiroIngNoRta = salida.GetField("dblMontoRetiroIngNoRta", 0L),
                Rdt_DblExcesoDeRetiros = salida.GetField("dblExcesoDeRetiros", 0L),
                Rdt_DblIncrementoIdpc = salida.GetField("dblIncrementoIDPC", 0L),
                Rdt_DblImpto1raCcDerecho = salida.GetField("dblImpto1raCCDerecho", 0L),
                Rdt_DblImpto1raCsDerecho = salida.GetField("dblImpto1raCSDerecho", 0L),
                Rdt_DblCreditoImptoExterno = salida.GetField("dblCreditoImptoExterno", 0L),
                Rdt_DblImptoArt21 = salida.GetField("dblImptoArt21", 0L),
                Rdt_DblUtilNetaCCredito = salida.GetField("dblUtilNetaCCredito", 0L),
                Rdt_DblUtilNetaSCredito = salida.GetField("dblUtilNetaSCredito", 0L)
            };
            return detalleTotales;
        }

        ///<summary>
        ///Retorna en una lista todos los registros de la tabla reinversionDetalleAfecto de la
        ///base de datos access fur reinversion.
        ///</summary>
        ///<returns>List<FurDetalleReinversionAfectoDto></returns>
        public static List<FurDetalleReinversionAfectoDto> ObtenerDatosAccessFur_DetalleAfecto()
        {
            OleDbCommand comando = null;
            OleDbDataReader dataReader = null;
            List<FurDetalleReinversionAfectoDto> lstDetallesAfectos = new List<FurDetalleReinversionAfectoDto>();
            FurDetalleReinversionAfectoDto detalleAfectos = new FurDetalleReinversionAfectoDto();

            try
            {
                BaseDeDatos.Open();
                comando = new OleDbCommand();
                comando.Connection = BaseDeDatos;

                var exiteTabla = BaseDeDatos.GetSchema("Tables", new[] { null, null, "FUR_REINVERSION_DETALLE_AFECTO", "TABLE" }).Rows.Count > 0;
                // Null again signals a missing FUR_REINVERSION_DETALLE_AFECTO table, distinct from
                // the empty list returned for a present but empty one.
                if (!exiteTabla) return null;

                comando.CommandType = CommandType.Text;
                var sqlQuery = new StringBuilder();
                // Rows are returned one per table row, without aggregation. The column iAñoOrigen
                // contains a non-ASCII letter, and it must match the file's column name exactly
                // both here and in CargaDetalleAfecto.
                sqlQuery.Append(" SELECT iIdCertificado, iAñoOrigen, dblTasa, dblUtilidadBruta, dblUtilidadNetaConCredito, dblUtilidadNetaSinCredito, dblIncremento, dblCreditoConDerecho, dblCreditoSinDerecho, dblCreditoImpuestoExterior, dblCreditoExteriorArt21");
                sqlQuery.Append("   FROM FUR_REINVERSION_DETALLE_AFECTO");
                // Ordering by iIdCertificado keeps each certificate's rows adjacent in the
                // returned list. Rows sharing a certificate have no defined order among
                // themselves.
                sqlQuery.Append("   ORDER BY iIdCertificado asc");

                comando.CommandText = sqlQuery.ToString();
                dataReader = comando.ExecuteReader();
                if (!dataReader.IsClosed)
                {
                    while (dataReader.Read())
                    {
                        detalleAfectos = CargaDetalleAfecto(dataReader);
                        lstDetallesAfectos.Add(detalleAfectos);
                    }
                }
                return lstDetallesAfectos;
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
                if (dataReader != null)
                    dataReader.Dispose();
                // Closing in finally also covers the early null return.
                BaseDeDatos.Close();
            }
        }

        ///<summary>
        ///Recibe como parametro la consulta creada en el metodo ObtenerDatosAccessFur_DetalleAfecto y retorna una lista
        ///con el detalle de los totales ya lleno con la informacion de la query.
        ///</summary>
        ///<param name="salida"></param>
        ///<returns>List<FurDetalleReinversionAfectoDto</returns>
        public static FurDetalleReinversionAfectoDto CargaDetalleAfecto(IDataReader salida)
        {
            // Maps one unaggregated row. dblTasa alone is read with a decimal fallback, the
            // amounts with long fallbacks, and the certificate and year with int fallbacks. Column
            // names are the raw table names because the query uses no aliases.
            var detalleAfecto = new FurDetalleReinversionAfectoDto
            {
                IdCertificadoAccessAfecto = salida.GetField("iIdCertificado", 0),//iIdCertificado
                IAnnioOrigen = salida.GetField("iAñoOrigen", 0),//iAñoOrigen
                DblTasa = salida.GetField("dblTasa", decimal.Zero),//dblTasa
                DblUtilidadBruta = salida.GetField("dblUtilidadBruta", 0L),//dblUtilidadBruta
                DblUtilidadNetaConCredito = salida.GetField("dblUtilidadNetaConCredito", 0L),//dblUtilidadNetaConCredito
                DblUtilidadNetaSinCredito = salida.GetField("dblUtilidadNetaSinCredito", 0L),//dblUtilidadNetaSinCredito
                DblIncremento = salida.GetField("dblIncremento", 0L),//dblIncremento
                DblCreditoConDerecho = salida.GetField("dblCreditoConDerecho", 0L),//dblCreditoConDerecho
                DblCreditoSinDerecho = salida.GetField("dblCreditoSinDerecho", 0L),//dblCreditoSinDerecho
                DblCreditoImpuestoExterior = salida.GetField("dblCreditoImpuestoExterior", 0L),//dblCreditoImpuestoExterior
                DblCreditoExterior21 = salida.GetField("dblCreditoExteriorArt21", 0L)//dblCreditoExteriorArt21
            };

            return detalleAfecto;
        }

        ///<summary>
        ///Retorna en una lista todos los registros de la tabla reinversionDetalleExento de la
        ///base de datos access fur reinversion.
        ///</summary>
        ///<returns>List<FurDetalleReinversionExentoDto></returns>
        public static List<FurDetalleReinversionExentoDto> ObtenerDatosAccessFur_DetalleExento()
        {
            OleDbCommand comando = null;
            OleDbDataReader dataReader = null;
            List<FurDetalleReinversionExentoDto> lstDetallesExento = new List<FurDetalleReinversionExentoDto>();
            FurDetalleReinversionExentoDto detalleExento = new FurDetalleReinversionExentoDto();

            try
            {
                BaseDeDatos.Open();
                comando = new OleDbCommand();
                comando.Connection = BaseDeDatos;

                var exiteTabla = BaseDeDatos.GetSchema("Tables", new[] { null, null, "FUR_REINVERSION_DETALLE_EXENTO", "TABLE" }).Rows.Count > 0;
                // A missing FUR_REINVERSION_DETALLE_EXENTO table gives null, while a present but
                // empty one gives an empty list.
                if (!exiteTabla) return null;

                comando.CommandType = CommandType.Text;
                var sqlQuery = new StringBuilder();
                // Ten columns are read without aggregation. CargaDetalleExento looks each one up
                // by exactly these names.
                sqlQuery.Append(" SELECT iIdCertificado, dblUtilidadBruta, dblIncremento, dblCreditoConDerecho, dblCreditoSinDerecho, dblCreditoImpuestoExterior, dblCreditoExteriorArt21, dblIngresoNoRenta, dblMontoRetiroIngNoRtaAIS, dblExcesoRetiros");
                sqlQuery.Append("   FROM FUR_REINVERSION_DETALLE_EXENTO");
                sqlQuery.Append("   ORDER BY iIdCertificado asc");

                comando.CommandText = sqlQuery.ToString();
                dataReader = comando.ExecuteReader();
                if (!dataReader.IsClosed)
                {
                    while (dataReader.Read())
                    {
                        // Each reader row becomes one list element, in the certificate order set
                        // by ORDER BY.
                        detalleExento = CargaDetalleExento(dataReader);
                        lstDetallesExento.Add(detalleExento);
                    }
                }
                return lstDetallesExento;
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
                if (dataReader != null)
                    dataReader.Dispose();
                BaseDeDatos.Close();
            }
        }

        ///<summary>
        ///Recibe como parametro la consulta creada en el metodo ObtenerDatosAccessFur_DetalleExento y retorna una lista
        ///con el detalle de los totales ya lleno con la informacion de la query.
        ///</summary>
        ///<param name="salida"></param>
        ///<returns>List<FurDetalleReinversionExentoDto</returns>
        public static FurDetalleReinversionExentoDto CargaDetalleExento(IDataReader salida)
        {
            // dblIngresoNoRenta fills INRAcogido and dblMontoRetiroIngNoRtaAIS fills INRNoAcogido.
            // These are the two properties whose names do not echo their columns, so check both
            // sides when editing either.
            var detalleExento = new FurDetalleReinversionExentoDto
            {
                IdCertificadoAccessExento = salida.GetField("iIdCertificado", 0),//iIdCertificado
                DblUtilidadBruta = salida.GetField("dblUtilidadBruta", 0L),//dblUtilidadBruta
                DblIncremento = salida.GetField("dblIncremento", 0L),//dblIncremento
                DblCreditoConDerecho = salida.GetField("dblCreditoConDerecho", 0L),//dblCreditoConDerecho
                DblCreditoSinDerecho = salida.GetField("dblCreditoSinDerecho", 0L),//dblCreditoSinDerecho
                DblCreditoImpuestoExterior = salida.GetField("dblCreditoImpuestoExterior", 0L),//dblCreditoImpuestoExterior
                DblCreditoExterior21 = salida.GetField("dblCreditoExteriorArt21", 0L),//dblCreditoExteriorArt21
                INRAcogido = salida.GetField("dblIngresoNoRenta", 0L),//dblIngresoNoRenta
                INRNoAcogido = salida.GetField("dblMontoRetiroIngNoRtaAIS", 0L),//dblMontoRetiroIngNoRtaAIS
                DblExcesoRetiros = salida.GetField("dblExcesoRetiros", 0L)//dblExcesoRetiros
            };
            return detalleExento;
        }

        /// <summary>
        /// Elimina los datos generados en base de datos mdb fur reinversion para volver a ejecutar el proceso desde el inicio.
        /// </summary>
        public static void EliminaGeneralReinversion()
        {
            // Works on the database reached through UnitOfWork, not on the OleDb connection
            // BaseDeDatos.
            try
            {
                using (var contexto = new UnitOfWork())
                {
                    // All eight DELETEs share one Serializable transaction. Commit runs only after
                    // the last one succeeds; an exception skips it, and the using block disposes
                    // the uncommitted transaction.
                    using (var transa = contexto.Database().BeginTransaction(IsolationLevel.Serializable))
                    {

                        // None of the statements has a WHERE clause, so each one empties its whole
                        // table. ShrT_FurReinversionDetalleTotales is emptied last, after the
                        // seven others.
                        contexto.Database().ExecuteSqlCommand(@" DELETE FROM ShrT_FurReinversionDetalleSdoAfecto");
                        contexto.Save();

                        contexto.Database().ExecuteSqlCommand(@" DELETE FROM ShrT_FurReinversionDetalleAfecto");
                        contexto.Save();

                        contexto.Database().ExecuteSqlCommand(@" DELETE FROM ShrT_FurReinversionDetalleSdoExento");
                        contexto.Save();

                        contexto.Database().ExecuteSqlCommand(@" DELETE FROM ShrT_FurReinversionDetalleSdoNoRenta");
                        contexto.Save();

                        contexto.Database().ExecuteSqlCommand(@" DELETE FROM ShrT_FurReinversionDetalleNoRenta");
                        contexto.Save();

                        contexto.Database().ExecuteSqlCommand(@" DELETE FROM ShrT_FurReinversionDetalleExento");
                        contexto.Save();

                        contexto.Database().ExecuteSqlCommand(@" DELETE FROM ShrT_FurAccionesCompradasSdo");
                        contexto.Save();

                        contexto.Database().ExecuteSqlCommand(@" DELETE FROM ShrT_FurReinversionDetalleTotales");
                        contexto.Save();

                        transa.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the connection initializer, this wraps the error without the
                // ErrorConectionBdMdb resource.
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
        }
    }
}
