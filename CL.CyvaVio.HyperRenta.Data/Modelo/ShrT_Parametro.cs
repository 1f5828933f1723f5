namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// This class has no separate identity column. Par_Tabla together with Par_Registro appear to
    /// locate a row. Par_Valor is a string, so numeric parameters have to be parsed by the caller.
    /// </summary>
    public class ShrT_Parametro
    {
        /// <summary>Obtiene o establece el valor de Par_Tabla.</summary>
        /// <value>Par_Tabla.</value>
        public int Par_Tabla { set; get; }
        /// <summary>Obtiene o establece el valor de Par_Registro.</summary>
        /// <value>Par_Registro.</value>
        public int Par_Registro { set; get; }
        /// <summary>Obtiene o establece el valor de Par_GlosaCorta.</summary>
        /// <value>Par_GlosaCorta.</value>
        public string Par_GlosaCorta { set; get; }
        /// <summary>Obtiene o establece el valor de Par_GlosaLarga.</summary>
        /// <value>Par_GlosaLarga.</value>
        public string Par_GlosaLarga { set; get; }
        /// <summary>Obtiene o establece el valor de Par_Valor.</summary>
        /// <value>Par_Valor.</value>
        public string Par_Valor { set; get; }
    }
}
