/*
 * Lazily builds one shared, unopened OleDbConnection from VarGlobal.DbMdbHrFutPar the first time
 * Instancia is read; callers open and close it themselves.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using System.Data.OleDb;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public sealed class BaseDatosMdbFutPar
    {
        private static readonly object SyncRoot = new object();
        private static volatile OleDbConnection _instancia;

        private BaseDatosMdbFutPar()
        { }

        public static OleDbConnection Instancia
        {
            get
            {
                if (_instancia == null)
                {
                    lock (SyncRoot)
                    {
                        // The check is repeated under the lock so that a thread which waited on
                        // SyncRoot returns the connection another thread just created instead of
                        // making a second one.
                        if (_instancia == null)
                        {
                            _instancia = new OleDbConnection(VarGlobal.DbMdbHrFutPar);
                        }
                    }
                }
                return _instancia;
            }
        }
    }
}
