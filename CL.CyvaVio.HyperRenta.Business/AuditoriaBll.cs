using System;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class AuditoriaBll
    {
        public static void GuardarAuditoria(AuditoriaDto dto)
        {
            // Any exception from the data layer is caught and discarded, so a failed audit write
            // never reaches the caller.
            try
            {
                AuditoriaDal.GuardarAuditoria(dto);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the data layer's answer unchanged, and errors here propagate, unlike the save.
        /// </summary>
        public static bool DebeReCalculoMotor()
        {
            return AuditoriaDal.DebeReCalculoMotor();
        }
    }
}
