/*
 * Keeps a single OleDbConnection for VarGlobal.DbMdbSaldoInicial, created on the first Instancia
 * read and never replaced. Later changes to that setting reach it only if a caller resets
 * ConnectionString.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using System;
using System.Data.OleDb;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public sealed class BaseDatosMdbSaldoInicial
    {
        private static readonly object SyncRoot = new Object();
        private static volatile OleDbConnection _instancia;

        private BaseDatosMdbSaldoInicial()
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
                        // Double-checked, so only the first thread to get past the lock constructs
                        // the connection.
                        if (_instancia == null)
                        {
                            _instancia = new OleDbConnection(VarGlobal.DbMdbSaldoInicial);
                        }
                    }
                }
                return _instancia;
            }
        }
    }
}
