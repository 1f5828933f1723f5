namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Both amounts are non-nullable longs, so a row always stores a figure for each of them, and
    /// that figure is zero when nothing applies. Pta_MontoActualizado is kept as its own column and
    /// is not computed from Pta_Monto inside this class.
    /// </summary>
    public class ShrT_PerdidaTribArr
    {
        /// <summary>Obtiene o establece el valor de Pta_Id.</summary>
        /// <value>Pta_Id.</value>
        public int Pta_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Pta_Monto.</summary>
        /// <value>Pta_Monto.</value>
        public long Pta_Monto { set; get; }
        /// <summary>Obtiene o establece el valor de Pta_MontoActualizado.</summary>
        /// <value>Pta_MontoActualizado.</value>
        public long Pta_MontoActualizado { set; get; }
        /// <summary>
        /// This navigation property is virtual, so Entity Framework can load it lazily. It follows
        /// Cnt_Id to the taxpayer the loss belongs to.
        /// </summary>
        public virtual ShrT_Contribuyente ShrT_Contribuyente { set; get; }
    }
}
