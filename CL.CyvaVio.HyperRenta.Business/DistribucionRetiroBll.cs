/*
 * Passes DistribucionRetiroDto reads and saves straight to DistribucionRetiroDal, adding no logic.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class DistribucionRetiroBll
    {
        /* DistribucionRetiro */
        public static List<DistribucionRetiroDto> ObtenerDistribucionRetiro()
        {
            // Always calls the data layer with the flag set to false.
            return DistribucionRetiroDal.ObtenerDistribucionRetiro(false);
        }

        public static List<DistribucionRetiroDto> GuardarDistribucionRetiro(List<DistribucionRetiroDto> listDto, List<int> listaEliminados)
        {
            // Edited rows and deleted ids go to the data layer in one call.
            return DistribucionRetiroDal.GuardarDistribucionRetiro(listDto, listaEliminados);
        }
    }
}
