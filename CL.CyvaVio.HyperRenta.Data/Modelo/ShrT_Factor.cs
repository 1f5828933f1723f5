namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Adjustment factor by type, year and month. Fct_Id is the key.
    /// </summary>
    public class ShrT_Factor
    {
        /// <summary>Obtiene o establece el valor de Fct_Id.</summary>
        /// <value>Fct_Id.</value>
        public int Fct_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Fct_Tipo.</summary>
        /// <value>Fct_Tipo.</value>
        public int Fct_Tipo { set; get; }
        /// <summary>Obtiene o establece el valor de Fct_Mes.</summary>
        /// <value>Fct_Mes.</value>
        public int Fct_Mes { set; get; }
        /// <summary>Obtiene o establece el valor de Fct_Anio.</summary>
        /// <value>Fct_Anio.</value>
        public int Fct_Anio { set; get; }
        /// <summary>Obtiene o establece el valor de Fct_Valor.</summary>
        /// <value>Fct_Valor.</value>
        public decimal Fct_Valor { set; get; }
    }
}
