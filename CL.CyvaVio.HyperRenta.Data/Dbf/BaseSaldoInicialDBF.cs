using System.Data.OleDb;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Data.Dbf
{
    /// <summary>
    /// Clase utilizada para conexiones a base de datos
    /// </summary>
    public sealed class BaseSaldoInicialDBF
    {
        /// <summary>
        /// Instancia en memoria de la conexion a la base de datos dbf
        /// </summary>
        private static volatile OleDbConnection _instancia;

        /// <summary>
        /// Hago privado el constructor
        /// </summary>
        private BaseSaldoInicialDBF()
        {
        }

        /// <summary>
        /// Obtiene la instancia en memeoria de la base de datos
        /// </summary>
        public static OleDbConnection Instancia
        {
            // Double-checked locking: the volatile field and the second null test inside the lock
            // make sure only one connection object is ever created.
            get
            {
                if (_instancia == null)
                {
                    lock (SyncRoot)
                    {
                        if (_instancia == null)
                        {
                            // The data source is a folder, not a file; each .DBF in it is read as
                            // a table by the dBASE IV driver.
                            _instancia = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + VarGlobal.DbDbfSaldoInicial + ";Extended Properties=dBASE IV;");
                        }
                    }
                }
                return _instancia;
            }
        }

        /// <summary>
        /// varible que me permite sincronizar
        /// </summary>
        private static readonly object SyncRoot = new object();
    }
}
