/*
 * Uses a lazy, lock-guarded singleton for VarGlobal.DbMdbSaldoIntermedio: the first Instancia read
 * constructs an unopened OleDbConnection, and every later read returns that same object.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using System;
using System.Data.OleDb;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public sealed class BaseDatosMdbSaldosIntermedios
    {
        private static readonly object SyncRoot = new Object();
        /// <summary>
        /// volatile makes the unlocked first check see a fully assigned reference written by
        /// another thread.
        /// </summary>
        private static volatile OleDbConnection _instancia;

        private BaseDatosMdbSaldosIntermedios()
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
                            _instancia = new OleDbConnection(VarGlobal.DbMdbSaldoIntermedio);
                        }
                    }
                }
                return _instancia;
            }
        }
    }
}
