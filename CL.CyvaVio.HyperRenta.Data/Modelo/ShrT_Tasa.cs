namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// The year, regime and rate type are all nullable, so a lookup on them can match nothing or
    /// match more than one row. Callers have to handle both an empty result and duplicate results.
    /// </summary>
    public class ShrT_Tasa
    {
        /// <summary>Obtiene o establece el valor de Tas_AnnioComercial.</summary>
        /// <value>Tas_AnnioComercial.</value>
        public int? Tas_AnnioComercial { set; get; }
        /// <summary>Obtiene o establece el valor de Tas_TipoRegimen.</summary>
        /// <value>Tas_TipoRegimen.</value>
        public int? Tas_TipoRegimen { set; get; }
        /// <summary>Obtiene o establece el valor de Tas_Tasa.</summary>
        /// <value>Tas_Tasa.</value>
        public decimal? Tas_Tasa { set; get; }
        /// <summary>Obtiene o establece el valor de Tas_Id.</summary>
        /// <value>Tas_Id.</value>
        public int Tas_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Tas_Tipo.</summary>
        /// <value>Tas_Tipo.</value>
        public int? Tas_Tipo { set; get; }
    }
}
