namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Clase DTO para control de Dependencias en la ventana de Datos generales de RLI.
    /// </summary>
    public class RreeDependenciasDto
    {
        #region Chk v1.12
        /// <summary>
        /// These flags drive the dependent controls on the RLI general-data window.
        /// </summary>
        public bool ChkRetiro { get; set; }
        public bool ChkDividendo { get; set; }
        #endregion
    }
}
