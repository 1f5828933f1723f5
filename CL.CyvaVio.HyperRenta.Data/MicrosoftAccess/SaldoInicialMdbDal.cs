/*
 * Loads the DETFTREM table from the Access database behind BaseDatosMdbSaldoInicial as
 * SaldoInicialDto rows, aggregated by origin code, years, month and credit flag. ObtenerBaseAccess
 * first checks that the file named by VarGlobal.DbMdbSaldoInicialOriginal exists. It then opens
 * the shared connection, confirms the table, runs the grouped query and maps each row through
 * CargaFutPositivoDEFTREM, closing the connection in finally. Failures are logged under the DAL
 * policy and rethrown as SelnoRixException.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.GlobalResources;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public static class SaldoInicialMdbDal
    {
        /// <summary>
        /// Shared static connection, opened and closed inside ObtenerBaseAccess on each call. Its
        /// connection string is never reassigned in this class.
        /// </summary>
        private static readonly OleDbConnection BaseDeDatos = InicializarBaseDatos();

        private const string PoliticaErrores = "DAL";

        private static OleDbConnection InicializarBaseDatos()
        {
            try
            {
                return BaseDatosMdbSaldoInicial.Instancia;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores, ResourceSelnoRix.ErrorConectionBdMdb);
            }
        }

        /// <summary>
        /// Retorna en una lista todos los registros de la tabla DETFTREM de la
        /// base de datos access que se entrega como input.
        /// </summary>
        /// <returns>SaldoInicialDto</returns>
        public static List<SaldoInicialDto> ObtenerBaseAccess()
        {
            OleDbCommand comando = null;
            OleDbDataReader dataReader = null;

            var lstDetFtRem = new List<SaldoInicialDto>();
            var trabDetFtRem = new SaldoInicialDto();

            try
            {
                var archivo = VarGlobal.DbMdbSaldoInicialOriginal;
                // The existence check uses DbMdbSaldoInicialOriginal, a different setting from the
                // DbMdbSaldoInicial the connection was built from. A missing file returns an empty
                // list before any Open, and the finally Close on the still closed connection does
                // nothing.
                if (!File.Exists(archivo)) return lstDetFtRem;

                BaseDeDatos.Open();
                comando = new OleDbCommand();
                comando.Connection = BaseDeDatos;

                var exiteTabla = BaseDeDatos.GetSchema("Tables", new[] { null, null, "DETFTREM", "TABLE" }).Rows.Count > 0;
                // A present file without DETFTREM returns null rather than an empty list. Callers
                // therefore see three outcomes: an empty list, null, or data.
                if (!exiteTabla) return null;

                comando.CommandType = CommandType.Text;

                var sqlQuery = new StringBuilder();
                // Three amounts are summed per group. For example, two rows with the same
                // TIPO_UTI, ANIOORIGEN, ANIOPERCEP, MESPERCEP and CONSINCRED and MONNETINISD
                // values of 100 and 250 give one row with MONNETINISD 350.
                sqlQuery.Append(" SELECT TIPO_UTI ,  SUM(MONNETINISD) AS MONNETINISD, SUM(MONC1AINISD) AS MONC1AINISD, ANIOORIGEN, ANIOPERCEP, SUM(IExINISD) AS IExINISD , MESPERCEP,CONSINCRED");
                sqlQuery.Append("   FROM DETFTREM");
                // The five GROUP BY columns are exactly the non-summed SELECT columns, so any new
                // plain column must be added to both lists.
                sqlQuery.Append("   GROUP BY TIPO_UTI, ANIOORIGEN, ANIOPERCEP, MESPERCEP,CONSINCRED");

                comando.CommandText = sqlQuery.ToString();
                dataReader = comando.ExecuteReader();

                if (!dataReader.IsClosed)
                {
                    while (dataReader.Read())
                    {
                        // Each Read moves to the next grouped row, and the mapper reads only that
                        // current row.
                        trabDetFtRem = CargaFutPositivoDEFTREM(dataReader);
                        lstDetFtRem.Add(trabDetFtRem);
                    }
                }
                return lstDetFtRem;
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
                // Leaves the shared connection closed on every path, so the next call's Open
                // succeeds.
                BaseDeDatos.Close();
            }
        }

        /// <summary>
        /// Recibe como parametro la consulta creada en el metodo ObtenerBaseAccess y retorna una lista
        /// con el detalle de los totales ya lleno con la informacion de la query.
        /// </summary>
        /// <param name="salida"></param>
        /// <returns>SaldoInicialDto</returns>
        public static SaldoInicialDto CargaFutPositivoDEFTREM(IDataReader salida)
        {
            // Maps one grouped row by the SELECT aliases. TIPO_UTI, MESPERCEP and CONSINCRED are
            // read with string fallbacks, the two year columns with int fallbacks, and the summed
            // amounts with long fallbacks.
            var detalleExento = new SaldoInicialDto
            {
                OrigenCodigo = salida.GetField("TIPO_UTI", string.Empty),
                UtilidadNetaSinDerecho = salida.GetField("MONNETINISD", 0L),
                CreditoSinDevolucion = salida.GetField("MONC1AINISD", 0L),
                PeriodoOrigen = salida.GetField("ANIOORIGEN", 0),
                PeriodoPercepcion = salida.GetField("ANIOPERCEP", 0),
                MesPercepcion = salida.GetField("MESPERCEP", string.Empty),
                ImptoFinale = salida.GetField("IExINISD", 0L),
                FlagCredito = salida.GetField("CONSINCRED", string.Empty)
            };
            return detalleExento;
        }
    }
}
