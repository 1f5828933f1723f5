/*
 * Forwards dividend distributions, asset executions and a distribution setting to
 * DistribucionDividendoDal. No method adds logic, so each result and its rules come from the data
 * layer.
 */
using System;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.CrossCutting;


namespace CL.CyvaVio.HyperRenta.Business
{
    public static class DistribucionDividendoBll
    {
        #region "Metodos Públicos para Obtener y Guardar Información"

        public static List<DividendoGeneralDto> ObtenerDistribucionDividendo(Int32 idContrib)
        {
            // Always passes false as the second argument, so only that variant of the distribution
            // list is ever requested.
            return Data.DistribucionDividendoDal.ObtenerDistribucionDividendo(idContrib, false);
        }

        /// <summary>
        /// Edited rows and deleted ids travel separately. A row removed on screen must appear in
        /// listaEliminados to be deleted, because it is no longer in listDto.
        /// </summary>
        public static List<DividendoGeneralDto> GuardarDistribucionDividendo(Int32 idContrib, List<DividendoGeneralDto> listDto, List<Int32> listaEliminados)
        {
            return Data.DistribucionDividendoDal.GuardarDistribucionDividendo(idContrib: idContrib, listDto: listDto, listaEliminados: listaEliminados);
        }

        public static List<EjecucionBienesDto> ObtenerEjecucionesBienes()
        {
            return Data.DistribucionDividendoDal.ObtenerEjecucionesBienes();
        }

        public static List<EjecucionBienesDto> GuardarEjecucionesBienes(List<EjecucionBienesDto> listDto, List<Int32> listaEliminados)
        {
            return Data.DistribucionDividendoDal.GuardarEjecucionesBienes(listDto: listDto, listaEliminados: listaEliminados);
        }

        /// <summary>
        /// The value is passed as is, with no range check at this layer.
        /// </summary>
        public static void DistribucionDividendosConfiguracion(Int32 valor)
        {
            Data.DistribucionDividendoDal.DistribucionDividendosConfiguracion(valor);
        }

        #endregion
    }
}
