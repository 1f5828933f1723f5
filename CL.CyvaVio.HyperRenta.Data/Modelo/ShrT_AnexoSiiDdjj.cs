namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Maps a source line of a sworn statement to a tax-authority annex code. There is no identity
    /// column: Asd_IdOrigen, Asd_TipoOrigen, Asd_Concepto and Asd_CodigoAnexo together are the key,
    /// and the table is always rewritten as a whole.
    /// </summary>
    public class ShrT_AnexoSiiDdjj
    {
        /// <summary>Obtiene o establece el valor de Asd_IdOrigen.</summary>
        /// <value>Asd_IdOrigen.</value>
        public int Asd_IdOrigen { set; get; }
        /// <summary>Obtiene o establece el valor de Asd_TipoOrigen.</summary>
        /// <value>Asd_TipoOrigen.</value>
        public int Asd_TipoOrigen { set; get; }
        /// <summary>Obtiene o establece el valor de Asd_Concepto.</summary>
        /// <value>Asd_Concepto.</value>
        public int Asd_Concepto { set; get; }
        /// <summary>Obtiene o establece el valor de Asd_CodigoAnexo.</summary>
        /// <value>Asd_CodigoAnexo.</value>
        public string Asd_CodigoAnexo { set; get; }
    }
}
