namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Every balance-sheet figure is a non-nullable long, so an absent line item is stored as zero
    /// rather than null. The class has no computed total, so any aggregate of income against costs
    /// is derived outside this entity.
    /// </summary>
    public class ShrT_ResultadoSegunBalance
    {
        /// <summary>Obtiene o establece el valor de Rsb_Id.</summary>
        /// <value>Rsb_Id.</value>
        public int Rsb_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_IngGiroPerDev.</summary>
        /// <value>Rsb_IngGiroPerDev.</value>
        public long Rsb_IngGiroPerDev { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_RentasFuenteExtranjera.</summary>
        /// <value>Rsb_RentasFuenteExtranjera.</value>
        public long Rsb_RentasFuenteExtranjera { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_InteresesPerDev.</summary>
        /// <value>Rsb_InteresesPerDev.</value>
        public long Rsb_InteresesPerDev { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_OtrosIngPerDev.</summary>
        /// <value>Rsb_OtrosIngPerDev.</value>
        public long Rsb_OtrosIngPerDev { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_CostoDirectoBienesServ.</summary>
        /// <value>Rsb_CostoDirectoBienesServ.</value>
        public long Rsb_CostoDirectoBienesServ { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_Remuneraciones.</summary>
        /// <value>Rsb_Remuneraciones.</value>
        public long Rsb_Remuneraciones { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_InteresesPagAdeu.</summary>
        /// <value>Rsb_InteresesPagAdeu.</value>
        public long Rsb_InteresesPagAdeu { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_OtrosGastosFinancieros.</summary>
        /// <value>Rsb_OtrosGastosFinancieros.</value>
        public long Rsb_OtrosGastosFinancieros { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_GastosInvDesCertif.</summary>
        /// <value>Rsb_GastosInvDesCertif.</value>
        public long Rsb_GastosInvDesCertif { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_GastosInvDesNoCertif.</summary>
        /// <value>Rsb_GastosInvDesNoCertif.</value>
        public long Rsb_GastosInvDesNoCertif { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_CostosGasRtasFuenteExt.</summary>
        /// <value>Rsb_CostosGasRtasFuenteExt.</value>
        public long Rsb_CostosGasRtasFuenteExt { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_GastosImpRtaImpDiferido.</summary>
        /// <value>Rsb_GastosImpRtaImpDiferido.</value>
        public long Rsb_GastosImpRtaImpDiferido { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_GastoAdqSuperNegocios.</summary>
        /// <value>Rsb_GastoAdqSuperNegocios.</value>
        public long Rsb_GastoAdqSuperNegocios { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_OtrosGasDeducIngBrutos.</summary>
        /// <value>Rsb_OtrosGasDeducIngBrutos.</value>
        public long Rsb_OtrosGasDeducIngBrutos { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_Arriendos.</summary>
        /// <value>Rsb_Arriendos.</value>
        public long Rsb_Arriendos { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_GastosMedioAmbiente.</summary>
        /// <value>Rsb_GastosMedioAmbiente.</value>
        public long Rsb_GastosMedioAmbiente { set; get; }
        /// <summary>Obtiene o establece el valor de Rsb_GastoClienteUsuario.</summary>
        /// <value>Rsb_GastoClienteUsuario.</value>
        public long Rsb_GastoClienteUsuario { set; get; }
        /// <summary>
        /// This virtual navigation property can be loaded lazily. It is tied to the owning taxpayer
        /// through Cnt_Id.
        /// </summary>
        public virtual ShrT_Contribuyente ShrT_Contribuyente { set; get; }
    }
}
