/*
 * Forwards every template, template-item and structure request straight to GenFormDal with
 * unchanged arguments, adding no validation, caching or logic of its own, so results and failures
 * are exactly those of the data layer.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class GenFormBll
    {
        public static List<PlantillaDto> ObtenerPlantillaAll()
        {
            return GenFormDal.ObtenerPlantillaAll();
        }

        public static List<ItemPlantillaDto> ObtenerItemsPlantilla(int idPlantilla)
        {
            return GenFormDal.ObtenerItemsPlantilla(idPlantilla);
        }

        public static List<EstructuraDto> ObtenerEstructuraByTipoEstructura(int tipoEstructura)
        {
            return GenFormDal.ObtenerEstructuraByTipoEstructura(tipoEstructura);
        }

        public static EstructuraDto GuardarEstructura(EstructuraDto dto)
        {
            return GenFormDal.GuardarEstructura(dto);
        }

        /// <summary>
        /// Nothing in this class links this check to EliminarEstructura, so a caller that must not
        /// delete a structure still in use has to call this first itself.
        /// </summary>
        public static bool EstructuraEnUso(int idEst)
        {
            return GenFormDal.EstructuraEnUso(idEst);
        }

        public static void EliminarEstructura(int idEst)
        {
            GenFormDal.EliminarEstructura(idEst);
        }
    }
}
