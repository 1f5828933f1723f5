/*
 * Holds one shared OleDbConnection for the whole process, built from VarGlobal.DbMaDbTraspasoDDJJ
 * the first time Instancia is read. Double-checked locking on SyncRoot makes sure only one
 * instance is created. The connection is only built here, never opened; callers must open and
 * close it themselves.
 */
using System;
using System.Data.OleDb;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public sealed class BaseDatosDDJJ
    {
        /// <summary>
        /// Marked volatile so the outer null check in Instancia never sees a half-built connection
        /// published by another thread.
        /// </summary>
        private static volatile OleDbConnection _instancia;
        private static readonly object SyncRoot = new Object();

        private BaseDatosDDJJ()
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
                            // The connection string is read only once, so later changes to
                            // VarGlobal.DbMaDbTraspasoDDJJ do not reach this instance.
                            _instancia = new OleDbConnection(VarGlobal.DbMaDbTraspasoDDJJ);
                        }
                    }
                }
                return _instancia;
            }
        }
    }
}
