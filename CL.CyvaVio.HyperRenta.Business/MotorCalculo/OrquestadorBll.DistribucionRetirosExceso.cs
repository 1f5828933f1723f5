/*
 * Reads the excess partner withdrawal total, clears the imputed totals, then hands that total to
 * the distribution step.
 */
using System;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class OrquestadorBll : IDisposable
    {
        public void DistribuirRetirosExceso()
        {
            // Read before the clearing call, so distribution gets the value as it stood
            // beforehand.
            long retiroMonetarioExceso = retirosExcesoData.TotalRetirosSociosExceso;

            LimpiaTotalesImputados();

            DistribuirNormalesRetirosExceso(retiroMonetarioExceso);
        }
    }
}
