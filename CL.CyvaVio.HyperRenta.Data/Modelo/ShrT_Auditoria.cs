using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Audit trail row: module, function and action, each as a code with its text, the user and the
    /// time. Aud_Id is the key.
    /// </summary>
    public class ShrT_Auditoria
    {
        /// <summary>Obtiene o establece el valor de Aud_Id.</summary>
        /// <value>Aud_Id.</value>
        public int Aud_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Aud_TipoModulo.</summary>
        /// <value>Aud_TipoModulo.</value>
        public int Aud_TipoModulo { set; get; }
        /// <summary>Obtiene o establece el valor de Aud_TipoModuloGlosa.</summary>
        /// <value>Aud_TipoModuloGlosa.</value>
        public string Aud_TipoModuloGlosa { set; get; }
        /// <summary>Obtiene o establece el valor de Aud_TipoFuncionalidad.</summary>
        /// <value>Aud_TipoFuncionalidad.</value>
        public int Aud_TipoFuncionalidad { set; get; }
        /// <summary>Obtiene o establece el valor de Aud_TipoFuncionalidadGlosa.</summary>
        /// <value>Aud_TipoFuncionalidadGlosa.</value>
        public string Aud_TipoFuncionalidadGlosa { set; get; }
        /// <summary>Obtiene o establece el valor de Aud_NodoDescripcion.</summary>
        /// <value>Aud_NodoDescripcion.</value>
        public string Aud_NodoDescripcion { set; get; }
        /// <summary>Obtiene o establece el valor de Aud_TipoAccion.</summary>
        /// <value>Aud_TipoAccion.</value>
        public int Aud_TipoAccion { set; get; }
        /// <summary>Obtiene o establece el valor de Aud_TipoAccionGlosa.</summary>
        /// <value>Aud_TipoAccionGlosa.</value>
        public string Aud_TipoAccionGlosa { set; get; }
        /// <summary>Obtiene o establece el valor de Aud_IdUsuario.</summary>
        /// <value>Aud_IdUsuario.</value>
        public int Aud_IdUsuario { set; get; }
        /// <summary>Obtiene o establece el valor de Aud_Usuario.</summary>
        /// <value>Aud_Usuario.</value>
        public string Aud_Usuario { set; get; }
        /// <summary>Obtiene o establece el valor de Aud_Observacion.</summary>
        /// <value>Aud_Observacion.</value>
        public string Aud_Observacion { set; get; }
        /// <summary>Obtiene o establece el valor de Aud_Fecha.</summary>
        /// <value>Aud_Fecha.</value>
        public DateTime Aud_Fecha { set; get; }
    }
}
