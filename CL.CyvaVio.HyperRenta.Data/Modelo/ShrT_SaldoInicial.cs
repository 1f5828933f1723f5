namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Every column except Ini_Id is nullable, including Cnt_Id. This means an opening-balance row
    /// can exist without being linked to a taxpayer, and queries filtering by taxpayer have to
    /// account for a null Cnt_Id. Ini_Concepto is a short, while Ini_Origen is an int. Ini_Mes and
    /// Ini_CreditoFlag are strings, so comparisons on them are textual rather than numeric or
    /// boolean.
    /// </summary>
    public class ShrT_SaldoInicial
    {
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int? Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_Concepto.</summary>
        /// <value>Ini_Concepto.</value>
        public short? Ini_Concepto { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_Origen.</summary>
        /// <value>Ini_Origen.</value>
        public int? Ini_Origen { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_Tasa.</summary>
        /// <value>Ini_Tasa.</value>
        public decimal? Ini_Tasa { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_UtilidadCredito.</summary>
        /// <value>Ini_UtilidadCredito.</value>
        public long? Ini_UtilidadCredito { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_UtilidadSinCredito.</summary>
        /// <value>Ini_UtilidadSinCredito.</value>
        public long? Ini_UtilidadSinCredito { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_ImpoRenta.</summary>
        /// <value>Ini_ImpoRenta.</value>
        public long? Ini_ImpoRenta { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_Incremento.</summary>
        /// <value>Ini_Incremento.</value>
        public long? Ini_Incremento { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_CreditoDevolucion.</summary>
        /// <value>Ini_CreditoDevolucion.</value>
        public long? Ini_CreditoDevolucion { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_CreditoSinDevolucion.</summary>
        /// <value>Ini_CreditoSinDevolucion.</value>
        public long? Ini_CreditoSinDevolucion { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_ImptoFinale.</summary>
        /// <value>Ini_ImptoFinale.</value>
        public long? Ini_ImptoFinale { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_PeriodoPercepcion.</summary>
        /// <value>Ini_PeriodoPercepcion.</value>
        public int? Ini_PeriodoPercepcion { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_PeriodoOrigen.</summary>
        /// <value>Ini_PeriodoOrigen.</value>
        public int? Ini_PeriodoOrigen { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_ConceptoOrigen.</summary>
        /// <value>Ini_ConceptoOrigen.</value>
        public string Ini_ConceptoOrigen { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_OrigenCodigo.</summary>
        /// <value>Ini_OrigenCodigo.</value>
        public string Ini_OrigenCodigo { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_Mes.</summary>
        /// <value>Ini_Mes.</value>
        public string Ini_Mes { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_Id.</summary>
        /// <value>Ini_Id.</value>
        public int Ini_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_CreditoFlag.</summary>
        /// <value>Ini_CreditoFlag.</value>
        public string Ini_CreditoFlag { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_UtilidadesAcum.</summary>
        /// <value>Ini_UtilidadesAcum.</value>
        public long? Ini_UtilidadesAcum { set; get; }
        /// <summary>Obtiene o establece el valor de Ini_RaiPositivo.</summary>
        /// <value>Ini_RaiPositivo.</value>
        public long? Ini_RaiPositivo { set; get; }
    }
}
