// Stands in for Microsoft SQL Server Compact (System.Data.SqlServerCe), an embedded database engine
// that no package registry serves. Plain stand-in: only the types and members the program calls.
// It opens nothing: every call that would need the engine throws SqlCeException saying so.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Error raised by the engine; here always "engine not available".
    /// </summary>
    [Serializable]
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message) { }

        internal static SqlCeException SinMotor(string conexion)
        {
            return new SqlCeException("SQL Server Compact no está disponible en este equipo: no se puede abrir " + conexion);
        }
    }

    /// <summary>
    /// What SqlCeEngine.Repair does with damaged rows.
    /// </summary>
    public enum RepairOption
    {
        DeleteCorruptedRows,
        RecoverAllOrFail,
        RecoverAllPossibleRows,
        RecoverCorruptedRows
    }

    /// <summary>
    /// Database file maintenance. Repair needs the engine and throws SqlCeException.
    /// </summary>
    public class SqlCeEngine : IDisposable
    {
        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public string LocalConnectionString { get; set; }

        public void Repair(string connectionString, RepairOption options)
        {
            throw SqlCeException.SinMotor(connectionString ?? LocalConnectionString);
        }

        public void Dispose() { }
    }

    /// <summary>
    /// Connection to a database file. Open needs the engine and throws SqlCeException.
    /// </summary>
    public class SqlCeConnection : IDisposable
    {
        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public void Open()
        {
            throw SqlCeException.SinMotor(ConnectionString);
        }

        public void Close() { }

        public void Dispose() { }
    }

    /// <summary>
    /// Parameters of a SqlCeCommand, by name.
    /// </summary>
    public class SqlCeParameterCollection : Dictionary<string, object>
    {
        public void AddWithValue(string parameterName, object value)
        {
            this[parameterName] = value;
        }
    }

    /// <summary>
    /// SQL text run on a connection. ExecuteReader needs the engine and throws SqlCeException.
    /// </summary>
    public class SqlCeCommand : IDisposable
    {
        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
            Parameters = new SqlCeParameterCollection();
        }

        public string CommandText { get; set; }
        public SqlCeConnection Connection { get; set; }
        public CommandType CommandType { get; set; }
        public SqlCeParameterCollection Parameters { get; private set; }

        public SqlCeDataReader ExecuteReader()
        {
            throw SqlCeException.SinMotor(Connection == null ? null : Connection.ConnectionString);
        }

        public void Dispose() { }
    }

    /// <summary>
    /// Rows read by a SqlCeCommand. Only the engine makes one, so none exists here.
    /// </summary>
    public abstract class SqlCeDataReader : DbDataReader
    {
    }
}
