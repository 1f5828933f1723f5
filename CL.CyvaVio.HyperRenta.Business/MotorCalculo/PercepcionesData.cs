/*
 * Loads one contributor's PercepcionDto records through PercepcionesDal when constructed and
 * exposes them in ListPercepcionDto. Its dispose methods only set a flag.
 */
using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    using CL.CyvaVio.HyperRenta.CrossCutting;
    using CL.CyvaVio.HyperRenta.Data;
    using CL.CyvaVio.HyperRenta.Entity;

    public class PercepcionesData : IDisposable
    {
        public List<PercepcionDto> ListPercepcionDto;

        public PercepcionesData(int idContrib)
        {
            Carga(idContrib);
        }

        public void Carga(int idContrib)
        {
            // Only the contributor id is passed, and the first and third arguments are null.
            // Calling Carga again replaces the list.
            ListPercepcionDto = PercepcionesDal.ObtenerPercepcion(null, idContrib, null);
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
