using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class FactorBll
    {
        /// <summary>
        /// Guarda lista de Factores modificados
        /// </summary>
        /// <param name="list">Lista factores que han sido modificados</param>
        /// <param name="mesIni">Mes Inicio Factor</param>
        /// <param name="mesTer">Mes Termino Factor</param>
        /// <param name="excesoAnterior">Describe si el campo de diferencia anterior es modificado por el usuario</param>
        /// <returns>Lista de Factores</returns>
        public static List<FactorDto> GuardarFactor(List<FactorDto> list, int mesIni, int mesTer, decimal? excesoAnterior, bool recalculoReajuste)
        {
            // When excesoAnterior is null, the user has not edited the previous difference.
            // recalculoReajuste is passed to the data layer unchanged.
            return FactorDal.GuardarFactor(list, mesIni, mesTer, excesoAnterior, recalculoReajuste);
        }

        /// <summary>
        /// Obtiene listado de factores segun tipoInd, Anio y Mes
        /// </summary>
        /// <param name="tipoInd">Tipo de Indicador</param>
        /// <param name="annio">Año de busqueda</param>
        /// <param name="mes">Mes de búsqueda</param>
        public static List<FactorDto> ObtenerFactor(int tipoInd, int? annio, int? mes = null)
        {
            // A null year or month is passed through as is, so the data layer decides whether a
            // null value filters anything.
            return FactorDal.ObtenerFactor(tipoInd, annio, mes);
        }

        /// <summary>
        /// Obtiene listado de factores segun tipoInd, Anio y Mes
        /// </summary>
        /// <param name="tipoInd">Tipo de Indicador</param>
        /// <param name="annio">Año de busqueda</param>
        /// <param name="mes">Mes de búsqueda</param>
        public static List<FactorDto> ObtenerFactorInicio(int tipoInd, int? annio, int? mes)
        {
            // This always passes false as the fourth argument, unlike a direct call to the data
            // layer. For the indicator case with the "equal to yes" option, use
            // ObtenerFactorInicioCert61.
            return FactorDal.ObtenerFactorInicio(tipoInd, annio, mes, false);
        }

        /// <summary>
        /// Obtiene los factores de inicio para el indicador selecionado 61 // 414, cuando se activa el igual a si
        /// </summary>
        /// <param name="tipoInd">Tipo de Indicador</param>
        /// <param name="annio">Año de busqueda</param>
        /// <param name="mes">Mes de búsqueda</param>
        public static List<FactorDto> ObtenerFactorInicioCert61(int tipoInd, int? annio, int? mes)
        {
            return FactorDal.ObtenerFactorInicioCert61(tipoInd, annio, mes);
        }
    }
}
