namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Taxpayer row. Most taxpayer-owned tables point back here through Cnt_Id. Cnt_Id is the key.
    /// </summary>
    public class ShrT_Contribuyente
    {
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_MesTerminoActividad.</summary>
        /// <value>Cnt_MesTerminoActividad.</value>
        public int Cnt_MesTerminoActividad { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_IdUsuario.</summary>
        /// <value>Cnt_IdUsuario.</value>
        public int Cnt_IdUsuario { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_TipoContrib.</summary>
        /// <value>Cnt_TipoContrib.</value>
        public int Cnt_TipoContrib { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Regimen.</summary>
        /// <value>Cnt_Regimen.</value>
        public string Cnt_Regimen { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_FranquiciaRebaja.</summary>
        /// <value>Cnt_FranquiciaRebaja.</value>
        public bool Cnt_FranquiciaRebaja { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_MesInicioActividad.</summary>
        /// <value>Cnt_MesInicioActividad.</value>
        public int Cnt_MesInicioActividad { set; get; }
    }
}
