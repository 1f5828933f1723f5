namespace CL.CyvaVio.HyperRenta.Business
{
    using CL.CyvaVio.HyperRenta.Data;
    using CL.CyvaVio.HyperRenta.Entity;
    using CL.CyvaVio.HyperRenta.Util;

    /// <summary>
    /// Describe las operaciones de Perdida Tributaria de Arrastre PerdidaTribArrBll
    /// </summary>
    public static class PerdidaTribArrBll
    {
        #region Metodos
        /// <summary>
        /// Obtiene la perdida de arrastre
        /// </summary>
        /// <returns>info de Perdida de arrastre</returns>
        public static PerdidaArrastreDto ObtenerPerdidaTribArr()
        {
            // Passes straight to the data layer; this layer adds no validation, caching or
            // transformation, so whatever the data layer returns, including null, reaches the
            // caller unchanged.
            return PerdidaTribArrDal.ObtenerPerdidaTribArr();
        }

        /// <summary>
        /// Guarda la tabla 5548
        /// </summary>
        /// <param name="dto">info de tabla 5548</param>
        public static void GuardarPerdidaTribArr(PerdidaArrastreDto dto)
        {
            // The dto goes unchecked to the data layer, so any null handling or validation happens
            // there, not here.
            PerdidaTribArrDal.GuardarPerdidaTribArr(dto);
        }

        #endregion
    }
}
