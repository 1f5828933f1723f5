/*
 * Passes reads and saves of the CredRetDivRecibidosDto list straight to the data layer with no
 * logic of its own. A save takes the changed rows plus a separate list of removed ids.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;


namespace CL.CyvaVio.HyperRenta.Business
{
    public static class CredRetDivRecibidosBll
    {
        public static List<CredRetDivRecibidosDto> ObtenerCredRetDivRecibidos()
        {
            return Data.CredRetDivRecibidosDal.ObtenerCredRetDivRecibidos();
        }

        public static List<CredRetDivRecibidosDto> GuardarCredRetDivRecibidos(List<CredRetDivRecibidosDto> listDto, List<int> listaEliminados)
        {
            return Data.CredRetDivRecibidosDal.GuardarCredRetDivRecibidos(listDto: listDto, listaEliminados: listaEliminados);
        }
    }
}
