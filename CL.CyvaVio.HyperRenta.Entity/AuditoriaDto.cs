namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;

    /// <summary>
    /// DP58_S_AUDITORIADto
    /// </summary>
    public class AuditoriaDto
    {
        /// <summary>
        /// Id
        /// </summary>  
        public int Id { get; set; }

        /// <summary>
        /// Tipo de Módulo
        /// </summary>  
        public int TipoModulo { get; set; }

        /// <summary>
        /// Glosa del Tipo de Módulo
        /// </summary>  
        public string TipoModuloGlosa { get; set; }

        /// <summary>
        /// Tipo de Funcionalidad
        /// </summary>  
        public int TipoFuncionalidad { get; set; }

        /// <summary>
        /// Glosa del Tipo de Funcionalidad
        /// </summary>  
        public string TipoFuncionalidadGlosa { get; set; }
        /// <summary>
        /// Glosa del Nodo
        /// </summary>  
        public string NodoDescripcion { get; set; }
        /// <summary>
        /// Tipo de Acción
        /// </summary>  
        public int TipoAccion { get; set; }
        /// <summary>
        /// Glosa del Tipo de Acción
        /// </summary>  
        public string TipoAccionGlosa { get; set; }
        /// <summary>
        /// Id Usuario
        /// </summary>  
        public int IdUsuario { get; set; }
        /// <summary>
        /// Usuario
        /// </summary>  
        public string Usuario { get; set; }
        /// <summary>
        /// Observación
        /// </summary>  
        public string Observacion { get; set; }
        /// <summary>
        /// Fecha de Auditoría
        /// </summary>  
        public DateTime Aud_Fecha { get; set; }
    }
}
