using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Foreign income record. The Dru, Esp and Rma column groups belong to dividends, permanent
    /// establishments and trademarks or advisory fees, and are nullable because a record fills only
    /// its own group. Rne_Id is the key.
    /// </summary>
    public class ShrT_RentaExtranjera
    {
        /// <summary>Obtiene o establece el valor de Rne_Id.</summary>
        /// <value>Rne_Id.</value>
        public int Rne_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_TipoRenta.</summary>
        /// <value>Rne_TipoRenta.</value>
        public int Rne_TipoRenta { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_NomRazSocial.</summary>
        /// <value>Rne_NomRazSocial.</value>
        public string Rne_NomRazSocial { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_TaxId.</summary>
        /// <value>Rne_TaxId.</value>
        public string Rne_TaxId { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_ChkPaisCdti.</summary>
        /// <value>Rne_ChkPaisCdti.</value>
        public bool Rne_ChkPaisCdti { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_ChkAcreditaRB.</summary>
        /// <value>Rne_ChkAcreditaRB.</value>
        public bool Rne_ChkAcreditaRB { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_IdPais.</summary>
        /// <value>Rne_IdPais.</value>
        public int Rne_IdPais { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_NumRelacion.</summary>
        /// <value>Rne_NumRelacion.</value>
        public int Rne_NumRelacion { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_PorcentPart.</summary>
        /// <value>Rne_PorcentPart.</value>
        public decimal Rne_PorcentPart { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_MontoInversion.</summary>
        /// <value>Rne_MontoInversion.</value>
        public long Rne_MontoInversion { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_IdOperacion.</summary>
        /// <value>Rne_IdOperacion.</value>
        public int Rne_IdOperacion { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruFechaRenta.</summary>
        /// <value>Rne_DruFechaRenta.</value>
        public DateTime? Rne_DruFechaRenta { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruIdMoneda.</summary>
        /// <value>Rne_DruIdMoneda.</value>
        public int? Rne_DruIdMoneda { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruTipoCambio.</summary>
        /// <value>Rne_DruTipoCambio.</value>
        public decimal? Rne_DruTipoCambio { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruMontoMonExtranjera.</summary>
        /// <value>Rne_DruMontoMonExtranjera.</value>
        public decimal? Rne_DruMontoMonExtranjera { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruMontoMonChileno.</summary>
        /// <value>Rne_DruMontoMonChileno.</value>
        public long? Rne_DruMontoMonChileno { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruGastosAsociados.</summary>
        /// <value>Rne_DruGastosAsociados.</value>
        public long? Rne_DruGastosAsociados { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruTasaImpReten.</summary>
        /// <value>Rne_DruTasaImpReten.</value>
        public decimal? Rne_DruTasaImpReten { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruImpRetencion.</summary>
        /// <value>Rne_DruImpRetencion.</value>
        public long? Rne_DruImpRetencion { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruTasaImpCoor.</summary>
        /// <value>Rne_DruTasaImpCoor.</value>
        public decimal? Rne_DruTasaImpCoor { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruImpNivEmp.</summary>
        /// <value>Rne_DruImpNivEmp.</value>
        public long? Rne_DruImpNivEmp { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruImpPagSub.</summary>
        /// <value>Rne_DruImpPagSub.</value>
        public long? Rne_DruImpPagSub { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruImpPagAdi.</summary>
        /// <value>Rne_DruImpPagAdi.</value>
        public long? Rne_DruImpPagAdi { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruLimite1.</summary>
        /// <value>Rne_DruLimite1.</value>
        public long? Rne_DruLimite1 { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruLimite2_1.</summary>
        /// <value>Rne_DruLimite2_1.</value>
        public long? Rne_DruLimite2_1 { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_DruLimite2_2.</summary>
        /// <value>Rne_DruLimite2_2.</value>
        public long? Rne_DruLimite2_2 { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_EspIngPercDev.</summary>
        /// <value>Rne_EspIngPercDev.</value>
        public long? Rne_EspIngPercDev { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_EspCostGastPagAde.</summary>
        /// <value>Rne_EspCostGastPagAde.</value>
        public long? Rne_EspCostGastPagAde { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_EspAgregadosRli.</summary>
        /// <value>Rne_EspAgregadosRli.</value>
        public long? Rne_EspAgregadosRli { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_EspDeduccionesRli.</summary>
        /// <value>Rne_EspDeduccionesRli.</value>
        public long? Rne_EspDeduccionesRli { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_EspRliEstPerm.</summary>
        /// <value>Rne_EspRliEstPerm.</value>
        public long? Rne_EspRliEstPerm { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_EspGastAfectArt.</summary>
        /// <value>Rne_EspGastAfectArt.</value>
        public long? Rne_EspGastAfectArt { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_EspImpPagDir.</summary>
        /// <value>Rne_EspImpPagDir.</value>
        public long? Rne_EspImpPagDir { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_EspFactorIdpcRliEp.</summary>
        /// <value>Rne_EspFactorIdpcRliEp.</value>
        public long? Rne_EspFactorIdpcRliEp { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_RmaFechaRenta.</summary>
        /// <value>Rne_RmaFechaRenta.</value>
        public DateTime? Rne_RmaFechaRenta { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_RmaIdMoneda.</summary>
        /// <value>Rne_RmaIdMoneda.</value>
        public int? Rne_RmaIdMoneda { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_RmaTipoCambio.</summary>
        /// <value>Rne_RmaTipoCambio.</value>
        public decimal? Rne_RmaTipoCambio { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_RmaMontoMonExtranjera.</summary>
        /// <value>Rne_RmaMontoMonExtranjera.</value>
        public decimal? Rne_RmaMontoMonExtranjera { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_RmaMontoMonChileno.</summary>
        /// <value>Rne_RmaMontoMonChileno.</value>
        public long? Rne_RmaMontoMonChileno { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_RmaGastosAsociados.</summary>
        /// <value>Rne_RmaGastosAsociados.</value>
        public long? Rne_RmaGastosAsociados { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_RmaTasaImpReten.</summary>
        /// <value>Rne_RmaTasaImpReten.</value>
        public decimal? Rne_RmaTasaImpReten { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_RmaImpPagRet.</summary>
        /// <value>Rne_RmaImpPagRet.</value>
        public long? Rne_RmaImpPagRet { set; get; }
        /// <summary>Obtiene o establece el valor de Rne_RmaFactorIdpcUso.</summary>
        /// <value>Rne_RmaFactorIdpcUso.</value>
        public long? Rne_RmaFactorIdpcUso { set; get; }
    }
}
