/*
 * Forwards saving and loading of grid items for one contributor structure id to ItemDal,
 * unchanged.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class ItemBll
    {
        /// <summary>
        /// The list of deleted rows is passed on as given, including null when the caller omits it.
        /// </summary>
        public static List<ItemPlantillaDto> GuardarItemsGrilla(List<ItemPlantillaDto> listDto, int idEstContrib, List<int> filasEliminadas = null)
        {
            return ItemDal.GuardarItemsGrilla(listDto, idEstContrib, filasEliminadas);
        }

        public static List<ItemPlantillaDto> ObtenerItemsValor(int idEstContrib)
        {
            return ItemDal.ObtenerItemsValor(idEstContrib);
        }
    }
}
