/*
 * Gives the business layer read and save access to a contributor's CredTermGiroDto rows by passing
 * each call unchanged to CredImpTerminoGiroDal.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class CredImpTerminoGiroBll
    {
        public static List<CredTermGiroDto> ObtenerCredImpTerminoGiro(int idContrib)
        {
            return CredImpTerminoGiroDal.ObtenerCredImpTerminoGiro(idContrib);
        }

        /// <summary>
        /// The rows to keep and the ids in listaEliminados go to the data layer in a single call,
        /// and its returned list comes back as is.
        /// </summary>
        public static List<CredTermGiroDto> GuardarCredImpTerminoGiro(int idContrib, List<CredTermGiroDto> listDto, List<int> listaEliminados)
        {
            return CredImpTerminoGiroDal.GuardarCredImpTerminoGiro(idContrib, listDto, listaEliminados);

        }

    }
}
