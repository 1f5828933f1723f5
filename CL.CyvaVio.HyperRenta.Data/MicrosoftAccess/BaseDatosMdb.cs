/*
 * Hands out one lazily created OleDbConnection built from VarGlobal.DbMdbHrAdmin; every caller of
 * Instancia gets the same object and must open and close it itself.
 */
using System.Data.OleDb;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    //Se utiliza la plantilla de patrones de diseños "Singleton"
    public sealed class BaseDatosMdb
    {
        private static volatile OleDbConnection _instancia;

        private static readonly object SyncRoot = new object();

        public static OleDbConnection Instancia
        {
            get
            {
                if (_instancia == null)
                {
                    lock (SyncRoot)
                    {
                        // Checked again under the lock because another thread may have created the
                        // connection while this one waited.
                        if (_instancia == null)
                        {
                            _instancia = new OleDbConnection(VarGlobal.DbMdbHrAdmin);
                        }
                    }
                }

                return _instancia;
            }
        }

        private BaseDatosMdb()
        {
        }
    }
}
