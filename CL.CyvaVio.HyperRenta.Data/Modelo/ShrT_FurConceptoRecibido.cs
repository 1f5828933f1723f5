namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Catalogue of concepts under which reinvested funds were received. Cnr_Id is the key.
    /// </summary>
    public class ShrT_FurConceptoRecibido
    {
        /// <summary>Obtiene o establece el valor de Cnr_Id.</summary>
        /// <value>Cnr_Id.</value>
        public int Cnr_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnr_IdConceptoRecibido.</summary>
        /// <value>Cnr_IdConceptoRecibido.</value>
        public string Cnr_IdConceptoRecibido { set; get; }
        /// <summary>Obtiene o establece el valor de Cnr_StrDescripcion.</summary>
        /// <value>Cnr_StrDescripcion.</value>
        public string Cnr_StrDescripcion { set; get; }
    }
}
