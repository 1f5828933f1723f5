namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Links a donation to a structure node together with its donation group type. Dne_Id is the
    /// key.
    /// </summary>
    public class ShrT_DonacionEstructura
    {
        /// <summary>Obtiene o establece el valor de Dne_Id.</summary>
        /// <value>Dne_Id.</value>
        public int Dne_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_Id.</summary>
        /// <value>Dnn_Id.</value>
        public int Dnn_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Est_Id.</summary>
        /// <value>Est_Id.</value>
        public int Est_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Dne_TipoGrupoDonacion.</summary>
        /// <value>Dne_TipoGrupoDonacion.</value>
        public int Dne_TipoGrupoDonacion { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Est_Id to the
        /// ShrT_Estructura row.
        /// </summary>
        public virtual ShrT_Estructura ShrT_Estructura { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Dnn_Id to the ShrT_Donacion
        /// row.
        /// </summary>
        public virtual ShrT_Donacion ShrT_Donacion { set; get; }
    }
}
