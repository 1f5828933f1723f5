/*
 * Reads the initial-balance figures from the dBASE table DETFTREM.DBF, and deletes stored
 * excess-withdrawal balances. ObtenerBaseDbf opens the shared static connection BaseDeDatos and
 * runs one grouped query. It hands each reader row to CargaFutPositivoDEFTREM, which builds one
 * SaldoInicialDto per group, and the connection is closed again in the finally block.
 * EliminarRetiro works through a UnitOfWork instead of the dBASE connection. Failures in both
 * public database methods go to the "DAL" exception policy and are rethrown as SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Cons = CL.CyvaVio.HyperRenta.Util.DrareNor.Constantes;

namespace CL.CyvaVio.HyperRenta.Data.Dbf
{
    /// <summary>
    /// clase utilizada para obtener la informacion que sera utilizada en la pantalla de de Saldo Inicial
    /// </summary>
    public static class SaldoInicialDbfDal
    {
        /// <summary>
        /// Nombre de la política de errores
        /// </summary>
        private const string PoliticaErrores = "DAL";

        /// <summary>
        /// Inicializa la base de datos
        /// </summary>
        /// <returns>Base de datos</returns>
        private static OleDbConnection InicializarBaseDatos()
        {
            try
            {
                return BaseSaldoInicialDBF.Instancia;
            }
            catch (Exception)
            {
                // Any exception raised while getting the connection is dropped here and null is
                // returned, so in that case BaseDeDatos holds null.
                return null;
            }
        }

        /// <summary>
        /// Devuelve la base de datos predeterminada
        /// </summary>
        public static OleDbConnection BaseDeDatos = InicializarBaseDatos();

        /// <summary>
        /// Obtiene la base
        /// </summary>
        /// <returns>Base de datos qeu contiene los saldos iniciales</returns>
        public static List<SaldoInicialDto> ObtenerBaseDbf()
        {
            // cmd and salida start as null so the finally block can tell whether each was created
            // before disposing it.
            OleDbCommand cmd = null;
            OleDbDataReader salida = null;
            List<SaldoInicialDto> listaCompleta = new List<SaldoInicialDto>();
            SaldoInicialDto saldo = new SaldoInicialDto();

            try
            {
                // The folder in VarGlobal.DbDbfSaldoInicial is also the Data Source of the
                // connection, so this is the same table the FROM clause names. The path is built
                // by plain concatenation, so the setting is expected to end with a directory
                // separator.
                var rutaArchivo = VarGlobal.DbDbfSaldoInicial + "DETFTREM.DBF";
                // A missing file returns null, while an existing file with no rows returns an
                // empty list, so callers must handle both. The finally block still runs on this
                // return.
                if (System.IO.File.Exists(rutaArchivo) == false) return null;

                // OleDbConnection.Open throws when the connection is already open, and the
                // connection is shared, so calls to this method must not overlap.
                BaseDeDatos.Open();
            //Busca los Datos correspondientes al FUT POSITIVO (14D N°8)**************************************************************
                cmd = new OleDbCommand();
                cmd.Connection = BaseDeDatos;
                cmd.CommandType = System.Data.CommandType.Text;
                StringBuilder cmdString1 = new StringBuilder();
                // One row comes back per distinct combination of TIPO_UTI, ANIOORIGEN, ANIOPERCEP,
                // MESPERCEP and CONSINCRED, with the five amount columns summed. For example, two
                // records with the same key and MONNETINI 300 and 700 become one row with
                // MONNETINI 1000. The aliases keep the column names so CargaFutPositivoDEFTREM can
                // read them by name.
                cmdString1.Append("SELECT TIPO_UTI, SUM(MONNETINI) AS MONNETINI, SUM(CAMPO_2) AS CAMPO_2, SUM(MONI1AINI) AS MONI1AINI,SUM(MONIMPINI) AS MONIMPINI,SUM(MONC1AINI) AS MONC1AINI, ANIOORIGEN, ANIOPERCEP,MESPERCEP, CONSINCRED");
                cmdString1.Append(" FROM DETFTREM.DBF");
                cmdString1.Append(" GROUP BY TIPO_UTI, ANIOORIGEN, ANIOPERCEP,MESPERCEP, CONSINCRED");
                              
                cmd.CommandText = cmdString1.ToString();

                salida = cmd.ExecuteReader();

                if (salida.IsClosed == false)
                {
                    while (salida.Read())
                    {
                        saldo = CargaFutPositivoDEFTREM(salida);
                        listaCompleta.Add(saldo);
                    }
                }

                return listaCompleta;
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

                // Close runs on every path, including the early return and exceptions, so the next
                // call finds the shared connection closed.
                BaseDeDatos.Close();
            }
        }

        #region Carga
        #region FUT POSITIVO

        /// <summary>
        /// Carga fincion con el FUT POSITIVO de la BBDD DEFTREM (14D-8)
        /// </summary>
        /// <param name="salida"></param>
        /// <returns></returns>
        public static SaldoInicialDto CargaFutPositivoDEFTREM(IDataReader salida)
        {
            // Columns are read by name, so their order in the SELECT does not matter, and each
            // read passes a default of 0 or an empty string. MONIMPINI maps to ImpoRenta and
            // MONI1AINI maps to Incremento.
            var getField = new SaldoInicialDto
            {
                Concepto = Convert.ToInt16(Cons.TablaConceptoSaldoInicial.FutPositivo),
                ConceptoCodigo = "FUT Positivo",
                OrigenCodigo = salida.GetField<string>("TIPO_UTI", string.Empty),
                UtilidadCredito = salida.GetField<Int64>("MONNETINI", 0L),
                UtilidadCredito14Quarter = salida.GetField<Int64>("CAMPO_2", 0L),
                ImpoRenta = salida.GetField<Int64>("MONIMPINI", 0L),
                Incremento = salida.GetField<Int64>("MONI1AINI", 0L),
                CreditoDevolucion = salida.GetField<Int64>("MONC1AINI", 0L),
                PeriodoOrigen = salida.GetField<int>("ANIOORIGEN", 0),
                PeriodoPercepcion = salida.GetField<int>("ANIOPERCEP", 0),
                MesPercepcion = salida.GetField<string>("MESPERCEP", string.Empty),
                FlagCredito = salida.GetField<string>("CONSINCRED", string.Empty)
            };

            // The comparison is exact and case-sensitive. With CONSINCRED "SIN" and MONNETINI
            // 1000, the result has UtilidadSinCredito 1000 and UtilidadCredito 0. Any other flag
            // leaves 1000 in UtilidadCredito and does not touch UtilidadSinCredito.
            if (getField.FlagCredito == "SIN")
            {
                getField.UtilidadSinCredito = getField.UtilidadCredito;
                getField.UtilidadCredito = 0;
            }
            return getField;
        }

        #endregion FUT POSITIVO

        #endregion Carga

        #region Eliminar Saldo de Retiro
        /// <summary>
        /// Elimina el Saldo de Retiro de la BD
        /// </summary>
        /// <param name="cntId">Id de la Entidad</param>
        /// <param name="rut">Rut de la empresa</param>
        public static void EliminarRetiro(int cntId, int rut)
        {
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    // Rows are matched on Exc_Rut alone.
                    IEnumerable<ShrT_SaldoExcesoRetiro> consulta = unitOfWork.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Exc_Rut == rut);

                    if (consulta.Any())
                    {
                        // SingleOrDefault throws when more than one row has the same rut, and that
                        // reaches the caller as SelnoRixException. When no row matches, nothing is
                        // deleted or saved.
                        ShrT_SaldoExcesoRetiro saldoExcesoRetiro = consulta.SingleOrDefault();
                        unitOfWork.ShrT_SaldoExcesoRetiro.Delete(saldoExcesoRetiro);
                        unitOfWork.Save();
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
        }

        #endregion
    }
}
