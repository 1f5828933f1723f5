using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    /// <summary>
    /// Clase Intermedia de Indicadores Economicos
    /// </summary>
    public static class IndicadorBll
    {
        /// <summary>
        /// Returns the list produced by the data layer after updating.
        /// </summary>
        public static List<IndicadorDto> ActualizaIndicador(List<IndicadorDto> list)
        {
            return IndicadorDal.ActualizaIndicador(list);
        }


        /// <summary>
        /// Guarda la lista de Indicadores Cliente IPC
        /// </summary>
        /// <param name="list">Lista de Indicadores IPC Cliente</param>
        public static void ActualizaIndicadorIPCCliente(List<IndicadorDto> list)
        {
            // Client CPI values are written through the main form data layer rather than the
            // indicator data layer.
            FurPrincipalDal.InsertaListaIPC(list);
        }

        /// <summary>
        /// Obtiene la lista de indicadores segun los parámetros suministrados
        /// </summary>
        /// <param name="tipoInd">Tipo Indicador</param>
        /// <param name="annio">Año</param>
        /// <param name="mes">Mes</param>
        /// <returns>Lista de indicadores</returns>
        public static List<IndicadorDto> ObtenerIndicador(int tipoInd, int? annio, int? mes = null)
        {
            // The fixed false is passed on to the data layer for every query made here.
            return IndicadorDal.ObtenerIndicador(tipoInd, annio, mes, false);
        }



    }
}
