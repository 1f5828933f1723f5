/*
 * Forwards perception tree and perception reads, saves and deletes to PercepcionesDal. The only
 * logic of its own is the one-argument ObtenerPercepcion overload, which fills in null filters and
 * goes through the three-argument overload.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class PercepcionesBll
    {
        /// <summary>
        /// When the caller gives no argument, false is passed to the data layer.
        /// </summary>
        public static List<ArbolPercepcionesDto> ObtenerArbol(bool anioAnterior = false)
        {
            return PercepcionesDal.ObtenerArbol(anioAnterior);
        }

        /// <summary>
        /// Both filters are nullable. When contabilizacion is omitted, it reaches the data layer as
        /// null.
        /// </summary>
        public static List<PercepcionDto> ObtenerPercepcion(int? idPercep, int idContrib, int? contabilizacion = null)
        {
            return PercepcionesDal.ObtenerPercepcion(idPercep, idContrib, contabilizacion);
        }

        /// <summary>
        /// Every perception of the taxpayer, with no id or accounting filter.
        /// </summary>
        public static List<PercepcionDto> ObtenerPercepcion(int contribuyenteId)
        {
            // Only the three-argument overload accepts two arguments, so this call resolves to it
            // with contabilizacion left at its null default. For example, ObtenerPercepcion(7)
            // becomes PercepcionesDal.ObtenerPercepcion(null, 7, null).
            return ObtenerPercepcion(null, contribuyenteId);
        }

        /// <summary>
        /// Unlike ObtenerPercepcion, contabilizacion has no default here, so every caller must
        /// supply it, even if only as null.
        /// </summary>
        public static List<PercepcionDto> ObtenerPercepcionAnioAnterior(int? idPercep, int idContrib, int? contabilizacion)
        {
            return PercepcionesDal.ObtenerPercepcionAnioAnterior(idPercep, idContrib, contabilizacion);
        }

        public static void GuardarPpuaPercepcion(List<PercepcionDto> listPercep)
        {
            PercepcionesDal.GuardarPpuaPercepcion(listPercep);
        }

        public static List<PercepcionDto> GuardarPercepcion(List<PercepcionDto> listPerc, int idContrib)
        {
            return PercepcionesDal.GuardarPercepcion(listPerc, idContrib);
        }

        public static void EliminarPercepcion(int? idPercep, int idContrib)
        {
            PercepcionesDal.EliminarPercepcion(idPercep, idContrib);
        }
    }
}
