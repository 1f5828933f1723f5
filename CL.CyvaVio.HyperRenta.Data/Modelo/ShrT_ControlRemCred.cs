namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Control of credit remainders carried between years. The two node columns are nullable links
    /// to the IDPC tree. Crm_Id is the key.
    /// </summary>
    public class ShrT_ControlRemCred
    {
        /// <summary>Obtiene o establece el valor de Crm_Id.</summary>
        /// <value>Crm_Id.</value>
        public int Crm_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Crm_IdNodIdpcGenAnnio.</summary>
        /// <value>Crm_IdNodIdpcGenAnnio.</value>
        public int? Crm_IdNodIdpcGenAnnio { set; get; }
        /// <summary>Obtiene o establece el valor de Crm_Orden.</summary>
        /// <value>Crm_Orden.</value>
        public int Crm_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Crm_CreditoDesc.</summary>
        /// <value>Crm_CreditoDesc.</value>
        public string Crm_CreditoDesc { set; get; }
        /// <summary>Obtiene o establece el valor de Crm_RemAnnioAnt.</summary>
        /// <value>Crm_RemAnnioAnt.</value>
        public long? Crm_RemAnnioAnt { set; get; }
        /// <summary>Obtiene o establece el valor de Crm_RemAnnioAntAct.</summary>
        /// <value>Crm_RemAnnioAntAct.</value>
        public long? Crm_RemAnnioAntAct { set; get; }
        /// <summary>Obtiene o establece el valor de Crm_MontoGen.</summary>
        /// <value>Crm_MontoGen.</value>
        public long? Crm_MontoGen { set; get; }
        /// <summary>Obtiene o establece el valor de Crm_CredUtilizado.</summary>
        /// <value>Crm_CredUtilizado.</value>
        public long? Crm_CredUtilizado { set; get; }
        /// <summary>Obtiene o establece el valor de Crm_RemAnnioSig.</summary>
        /// <value>Crm_RemAnnioSig.</value>
        public long? Crm_RemAnnioSig { set; get; }
        /// <summary>Obtiene o establece el valor de Crm_ExcesoCred.</summary>
        /// <value>Crm_ExcesoCred.</value>
        public long? Crm_ExcesoCred { set; get; }
        /// <summary>Obtiene o establece el valor de Crm_IdNodIdpcRemAnt.</summary>
        /// <value>Crm_IdNodIdpcRemAnt.</value>
        public int? Crm_IdNodIdpcRemAnt { set; get; }
    }
}
