using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    /// <summary>
    /// Clase que realiza las operaciones referentes a Contribuyentes
    /// </summary>
    public static class MaContribuyenteBll
    {
        /// <summary>
        /// Método encargado de obtener contribuyente a partir de su Razon social
        /// </summary>
        /// <param name="idUsuario">Identificador del Usuario</param>
        /// <param name="idProd">Identificador del Producto</param>
        /// <param name="annioTrib">Identificador del Annio Tributario</param>
        /// <param name="nomBusq">Nombre a Buscar</param>
        public static List<ContribuyenteDto> ObtenerContribuyente(int idUsuario, int idProd, int annioTrib, string nomBusq)
        {
            // The search is scoped to the user, the product and the tax year. Matching by business
            // name is done entirely in the data layer.
            return MaContribuyenteDal.ObtenerContribuyente(idUsuario, idProd, annioTrib, nomBusq);
        }

        /// <summary>
        /// Método encargado de obtener los tipos de contribuyente
        /// </summary>
        public static List<TipoContribuyenteDto> ObtenerTipoContribuyente()
        {
            // A direct pass-through to the Access data layer, with no filtering or caching here.
            return MaContribuyenteDal.ObtenerTipoContribuyente();
        }

        /// <summary>
        /// Método encargado de obtener los datos del representante legal de una empresa
        /// </summary>
        public static RepresentanteContadorOficialDto ObtenerRepresentanteLegal(int IdContrib)
        {
            // The legal representative and the accountant share the same DTO type but are read by
            // separate queries.
            return MaContribuyenteDal.ObtenerRepresentanteLegal(IdContrib);
        }

        /// <summary>
        /// Método encargado de obtener los datos del contador de una empresa
        /// </summary>
        public static RepresentanteContadorOficialDto ObtenerContador(int IdContrib)
        {
            // Same shape as the legal representative, read for the accountant role.
            return MaContribuyenteDal.ObtenerContador(IdContrib);
        }

        /// <summary>
        /// Método encargado de obtener la dirección de una empresa
        /// </summary>
        public static ContribuyenteAllDto ObtenerDireccion(int idContrib, int anio)
        {
            // The address depends on the year, so the same contributor can return different data
            // for different years.
            return MaContribuyenteDal.ObtenerDireccion(idContrib, anio);
        }

    }
}
