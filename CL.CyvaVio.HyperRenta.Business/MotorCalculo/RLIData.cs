/*
 * Fetches the RLI node list for a contributor type from EstructuraDal when constructed and keeps
 * it in listRliDto. Disposal only records that it happened.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public class RLIData: IDisposable
    {
        public List<RLIDto> listRliDto;

        public RLIData(string tipoContribuyente)
        {
            Carga(tipoContribuyente);
        }

        public void Carga(string tipoContribuyente)
        {
            var nodosRLISinGrupos = EstructuraDal.ObtieneNodosRLIB(tipoContribuyente);
            
            // The returned list is stored as is, so listRliDto is the same instance EstructuraDal
            // returned and is null if that call returns null.
            listRliDto = nodosRLISinGrupos;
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
