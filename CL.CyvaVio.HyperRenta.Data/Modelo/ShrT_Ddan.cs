namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Depreciation figures of a taxpayer for the DDAN ledger. The instant-depreciation columns and
    /// the asset count are nullable. Ddn_Id is the key.
    /// </summary>
    public class ShrT_Ddan
    {
        /// <summary>Obtiene o establece el valor de Ddn_Id.</summary>
        /// <value>Ddn_Id.</value>
        public int Ddn_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ddn_DepFinanciera.</summary>
        /// <value>Ddn_DepFinanciera.</value>
        public long Ddn_DepFinanciera { set; get; }
        /// <summary>Obtiene o establece el valor de Ddn_BienesDepNormal.</summary>
        /// <value>Ddn_BienesDepNormal.</value>
        public long Ddn_BienesDepNormal { set; get; }
        /// <summary>Obtiene o establece el valor de Ddn_BienesDepNorAce.</summary>
        /// <value>Ddn_BienesDepNorAce.</value>
        public long Ddn_BienesDepNorAce { set; get; }
        /// <summary>Obtiene o establece el valor de Ddn_BienesDepAce1Ter.</summary>
        /// <value>Ddn_BienesDepAce1Ter.</value>
        public long Ddn_BienesDepAce1Ter { set; get; }
        /// <summary>Obtiene o establece el valor de Ddn_BienesDepAce1Annio.</summary>
        /// <value>Ddn_BienesDepAce1Annio.</value>
        public long Ddn_BienesDepAce1Annio { set; get; }
        /// <summary>Obtiene o establece el valor de Ddn_BienesDepAce1Dec.</summary>
        /// <value>Ddn_BienesDepAce1Dec.</value>
        public long Ddn_BienesDepAce1Dec { set; get; }
        /// <summary>Obtiene o establece el valor de Ddn_DifDeprecEnajenacion.</summary>
        /// <value>Ddn_DifDeprecEnajenacion.</value>
        public long? Ddn_DifDeprecEnajenacion { set; get; }
        /// <summary>Obtiene o establece el valor de Ddn_DifDeprecCastigos.</summary>
        /// <value>Ddn_DifDeprecCastigos.</value>
        public long? Ddn_DifDeprecCastigos { set; get; }
        /// <summary>Obtiene o establece el valor de Ddn_OtrosAjustes.</summary>
        /// <value>Ddn_OtrosAjustes.</value>
        public long? Ddn_OtrosAjustes { set; get; }
        /// <summary>Obtiene o establece el valor de Ddn_BienesDepInst50.</summary>
        /// <value>Ddn_BienesDepInst50.</value>
        public long? Ddn_BienesDepInst50 { set; get; }
        /// <summary>Obtiene o establece el valor de Ddn_BienesDepInst100.</summary>
        /// <value>Ddn_BienesDepInst100.</value>
        public long? Ddn_BienesDepInst100 { set; get; }
        /// <summary>Obtiene o establece el valor de DepInst100Bis.</summary>
        /// <value>DepInst100Bis.</value>
        public long? DepInst100Bis { set; get; }
        /// <summary>Obtiene o establece el valor de Ddn_CantidadBienes.</summary>
        /// <value>Ddn_CantidadBienes.</value>
        public long? Ddn_CantidadBienes { set; get; }
    }
}
