using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    /// <summary>
    /// Clase que realiza las operaciones referentes al Usuario
    /// </summary>
    public static class MaUsuarioBll
    {
        /// <summary>
        /// Método encargado obtener el usuario con Login y Clave
        /// </summary>
        /// <param name="usrLogin">Login del Usuario</param>
        /// <param name="usrClave">Clave del Usuario</param>
        public static UsuarioDto ObtenerUsuario(string usrLogin, string usrClave)
        {
            // Login and password are passed to the data layer as received. Matching and the result
            // when no user matches are decided there.
            return MaUsuarioDal.ObtenerUsuario(usrLogin, usrClave);
        }

        /// <summary>
        /// Método encargado obtener si existe o no un producto en secion
        /// </summary>
        public static bool ObtenerExisteProdByUsuario(int idUsuario, int idProducto)
        {
            // Reports whether the given product is already registered in a session for this user.
            return MaUsuarioDal.ObtenerExisteProdByUsuario(idUsuario, idProducto);
        }

        /// <summary>
        /// Método encargado de Insertar Usuario en tabla de sesión.
        /// </summary>
        /// <param name="idUsuario">Identificador del usuario</param>
        /// <param name="idAdminUsr">Identificador del administrador</param>
        /// <returns>Identificador de la Sesión</returns>
        public static int InsertaUsuarioSession(int idUsuario, int idAdminUsr)
        {
            // Returns the id of the new session. idAdminUsr records the administrator linked to
            // that session.
            return MaUsuarioDal.InsertaUsuarioSession(idUsuario, idAdminUsr);
        }

        /// <summary>
        /// Obtiene el Total de Usuarios en la Base de Datos
        /// </summary>
        /// <returns>Devuelve el Total</returns>
        public static int ObtenerTotalUsuarios()
        {
            // Counts every user in the database, whether or not they are active.
            return MaUsuarioDal.ObtenerTotalUsuarios();
        }

        /// <summary>
        /// Cuenta el número de Usuarios
        /// </summary>
        /// <param name="idProd">Identificador del Producto</param>
        /// <returns>Número de Usuarios</returns>
        public static int TotalUsrActivos(int idProd)
        {
            // Only active users of the given product are counted, unlike the overall user total.
            return MaUsuarioDal.TotalUsrActivos(idProd);
        }
    }
}
