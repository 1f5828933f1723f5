using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Item of a form template, with its display settings. Ipn_Id is the key.
    /// </summary>
    public class ShrT_ItemPlantilla
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_ItemPlantilla()
        {
            this.ShrT_ComputoItem = new HashSet<ShrT_ComputoItem>();
        }

        /// <summary>Obtiene o establece el valor de Ipn_Id.</summary>
        /// <value>Ipn_Id.</value>
        public int Ipn_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Pla_Id.</summary>
        /// <value>Pla_Id.</value>
        public int Pla_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ite_Id.</summary>
        /// <value>Ite_Id.</value>
        public int Ite_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ipn_Nombre.</summary>
        /// <value>Ipn_Nombre.</value>
        public string Ipn_Nombre { set; get; }
        /// <summary>Obtiene o establece el valor de Ipn_Lenght.</summary>
        /// <value>Ipn_Lenght.</value>
        public int? Ipn_Lenght { set; get; }
        /// <summary>Obtiene o establece el valor de Ipn_Scale.</summary>
        /// <value>Ipn_Scale.</value>
        public int? Ipn_Scale { set; get; }
        /// <summary>Obtiene o establece el valor de Ipn_Orden.</summary>
        /// <value>Ipn_Orden.</value>
        public int Ipn_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Ipn_Visible.</summary>
        /// <value>Ipn_Visible.</value>
        public bool Ipn_Visible { set; get; }
        /// <summary>Obtiene o establece el valor de Ipn_TipoEdicion.</summary>
        /// <value>Ipn_TipoEdicion.</value>
        public int Ipn_TipoEdicion { set; get; }
        /// <summary>Obtiene o establece el valor de Ipn_ItemPrincipal.</summary>
        /// <value>Ipn_ItemPrincipal.</value>
        public bool Ipn_ItemPrincipal { set; get; }
        /// <summary>Obtiene o establece el valor de Ipn_TipoComputo.</summary>
        /// <value>Ipn_TipoComputo.</value>
        public int? Ipn_TipoComputo { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Ite_Id to the ShrT_Item row.
        /// </summary>
        public virtual ShrT_Item ShrT_Item { set; get; }
        /// <summary>
        /// The ShrT_ComputoItem rows whose Ipn_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_ComputoItem> ShrT_ComputoItem { set; get; }
    }
}
