namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// The four amounts are non-nullable longs, so every attributed-income row stores explicit
    /// figures and uses zero when a figure does not apply. Rat_DvRut is held as a string separately
    /// from the integer Rat_Rut.
    /// </summary>
    public class ShrT_RentasAtribuidaTercero
    {
        /// <summary>Obtiene o establece el valor de Rat_Id.</summary>
        /// <value>Rat_Id.</value>
        public int Rat_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Rat_Nombre.</summary>
        /// <value>Rat_Nombre.</value>
        public string Rat_Nombre { set; get; }
        /// <summary>Obtiene o establece el valor de Rat_Rut.</summary>
        /// <value>Rat_Rut.</value>
        public int Rat_Rut { set; get; }
        /// <summary>Obtiene o establece el valor de Rat_DvRut.</summary>
        /// <value>Rat_DvRut.</value>
        public string Rat_DvRut { set; get; }
        /// <summary>Obtiene o establece el valor de Rat_MtoRtaAtrib.</summary>
        /// <value>Rat_MtoRtaAtrib.</value>
        public long Rat_MtoRtaAtrib { set; get; }
        /// <summary>Obtiene o establece el valor de Rat_MtoConDerDev.</summary>
        /// <value>Rat_MtoConDerDev.</value>
        public long Rat_MtoConDerDev { set; get; }
        /// <summary>Obtiene o establece el valor de Rat_MtoSinDerDev.</summary>
        /// <value>Rat_MtoSinDerDev.</value>
        public long Rat_MtoSinDerDev { set; get; }
        /// <summary>Obtiene o establece el valor de Rat_MtoCredIpe.</summary>
        /// <value>Rat_MtoCredIpe.</value>
        public long Rat_MtoCredIpe { set; get; }
        /// <summary>Obtiene o establece el valor de Rat_TipoRegimen.</summary>
        /// <value>Rat_TipoRegimen.</value>
        public int Rat_TipoRegimen { set; get; }
        /// <summary>
        /// This virtual reference follows Cnt_Id to the owning taxpayer. Rat_Rut and Rat_DvRut
        /// describe the third party the income is attributed to, not the owner of the record.
        /// </summary>
        public virtual ShrT_Contribuyente ShrT_Contribuyente { set; get; }
    }
}
