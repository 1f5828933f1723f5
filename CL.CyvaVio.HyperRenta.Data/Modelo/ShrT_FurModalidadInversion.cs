namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Catalogue of reinvestment modes. Mdi_Id is the key.
    /// </summary>
    public class ShrT_FurModalidadInversion
    {
        /// <summary>Obtiene o establece el valor de Mdi_Id.</summary>
        /// <value>Mdi_Id.</value>
        public int Mdi_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Mdi_IdModalidadInversion.</summary>
        /// <value>Mdi_IdModalidadInversion.</value>
        public string Mdi_IdModalidadInversion { set; get; }
        /// <summary>Obtiene o establece el valor de Mdi_StrDescripcion.</summary>
        /// <value>Mdi_StrDescripcion.</value>
        public string Mdi_StrDescripcion { set; get; }
    }
}
