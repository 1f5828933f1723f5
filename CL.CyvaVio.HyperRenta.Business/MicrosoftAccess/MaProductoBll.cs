using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    /// <summary>
    /// Clase que realiza las operaciones referentes al Producto
    /// </summary>
    public static class MaProductoBll
    {
        /// <summary>
        /// Método encargado obtener el identificador del producto seleccionado
        /// </summary>
        /// <param name="codigo">Codigo del producto</param>
        /// <param name="annio">Año del producto</param>
        public static int ObtenerIdProducto(int codigo, int annio)
        {
            // The product code and year together identify the product, and the data layer returns
            // its internal id.
            return MaProductoDal.ObtenerIdProducto(codigo, annio);
        }

        /// <summary>
        /// Método encargado de Insertar Producto en tabla de sesión.
        /// </summary>
        /// <param name="idUsuario">Identificador del usuario</param>
        /// <param name="idProd">Identificador del producto</param>
        public static int InsertaProdSession(int idUsuario, int idProd) {
            // Returns the value produced by the session insert in the data layer.
            return MaProductoDal.InsertaProdSession(idUsuario, idProd);
        }

        /// <summary>
        /// Obtiene el Año Tributario desde el Producto
        /// </summary>
        /// <returns>Devuelve el Año Tributario</returns>
        public static int ObtenerAnnioTributario(int codigoProd)
        {
            // The tax year is derived from the product code alone.
            return MaProductoDal.ObtenerAnnioTributario(codigoProd);
        }
    }
}
