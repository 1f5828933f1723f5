namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Withholding total per month, concept and RUT for form 50. The amount entered by the user is
    /// nullable. ctr_id is the key.
    /// </summary>
    public class ShrT_CalTotRetF50
    {
        /// <summary>Obtiene o establece el valor de ctr_id.</summary>
        /// <value>ctr_id.</value>
        public int ctr_id { set; get; }
        /// <summary>Obtiene o establece el valor de ctr_Mes.</summary>
        /// <value>ctr_Mes.</value>
        public string ctr_Mes { set; get; }
        /// <summary>Obtiene o establece el valor de ctr_Concepto.</summary>
        /// <value>ctr_Concepto.</value>
        public string ctr_Concepto { set; get; }
        /// <summary>Obtiene o establece el valor de ctr_Rut_.</summary>
        /// <value>ctr_Rut_.</value>
        public string ctr_Rut_ { set; get; }
        /// <summary>Obtiene o establece el valor de ctr_RetUsuario.</summary>
        /// <value>ctr_RetUsuario.</value>
        public long? ctr_RetUsuario { set; get; }
    }
}
