namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Unlike the other taxpayer-linked entities, this one has no navigation property, and the
    /// taxpayer key is named Rta_Cnt_Id instead of Cnt_Id. Any join to the taxpayer therefore has
    /// to be written explicitly. All of the amounts are nullable. The TermGiro columns repeat the
    /// four base amounts as a parallel set.
    /// </summary>
    public class ShrT_RtaAtrbOtCant
    {
        /// <summary>Obtiene o establece el valor de Rta_Id.</summary>
        /// <value>Rta_Id.</value>
        public int Rta_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Rta_Cnt_Id.</summary>
        /// <value>Rta_Cnt_Id.</value>
        public int Rta_Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Rta_MontoRentaAtribuida.</summary>
        /// <value>Rta_MontoRentaAtribuida.</value>
        public long? Rta_MontoRentaAtribuida { set; get; }
        /// <summary>Obtiene o establece el valor de Rta_ConDerechoDevolucion.</summary>
        /// <value>Rta_ConDerechoDevolucion.</value>
        public long? Rta_ConDerechoDevolucion { set; get; }
        /// <summary>Obtiene o establece el valor de Rta_SinDerechoDevolucion.</summary>
        /// <value>Rta_SinDerechoDevolucion.</value>
        public long? Rta_SinDerechoDevolucion { set; get; }
        /// <summary>Obtiene o establece el valor de Rta_CreditoIPE.</summary>
        /// <value>Rta_CreditoIPE.</value>
        public long? Rta_CreditoIPE { set; get; }
        /// <summary>Obtiene o establece el valor de Rta_TermGiroRtaAtrib.</summary>
        /// <value>Rta_TermGiroRtaAtrib.</value>
        public long? Rta_TermGiroRtaAtrib { set; get; }
        /// <summary>Obtiene o establece el valor de Rta_TermGiroConDerDev.</summary>
        /// <value>Rta_TermGiroConDerDev.</value>
        public long? Rta_TermGiroConDerDev { set; get; }
        /// <summary>Obtiene o establece el valor de Rta_TermGiroSinDerDev.</summary>
        /// <value>Rta_TermGiroSinDerDev.</value>
        public long? Rta_TermGiroSinDerDev { set; get; }
        /// <summary>Obtiene o establece el valor de Rta_TermGiroCredIpe.</summary>
        /// <value>Rta_TermGiroCredIpe.</value>
        public long? Rta_TermGiroCredIpe { set; get; }
    }
}
