/*
 * Serves reference lists for initial loading, such as countries, currencies, declaration relations
 * and foreign operations, along with the structure and content of the SII annex. Every method
 * forwards to TransversalDal. Only the currency list is reshaped here.
 */
using System.Linq;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class TransversalBll
    {
        #region "Carga inicial"

        public static List<TransversalGenDto> ObtenerPais()
        {
            return Data.TransversalDal.ObtenerPais();
        }

        public static List<TransversalGenDto> ObtenerMoneda()
        {
            var listDto = Data.TransversalDal.ObtenerMoneda();
            // Currencies are sorted by Orden here, so the data-layer order does not matter for
            // callers.
            listDto = listDto.OrderBy(p => p.Orden).ToList();
            return listDto;
        }

        public static List<TransversalGenDto> ObtenerRelacionDj()
        {
            return Data.TransversalDal.ObtenerRelacionDj();
        }

        public static List<TransversalGenDto> ObtenerOperacionExt()
        {
            return Data.TransversalDal.ObtenerOperacionExt();
        }

        #endregion


        #region "Anexo SII"

        public static List<EstructuraAnexoSiiDto> ObtenerEstructuraAnexoSii()
        {
            return Data.TransversalDal.ObtenerEstructuraAnexoSii();
        }

        public static List<AnexoSiiDto> ObtenerAnexoSii()
        {
            return Data.TransversalDal.ObtenerAnexoSii();
        }

        #endregion




    }
}
