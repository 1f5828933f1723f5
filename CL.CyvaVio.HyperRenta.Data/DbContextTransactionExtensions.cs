using System;
using System.Data.Entity;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static class DbContextTransactionExtensions
    {
        /// <summary>
        /// Rollback for a catch block outside the using that began the transaction: leaving that
        /// using has already disposed, and so rolled back, an uncommitted transaction, and a second
        /// rollback then fails. That failure is ignored so the original error is the one reported.
        /// </summary>
        public static void RollbackSiPendiente(this DbContextTransaction transaccion)
        {
            try { transaccion.Rollback(); }
            catch (Exception) { }
        }
    }
}
