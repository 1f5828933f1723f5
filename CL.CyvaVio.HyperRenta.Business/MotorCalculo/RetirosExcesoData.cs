/*
 * Loads excess withdrawals from RetirosDal using the ipc value given at construction, then totals
 * their MontoExceso into TotalRetirosSociosExceso. Disposal only sets a flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    using CL.CyvaVio.HyperRenta.CrossCutting;
    using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
    using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

    public class RetirosExcesoData : IDisposable
    {
        public List<RetirosExcesoDto> ListRetirosExceso;
        public long TotalRetirosSociosExceso;

        public RetirosExcesoData( decimal ipc)
        {
            Carga(ipc);
        }

        public void Carga(decimal ipc)
        {
            // ipc is only passed through to the data layer, and nothing here scales the amounts
            // with it.
            ListRetirosExceso = RetirosDal.CargaRetirosExceso(ipc);

            if (ListRetirosExceso != null && ListRetirosExceso.Count > 0)
            {
                CalculaPorcentajes();
            }
        }

        /// <summary>
        /// Repeats the null and empty check so it can be called on its own. With no rows the total
        /// keeps its previous value, which is 0 on a fresh instance. For MontoExceso values 300 and
        /// 200 the total is 500.
        /// </summary>
        public void CalculaPorcentajes()
        {
          
            if (ListRetirosExceso != null && ListRetirosExceso.Count > 0)
                TotalRetirosSociosExceso = ListRetirosExceso.Sum(p => p.MontoExceso);
        }

        #region Region Metodos IDisposable
        bool disposed = false;

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
            }
            disposed = true;
        }
        #endregion
    }
}
