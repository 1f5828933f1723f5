/*
 * Runs SQL text against SQL Server, SQL Server Compact or an OleDb connection and returns each
 * result as a list of rows, where a row maps column names to values. Callers stage named
 * parameters in one static dictionary with AddPar and then run a query. The chosen executor binds
 * each parameter as "@name" and, by default, clears the dictionary when it finishes. Insert,
 * Update, GetOne, Count and the other helpers build their SQL from a table name, a key column and
 * the staged parameters, so parameters must be added before the helper is called. The engine and
 * connection string come from VarGlobal flags, read again on every call.
 */
namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.Entity;
    using CL.CyvaVio.HyperRenta.CrossCutting;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    using System.Data.OleDb;

    /// <summary>
    /// Column names are matched without regard to case, so "sim_rai" and "Sim_RAI" reach the same
    /// entry.
    /// </summary>
    public class SqlRow : Dictionary<string, object>
    {
        public SqlRow() : base(StringComparer.OrdinalIgnoreCase) { }

        /// <summary>
        /// Each getter converts with Convert and returns a fallback instead of throwing. A missing
        /// key, DBNull or an unconvertible value gives 0, null, a default DateTime or false; for
        /// example, GetInt on a DBNull column returns 0 while GetIntN returns null.
        /// </summary>
        public int GetInt(string key) { try { return Convert.ToInt32(this[key]); } catch { return 0; } }
        public int? GetIntN(string key) { try { return Convert.ToInt32(this[key]); } catch { return null; } }
        public long GetLng(string key) { try { return Convert.ToInt64(this[key]); } catch { return 0; } }
        public long? GetLngN(string key) { try { return Convert.ToInt64(this[key]); } catch { return null; } }
        public decimal GetDec(string key) { try { return Convert.ToDecimal(this[key]); } catch { return 0; } }
        public decimal? GetDecN(string key) { try { return Convert.ToDecimal(this[key]); } catch { return null; } }
        public DateTime GetDate(string key) { try { return Convert.ToDateTime(this[key]); } catch { return new DateTime(); } }
        public DateTime? GetDateN(string key) { try { return Convert.ToDateTime(this[key]); } catch { return null; } }
        public bool GetBln(string key) { try { return Convert.ToBoolean(this[key]); } catch { return false; } }
        /// <summary>
        /// Returns null for a missing key; otherwise returns the value's own ToString text.
        /// </summary>
        public string GetStr(string key) { try { return this[key].ToString(); } catch { return null; } }
    }

    public class SqlRows : List<SqlRow>
    {
        /// <summary>
        /// For ind of 0 or more, this returns null when there are too few rows, so an empty result
        /// gives null instead of an exception.
        /// </summary>
        public SqlRow GetRow(int ind = 0) => Count > ind ? this[ind] : null;
    }

    public class SqlZ
    {
        /// <summary>
        /// Shared by every caller in the process; entries stay until ClrPar runs or a query runs
        /// with clrPar true.
        /// </summary>
        private static readonly Dictionary<string, object> dctPar = new Dictionary<string, object>();

        public static void ClrPar() { dctPar.Clear(); }

        public static void AddPar(string n, object v)
        {
            // Names must be unique until the dictionary is cleared, so calling GetOne("T", "Id",
            // 1) after AddPar("Id", 5) throws here.
            try { dctPar.Add(n, v); }
            catch (Exception) { throw new Exception("Parámetro duplicado: " + n); }
        }

        public static SqlRows ExcQry_AnioActual_o_Anterior(string qry, bool anioAnterior)
            => anioAnterior ? ExcQryAnioAnt(qry) : ExcQry(qry);

        /// <summary>
        /// VersionEnterprise picks SQL Server over SQL Server Compact; both receive the same
        /// Hr14BdEntitiesConection string.
        /// </summary>
        public static SqlRows ExcQry(string sql, bool clrPar = true)
            => VarGlobal.VersionEnterprise ? ExcSqlSv(sql, clrPar, VarGlobal.Hr14BdEntitiesConection) : ExcSqlCe(sql, clrPar, VarGlobal.Hr14BdEntitiesConection);

        public static SqlRows ExcQryBdCc(string sql, bool clrPar = true)
            => VarGlobal.VersionEnterprise ? ExcSqlSv(sql, clrPar, VarGlobal.HrRabCcBdEntitiesConection) : ExcSqlCe(sql, clrPar, VarGlobal.HrRabCcBdEntitiesConection);

        /// <summary>
        /// Every occurrence of the RutContribuyente text in the connection string is replaced by
        /// rutAlt, so the query runs on a connection string that differs only in that text.
        /// </summary>
        public static SqlRows ExcQryOtroContrib(string sql, string rutAlt, bool clrPar = true)
            => VarGlobal.VersionEnterprise ? ExcSqlSv(sql, clrPar, VarGlobal.Hr14BdEntitiesConection.Replace(VarGlobal.RutContribuyente, rutAlt)) : ExcSqlCe(sql, clrPar, VarGlobal.Hr14BdEntitiesConection.Replace(VarGlobal.RutContribuyente, rutAlt));

        /// <summary>
        /// The prior-year variants choose the engine by HrBase_Enterprise rather than
        /// VersionEnterprise, so the current and base databases can run on different engines.
        /// </summary>
        public static SqlRows ExcQryAnioAnt(string sql, bool clrPar = true)
            => VarGlobal.HrBase_Enterprise ? ExcSqlSv(sql, clrPar, VarGlobal.Hr14BdEntitiesConectionBase) : ExcSqlCe(sql, clrPar, VarGlobal.Hr14BdEntitiesConectionBase);

        public static SqlRows ExcQryAnioAntBdCc(string sql, bool clrPar = true)
            => VarGlobal.HrBase_Enterprise ? ExcSqlSv(sql, clrPar, VarGlobal.HrRabCcBdEntitiesConectionBase) : ExcSqlCe(sql, clrPar, VarGlobal.HrRabCcBdEntitiesConectionBase);

        /// <summary>
        /// Always uses SQL Server, whatever the edition flags say.
        /// </summary>
        public static SqlRows ExcQryMaster(string sql, bool clrPar = true) => ExcSqlSv(sql, clrPar, VarGlobal.Hr14BdEntitiesMaster);

        public static SqlRows ExcQryAcc(string sql, bool clrPar = true) => ExcSqlAcc(sql, clrPar);

        /// <summary>
        /// Opens a new connection on each call, reads every row into memory and closes everything
        /// before returning. Failures to create or open the connection, run the command or read a
        /// row are rethrown as a plain Exception whose message carries the connection string or the
        /// SQL text.
        /// </summary>
        public static SqlRows ExcSqlSv(string sql, bool clrPar, string conn)
        {
            var lstRows = new SqlRows();
            SqlConnection sqlConn;

            try { sqlConn = new SqlConnection(conn); }
            catch (Exception) { throw new Exception("Problema al obtener cadena de conexión: " + conn); }

            try { sqlConn.Open(); }
            catch (Exception ex) { throw new Exception("Problema al abrir BD con conexión:\n" + conn + "\n" + ex.ToString()); }

            var sqlReader = new SqlCommand(sql, sqlConn) { CommandType = CommandType.Text };
            // A null value is sent as DBNull.Value so that it reaches the database as SQL NULL.
            if (dctPar.Count > 0) foreach (var par in dctPar) sqlReader.Parameters.AddWithValue("@" + par.Key, par.Value ?? DBNull.Value);

            SqlDataReader rdtRows = null;
            try
            {
            try { rdtRows = sqlReader.ExecuteReader(); }
            catch (Exception ex) { throw new Exception("Problema al ejecutar consulta.\nRevisar procedimiento SQL: " + sql + "\n" + ex.Message); }

            while (rdtRows.Read())
            {
                var row = new SqlRow();
                int ind = 0;
                try
                {
                    // Column names become dictionary keys, so two result columns with the same
                    // name, compared without case, make Add throw, and the message names that
                    // column. ind is declared outside the loop so the catch can report it.
                    for (ind = 0; ind < rdtRows.FieldCount; ind++) row.Add(rdtRows.GetName(ind), rdtRows.GetValue(ind));
                }
                catch (Exception) { throw new Exception("Problema al leer los datos.\nNombre de columna duplicado: " + rdtRows.GetName(ind)); }
                lstRows.Add(row);
            }

            }
            finally
            {
            // Cleanup runs whether the query succeeds or throws.
            rdtRows?.Close();
            sqlReader.Dispose();
            sqlConn.Close();
            sqlConn.Dispose();

            // Clearing is done in finally, so once the connection is open the staged parameters
            // are dropped even when the query fails; passing clrPar false keeps them for another
            // call.
            if (clrPar) ClrPar();
            }

            return lstRows;
        }

        /// <summary>
        /// Same flow as ExcSqlSv but on SQL Server Compact; the open-failure message holds only the
        /// inner exception's message, not its full text.
        /// </summary>
        public static SqlRows ExcSqlCe(string sql, bool clrPar, string conn)
        {
            var lstRows = new SqlRows();
            SqlCeConnection sqlConn;
            SqlCeDataReader rdtRows = null;
            SqlCeCommand sqlReader;

            try { sqlConn = new SqlCeConnection(conn); }
            catch (Exception ex) { throw new Exception("Problema al instanciar cadena de conexión:\n" + conn + "\n" + ex.Message); }

            try { sqlConn.Open(); }
            catch (Exception ex) { throw new Exception("Problema al abrir BD con conexión:\n" + conn + "\n" + ex.Message); }

            sqlReader = new SqlCeCommand(sql, sqlConn) { CommandType = CommandType.Text };
            if (dctPar.Count > 0) foreach (var par in dctPar) sqlReader.Parameters.AddWithValue("@" + par.Key, par.Value ?? DBNull.Value);

            try
            {
            try { rdtRows = sqlReader.ExecuteReader(); }
            catch (Exception ex) { throw new Exception("Problema al ejecutar consulta.\nRevisar procedimiento SQL:\n" + sql + "\n" + ex.Message); }

            while (rdtRows.Read())
            {
                var row = new SqlRow();
                int ind = 0;
                try
                {
                    for (ind = 0; ind < rdtRows.FieldCount; ind++) row.Add(rdtRows.GetName(ind), rdtRows.GetValue(ind));
                }
                catch (Exception) { throw new Exception("Problema al leer los datos.\nNombre de columna duplicado: " + rdtRows.GetName(ind)); }
                lstRows.Add(row);
            }

            }
            finally
            {
            rdtRows?.Close();
            sqlReader.Dispose();
            sqlConn.Close();
            sqlConn.Dispose();

            if (clrPar) ClrPar();
            }

            return lstRows;
        }

        /// <summary>
        /// Same flow through OleDb, always on the VarGlobal.DbMdbHrAdmin connection string.
        /// </summary>
        public static SqlRows ExcSqlAcc(string sql, bool clrPar)
        {
            var strConn = VarGlobal.DbMdbHrAdmin;
            var lstRows = new SqlRows();
            OleDbConnection sqlConn;
            OleDbDataReader rdtRows = null;
            OleDbCommand sqlReader;
            try
            {
                sqlConn = new OleDbConnection(strConn);
            }
            catch (Exception ex) { throw new Exception("Problema al instanciar cadena de conexión:\n" + strConn + "\n" + ex.Message); }
            try
            {
                sqlConn.Open();
            }
            catch (Exception ex) { throw new Exception("Problema al abrir BD con conexión:\n" + strConn + "\n" + ex.Message); }

            sqlReader = new OleDbCommand(sql, sqlConn) { CommandType = CommandType.Text };
            if (dctPar.Count > 0) foreach (var Par in dctPar) sqlReader.Parameters.AddWithValue("@" + Par.Key, Par.Value ?? DBNull.Value);

            try
            {
            try
            {
                rdtRows = sqlReader.ExecuteReader();
            }
            catch (Exception ex) { throw new Exception("Problema al ejecutar consulta.\nRevisar procedimiento SQL:\n" + sql + "\n" + ex.Message); }

            while (rdtRows.Read())
            {
                var row = new SqlRow();
                int ind = 0;
                try
                {
                    for (ind = 0; ind < rdtRows.FieldCount; ind++) row.Add(rdtRows.GetName(ind), rdtRows.GetValue(ind));
                }
                catch (Exception) { throw new Exception("Problema al leer los datos.\nNombre de columna duplicado: " + rdtRows.GetName(ind)); }
                lstRows.Add(row);
            }

            }
            finally
            {
            rdtRows?.Close();
            sqlReader.Dispose();
            sqlConn.Close();
            sqlConn.Dispose();

            if (clrPar) ClrPar();
            }
            return lstRows;
        }

        public static bool ValueExists(string tbl, string col, string val)
        {
            AddPar(col, val);
            // A plain comparison, which the server and the compact engine both run. tbl and col are
            // concatenated into the SQL text.
            var row = ExcQry("SELECT CAST(1 AS BIT) mch FROM " + tbl + " WHERE " + col + " = @" + col).GetRow();
            // Returns true only when at least one row matches and its mch value converts to true;
            // no match gives a null row and false.
            return (row != null && row.GetBln("mch"));
        }

        public static void Insert(string tbl) => ExcQry(GetStmt_Insert(tbl));

        public static int InsertAndGetIdentity(string tbl)
        {
            // The SELECT runs in the same command as the insert, and @@IDENTITY gives the last
            // identity value generated on that connection; GetInt returns 0 if the value can't
            // convert.
            return ExcQry(GetStmt_Insert(tbl) + "; SELECT @@IDENTITY [key]").GetRow().GetInt("key");
        }

        public static void Update(string tbl, string key, object val)
        {
            AddPar(key, val);
            ExcQry(GetStmt_Update(tbl, key));
        }

        public static SqlRow GetOne(string tbl, string key, object val, List<string> lstOrd = null)
        {
            AddPar(key, val);
            // Returns the first matching row, or null when none match.
            return ExcQry(GetStmt_SelectOne(tbl, key, lstOrd)).GetRow();
        }

        public static SqlRows GetAll(string tbl, string ord = "")
        {
            return ExcQry(GetStmt_SelectAll(tbl, ord));
        }

        public static SqlRows GetAllWhere(string tbl, string key, object val, List<string> lstOrd = null)
        {
            AddPar(key, val);
            return ExcQry(GetStmt_SelectOne(tbl, key, lstOrd));
        }

        public static int Count(string tbl, string key, object val)
        {
            AddPar(key, val);
            // COUNT(0) is aliased cnt so that GetInt can read it by name.
            return Convert.ToInt32(ExcQry(GetStmt_Count(tbl, key)).GetRow().GetInt("cnt"));
        }

        public static int GetInt(string sql, string key) => ExcQry(sql).GetRow().GetInt(key);

        private static string GetStmt_Count(string tbl, string key) => "SELECT COUNT(0) cnt FROM " + tbl + " WHERE " + key + " = @" + key;

        /// <summary>
        /// An empty ord leaves the order to the database; otherwise ord is appended as given after
        /// ORDER BY.
        /// </summary>
        private static string GetStmt_SelectAll(string tbl, string ord = "") => "SELECT * FROM " + tbl + (ord == "" ? "" : " ORDER BY " + ord);

        private static string GetStmt_SelectOne(string tbl, string key, List<string> lstOrd)
        {
            var ord = "";
            if (lstOrd != null)
            {
                // Joins the entries with ", ", so ["A", "B DESC"] becomes " ORDER BY A, B DESC".
                foreach (var o in lstOrd)
                {
                    if (ord != "") ord += ", ";
                    ord += o;
                }
                ord = " ORDER BY " + ord;
            }
            return "SELECT * FROM " + tbl + " WHERE " + key + " = @" + key + ord;
        }

        private static string GetStmt_Insert(string tbl) => "INSERT INTO " + tbl + " (" + GetInsertCols() + ") VALUES (" + GetInsertPars() + ")";

        private static string GetStmt_Update(string tbl, string key) => "UPDATE " + tbl + " SET " + GetUpdateCols(key) + " WHERE " + key + " = @" + key;

        private static string GetInsertCols()
        {
            var cols = "";
            foreach (var par in dctPar)
            {
                if (cols != "") cols += ", ";
                cols += par.Key;
            }
            return cols;
        }

        private static string GetInsertPars()
        {
            var pars = "";
            foreach (var par in dctPar)
            {
                if (pars != "") pars += ", ";
                pars += "@" + par.Key;
            }
            return pars;
        }

        private static string GetUpdateCols(string key)
        {
            var cols = "";
            foreach (var par in dctPar)
            {
                // The key column is skipped because GetStmt_Update puts it in the WHERE clause.
                if (par.Key == key) continue;
                if (cols != "") cols += ", ";
                cols += par.Key + " = @" + par.Key;
            }
            return cols;
        }
    }
}
