/*
 * Hands the list of income attributed to third parties to RentasAtribuidasTerceroDal for reading
 * and saving. A save takes the changed rows plus a separate list of deleted ids.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class RentasAtribuidasTerceroBll
    {
        public static List<RentasAtribuidasTercerosDto> ObtenerRentasAtribuidasTercero()
        {
            return Data.RentasAtribuidasTerceroDal.ObtenerRentasAtribuidasTercero();
        }

        public static List<RentasAtribuidasTercerosDto> GuardarRentasAtribuidasTercero(List<RentasAtribuidasTercerosDto> listDto, List<int> listaEliminados)
        {
            return Data.RentasAtribuidasTerceroDal.GuardarRentasAtribuidasTercero(listDto: listDto, listaEliminados: listaEliminados);
        }
    }
}
