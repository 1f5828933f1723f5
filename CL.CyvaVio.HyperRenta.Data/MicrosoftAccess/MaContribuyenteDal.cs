/*
 * Reads taxpayer data from the Access database through the single connection that BaseDatosMdb
 * hands out. Every method opens that connection at its start and closes it in its finally block.
 * Each method builds its SQL text in a StringBuilder, fills the placeholders with string.Format,
 * runs it, and turns the rows into DTOs through the MaUtilitariosDal mappers. Failures go to the
 * Enterprise Library policy named by PoliticaErrores and are then rethrown wrapped in a
 * SelnoRixException. MaProductoDal uses the same connection object, and Open throws if it is
 * already open, so a call here must not overlap with any other call that has it open.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Data.GlobalResources;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public static class MaContribuyenteDal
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
            // Called only from the BaseDeDatos initializer, so it runs once, when the class is
            // first used; an exception thrown here reaches that first caller wrapped in a
            // TypeInitializationException.
            try
            {
                return BaseDatosMdb.Instancia;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                // This wrapper carries the ErrorConectionBdMdb resource text, unlike the wrappers
                // thrown by the query methods.
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores, ResourceSelnoRix.ErrorConectionBdMdb);
            }
        }
        /// <summary>
        /// Propiedad de acceso a la base de datos.
        /// </summary>
        private static readonly OleDbConnection BaseDeDatos = InicializarBaseDatos();

        #endregion

        #region Metodos Contribuyente

        
        /// <summary>
        /// Obtiene la lista de contribuyente por usuario.
        /// </summary>
        /// <param name="idUsuario">identificador del usuario</param>
        /// <param name="idProd"></param>
        /// <param name="annioTrib"></param>
        /// <param name="nomBusq"></param>
        /// <returns>Lista con los contribuyentes asociados al usuario</returns>
        public static List<ContribuyenteDto> ObtenerContribuyente(int idUsuario, int idProd, int annioTrib, string nomBusq)
        {
            // Lists the active taxpayers linked to a user for one product and tax year, with their
            // regime and taxpayer type; the command and reader are declared before the try so
            // finally can dispose them.
            OleDbCommand cmd = null;
            OleDbDataReader salida = null;
            List<ContribuyenteDto> contribuyentes = new List<ContribuyenteDto>();

            try
            {   
                BaseDeDatos.Open();
                cmd = new OleDbCommand();
                cmd.Connection = BaseDeDatos;
                cmd.CommandType = System.Data.CommandType.Text;

               

                StringBuilder comando = new StringBuilder();
                comando.Append(" SELECT CO.NC_RUT,  ");
                comando.Append("RE.ID_TIPOREGIM,  ");
                comando.Append("CO.ID_CONTRIB, ");
                comando.Append("CO.NC_NOMCORTO, ");
                comando.Append("CO.NC_ESTADO, ");
                comando.Append("TI.ID_TIPOCONTRIB, ");
                comando.Append("CO.NC_NOMBRE, ");
                comando.Append("CO.NC_PATERNO, ");
                comando.Append("CO.NC_MATERNO ");
                comando.Append("FROM (((ADM_USUARIO_NCONTRIB UC ");
                comando.Append("INNER JOIN ADM_PROD_POR_NCONTRIB PC ON PC.ID_CONTRIB = UC.ID_CONTRIB) ");
                comando.Append("INNER JOIN ADM_NCONTRIB CO ON CO.ID_CONTRIB = PC.ID_CONTRIB)");
                comando.Append(" INNER JOIN ADM_REG_NCONTRIB RE ON RE.ID_CONTRIB = CO.ID_CONTRIB)");
                comando.Append(" INNER JOIN ADM_TIPOCONTRIB_NCONTRIB AS TI ON CO.ID_CONTRIB = TI.ID_CONTRIB");
                // Placeholders {0}, {1} and {2} are filled at the end with idProd, idUsuario and
                // annioTrib, and {2} appears twice. Example: idProd 3, idUsuario 5 and annioTrib
                // 2021 give PC.ID_PROD = 3, UC.ID_USUARIO = 5, PC.PPNC_ANIO = 2021 and TI.RN_ANIO
                // = 2021.
                comando.Append(" WHERE PC.ID_PROD = {0} AND UC.ID_USUARIO = {1} AND CO.ID_CONTRIB <> 2589 AND PC.PPNC_ANIO = {2} AND TI.RN_ANIO = {2}");
                comando.Append(" AND CO.NC_ESTADO = 1 AND TI.ID_TIPOCONTRIB <> 8 ");
                // Only regimes 1, 2, 3 and 7 come back, which are exactly the ids that
                // CargaContribuyente turns into a regime label.
                comando.Append(" AND RE.ID_TIPOREGIM IN (1,2,3,7)");
                // The regime year is written in as a literal right away, so the regime row must
                // also belong to annioTrib.
                comando.Append(string.Format(" AND RE.RN_ANIO = {0}", annioTrib.ToString()));
                // The search filter is added only for a non-empty term; a null or empty term lists
                // every taxpayer that passes the other filters.
                if (!string.IsNullOrEmpty(nomBusq))
                {
                    comando.Append(" AND ((CO.NC_RUT like ?) OR (CO.NC_NOMCORTO like ? )) ");
                    // OleDb binds ? markers by position, not by name, so these parameters must
                    // stay in marker order. The first matches the term anywhere in NC_RUT, and the
                    // second matches it only at the start of NC_NOMCORTO. Example: the term 12
                    // becomes '%12%' for the RUT and '12%' for the short name.
                    cmd.Parameters.AddWithValue("?", "%" + nomBusq + "%");
                    cmd.Parameters.AddWithValue("?", nomBusq + "%");
                }
                comando.Append(" ORDER BY CO.NC_RUT, CO.NC_NOMBRE + CO.NC_PATERNO + CO.NC_MATERNO + CO.NC_NOMFANTA ");

                // string.Format runs after the whole text is built; the ? markers contain no
                // braces, so the format leaves them untouched.
                cmd.CommandText = string.Format(comando.ToString(), idProd, idUsuario, annioTrib, nomBusq);
                
                salida = cmd.ExecuteReader();

                if (!salida.IsClosed)
                {
                    while (salida.Read())
                    {
                        // ID_TIPOREGIM is read as a string and parsed, so a non-numeric value
                        // throws here, and the catch below rethrows it wrapped.
                        int idTipoRegimen = Int32.Parse(salida.GetField<string>("ID_TIPOREGIM", string.Empty));
                        int rut = MaUtilitariosDal.GetRutFromDataReader(salida);
                        // Rows in regime 7 whose RUT number is below 50000000 are dropped, and all
                        // other rows are kept. Example: NC_RUT 1.234.567-8 in regime 7 gives
                        // 1234567, so that row is skipped; the same RUT in regime 1 is added.
                        if (idTipoRegimen == 7 && rut < 50000000)
                        {

                        }
                        else
                        {
                            contribuyentes.Add(MaUtilitariosDal.CargaContribuyente(salida));
                        }
                    }
                }
                // When nothing matches, the result is an empty list, not null.
                return contribuyentes;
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

                // Closing leaves the shared connection in the closed state that the next Open, in
                // any method, needs.
                BaseDeDatos.Close();
            }
        }

        /// <summary>
        /// Obtiene la lista de tipos de contribuyente.
        /// </summary>
        /// <returns>Lista con los tipos de contribuyente</returns>
        public static List<TipoContribuyenteDto> ObtenerTipoContribuyente()
        {
            // Returns every row of ADM_TIPO_CONTRIB2021, with no filter or ordering, each mapped
            // by CargaTipoContribuyente, which also derives the letter and society codes from the
            // id.
            OleDbCommand cmd = null;
            OleDbDataReader salida = null;
            List<TipoContribuyenteDto> tipos = new List<TipoContribuyenteDto>();

            try
            {
                BaseDeDatos.Open();
                cmd = new OleDbCommand();
                cmd.Connection = BaseDeDatos;
                cmd.CommandType = System.Data.CommandType.Text;


                StringBuilder comando = new StringBuilder();
                comando.Append(" SELECT CON.ID_TIPOCONTRIB, ");
                comando.Append("CON.TC_DESCRIPCION, ");
                comando.Append("CON.TC_ESTADO, ");
                comando.Append("CON.TC_PERSONA ");
                comando.Append(" FROM ADM_TIPO_CONTRIB2021 CON");
                
                cmd.CommandText = comando.ToString();

                salida = cmd.ExecuteReader();

                if (!salida.IsClosed)
                {
                    while (salida.Read())
                    {
                        tipos.Add(MaUtilitariosDal.CargaTipoContribuyente(salida));
                    }
                }
                return tipos;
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

        public static bool UpdateTipoContri()
        {
            // Overwrites the description of taxpayer type 6 with a fixed text. It returns true
            // whenever the statement runs, because any failure is thrown instead of returning
            // false.
            OleDbCommand cmd = null;
            OleDbDataReader salida = null;
            List<TipoContribuyenteDto> tipos = new List<TipoContribuyenteDto>();

            try
            {
                BaseDeDatos.Open();
                cmd = new OleDbCommand();
                cmd.Connection = BaseDeDatos;
                cmd.CommandType = System.Data.CommandType.Text;


                StringBuilder comando = new StringBuilder();
                comando.Append(" UPDATE  ADM_TIPO_CONTRIB2021 SET TC_DESCRIPCION = 'Emp. Ind. Responsabilidad ltda. (EIRL)' WHERE ID_TIPOCONTRIB = 6");

                cmd.CommandText = comando.ToString();

                cmd.ExecuteReader();

                return true;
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



        public static RepresentanteContadorOficialDto ObtenerRepresentanteLegal(int IdContrib)
        {
            // Looks up the active legal representative (REP_ESTADO = 1) linked to the taxpayer
            // IdContrib through ADM_REP_CONTRIB.
            OleDbCommand cmd = null;
            OleDbDataReader salida = null;
            RepresentanteContadorOficialDto respLegal = new RepresentanteContadorOficialDto();

            try
            {
                BaseDeDatos.Open();
                cmd = new OleDbCommand();
                cmd.Connection = BaseDeDatos;
                cmd.CommandType = System.Data.CommandType.Text;


                StringBuilder comando = new StringBuilder();
                comando.Append(" SELECT ARL.REP_RUT, ARL.REP_NOMBRE, ARL.REP_PATERNO, ARL.REP_MATERNO");
                comando.Append(" FROM ADM_REP_LEGAL ARL INNER JOIN ADM_REP_CONTRIB ARC ON ARL.ID_REP = ARC.ID_REP");
                comando.Append(" WHERE ARL.REP_ESTADO=1 AND ARC.ID_CONTRIB = {0}");


                cmd.CommandText = string.Format(comando.ToString(), IdContrib);

                salida = cmd.ExecuteReader();

                if (!salida.IsClosed)
                {
                    while (salida.Read())
                    {
                        // Each row overwrites the previous one, so with several active
                        // representatives the last row read is returned. With none, the blank DTO
                        // created above comes back, and the fallbacks in CargaRepresentanteLegal
                        // never apply.
                        respLegal = MaUtilitariosDal.CargaRepresentanteLegal(salida);
                    }
                }
                return respLegal;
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

        public static RepresentanteContadorOficialDto ObtenerContador(int IdContrib)
        {
            // Reads the accountant columns kept on the taxpayer's own ADM_NCONTRIB row; only the
            // accountant properties of the returned DTO get filled.
            OleDbCommand cmd = null;
            OleDbDataReader salida = null;
            RepresentanteContadorOficialDto conta = new RepresentanteContadorOficialDto();

            try
            {
                BaseDeDatos.Open();
                cmd = new OleDbCommand();
                cmd.Connection = BaseDeDatos;
                cmd.CommandType = System.Data.CommandType.Text;


                StringBuilder comando = new StringBuilder();
                comando.Append(" SELECT NC_RUTCONT, NC_NOMCONT, NC_PATCONT, NC_MATCONT");
                comando.Append(" FROM ADM_NCONTRIB");
                comando.Append(" WHERE ID_CONTRIB = {0}");


                cmd.CommandText = string.Format(comando.ToString(), IdContrib);

                salida = cmd.ExecuteReader();

                if (!salida.IsClosed)
                {
                    while (salida.Read())
                    {
                        // If there is no row for IdContrib, the blank DTO created above is
                        // returned.
                        conta = MaUtilitariosDal.CargaContador(salida);
                    }
                }
                return conta;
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

        public static ContribuyenteAllDto ObtenerDireccion(int IdContrib, int anio)
        {
            // Gathers the name, address, commune, region and business activity of an active
            // taxpayer for one year.
            OleDbCommand cmd = null;
            OleDbDataReader salida = null;
            ContribuyenteAllDto conta = new ContribuyenteAllDto();

            try
            {
                BaseDeDatos.Open();
                cmd = new OleDbCommand();
                cmd.Connection = BaseDeDatos;
                cmd.CommandType = System.Data.CommandType.Text;


                StringBuilder comando = new StringBuilder();
                // TOP 1 limits the result to one row, so the loop below reads at most once.
                // Because the joins are inner joins, a taxpayer with no commune, region or
                // activity for that year yields no row.
                comando.Append("SELECT top 1 ADM_NCONTRIB.ID_CONTRIB, ADM_NCONTRIB.NC_RUT, ADM_NCONTRIB.NC_NOMCORTO, ADM_NCONTRIB.NC_NOMBRE, ADM_NCONTRIB.NC_PATERNO, ");
                comando.Append("ADM_NCONTRIB.NC_MATERNO, ADM_NCONTRIB.NC_CALLE, ADM_NCONTRIB.NC_NRO, ADM_NCONTRIB.NC_VILLA, ADM_COMUNA.COM_NOMBRE, ADM_NCONTRIB.NC_DEPTO, ");
                comando.Append("ADM_REGION2019.REG_NOMBRE, ADM_ACTIVIDAD.ACT_DESCRIPCION, ADM_NCONTRIB.NC_ESTADO, ADM_NCONTRIB.NC_CIUDAD, ");
                comando.Append("ADM_COMUNA.COM_ANIO, ADM_ACTIVIDAD.ACT_ANIO FROM(ADM_COMUNA INNER JOIN ADM_COMUNA_CONTRIB ON ADM_COMUNA.ID_COMUNA = ADM_COMUNA_CONTRIB.ID_COMUNA) ");
                comando.Append("INNER JOIN((ADM_REGION2019 INNER JOIN(ADM_NCONTRIB INNER JOIN ADM_REGION_CONTRIB ON ADM_NCONTRIB.ID_CONTRIB = ADM_REGION_CONTRIB.ID_CONTRIB) ON ");
                comando.Append("ADM_REGION2019.ID_REGION = ADM_REGION_CONTRIB.ID_REGION) INNER JOIN(ADM_ACTIVIDAD INNER JOIN ADM_ACTIVIDAD_CONTRIB ON ");
                comando.Append("ADM_ACTIVIDAD.ID_ACTIV = ADM_ACTIVIDAD_CONTRIB.ID_ACTIV) ON ADM_NCONTRIB.ID_CONTRIB = ADM_ACTIVIDAD_CONTRIB.ID_CONTRIB) ON ");
                comando.Append("ADM_COMUNA_CONTRIB.ID_CONTRIB = ADM_NCONTRIB.ID_CONTRIB ");

                comando.Append("WHERE (((ADM_NCONTRIB.ID_CONTRIB) = {0}) AND ((ADM_NCONTRIB.NC_ESTADO) = 1) AND ((ADM_COMUNA_CONTRIB.ANIO) = {1}) AND ");
                comando.Append("((ADM_REGION_CONTRIB.ANIO) = {2}) AND ((ADM_ACTIVIDAD_CONTRIB.ANIO) = {3}) AND ((ADM_COMUNA.COM_ANIO) = {4}) ");
                comando.Append("AND ((ADM_ACTIVIDAD.ACT_ANIO) = {5})); ");

                // The single anio fills placeholders {1} to {5}. Example: IdContrib 10 and anio
                // 2021 filter ID_CONTRIB = 10 and set each of the three link-table ANIO columns,
                // COM_ANIO and ACT_ANIO to 2021.
                cmd.CommandText = string.Format(comando.ToString(), IdContrib, anio, anio, anio, anio, anio);

                salida = cmd.ExecuteReader();

                if (!salida.IsClosed)
                {
                    while (salida.Read())
                    {
                        conta = MaUtilitariosDal.CargaContribuyenteDir(salida);
                    }
                }
                // If no row matched, this is the empty ContribuyenteAllDto created above.
                return conta;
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






        #endregion
    }
}
