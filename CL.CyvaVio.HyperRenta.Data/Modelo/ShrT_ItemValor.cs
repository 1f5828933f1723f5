using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Value typed into a template item for a taxpayer structure node. Itv_Valor is a string, so
    /// numbers are parsed by the reader; Itv_Fila numbers the rows of grid items. Itv_Id is the
    /// key.
    /// </summary>
    public class ShrT_ItemValor
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_ItemValor()
        {
            this.ShrT_ImputacionSocio = new HashSet<ShrT_ImputacionSocio>();
        }

        /// <summary>Obtiene o establece el valor de Itv_Id.</summary>
        /// <value>Itv_Id.</value>
        public int Itv_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ipn_Id.</summary>
        /// <value>Ipn_Id.</value>
        public int Ipn_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Eco_Id.</summary>
        /// <value>Eco_Id.</value>
        public int Eco_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Itv_Fila.</summary>
        /// <value>Itv_Fila.</value>
        public int? Itv_Fila { set; get; }
        /// <summary>Obtiene o establece el valor de Itv_Valor.</summary>
        /// <value>Itv_Valor.</value>
        public string Itv_Valor { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Ipn_Id to the
        /// ShrT_ItemPlantilla row.
        /// </summary>
        public virtual ShrT_ItemPlantilla ShrT_ItemPlantilla { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Eco_Id to the
        /// ShrT_EstructuraContrib row.
        /// </summary>
        public virtual ShrT_EstructuraContrib ShrT_EstructuraContrib { set; get; }
        /// <summary>
        /// The ShrT_ImputacionSocio rows whose Itv_id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_ImputacionSocio> ShrT_ImputacionSocio { set; get; }
    }
}
