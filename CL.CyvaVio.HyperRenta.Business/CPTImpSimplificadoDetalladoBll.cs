using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
namespace CL.CyvaVio.HyperRenta.Business {
    public static class CPTImpSimplificadoDetalladoBll {
        /// <summary>
        /// Método que obtiene el CPT Simplificado detallado
        /// </summary>
        /// <param name="origen">Origen</param>
        public static List<CPTSimpliDetalleDto> ObtenerCPTSimplificadoDetallado(int origen) {
            // Delegates to the data layer; the origin value is passed through unchanged.
            return CPTSimplificadoDetalladoDal.ObtenerCPTSimplificadoDetallado(origen);
        }
    }
}
