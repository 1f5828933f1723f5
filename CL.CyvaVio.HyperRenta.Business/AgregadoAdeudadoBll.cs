/*
 * Thin static facade: each of the four methods passes its arguments unchanged to the same-named
 * AgregadosAdeudadoDal method and returns whatever that returns, with no validation, caching or
 * state of its own.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Business
{
    public class AgregadoAdeudadoBll
    {
        /// <summary>
        /// idOrigen is nullable and is forwarded as is, null included, alongside the non-nullable
        /// origen.
        /// </summary>
        public static List<AgregadosAdeudadosDto> ObtieneAgregadosByOrigen(int? idOrigen, int origen)
        {
            return AgregadosAdeudadoDal.ObtieneAgregadosByOrigen(idOrigen, origen);
        }

        public static List<AgregadosAdeudadosDto> GuardarAgregadosAdeudados(List<AgregadosAdeudadosDto> listDto)
        {
            return AgregadosAdeudadoDal.GuardarAgregadosAdeudados(listDto);
        }

        public static bool AgregadosAdeudadoEnUso(int idAgr)
        {
            return AgregadosAdeudadoDal.AgregadosAdeudadoEnUso(idAgr);
        }

        public static void EliminarAgregadoAdeudado(List<int> listElim)
        {
            AgregadosAdeudadoDal.EliminarAgregadoAdeudado(listElim);
        }
    }
}
