using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Kind of non-affected provisioned expense, with the add-back item code it belongs to. Gna_Id
    /// is the key.
    /// </summary>
    public class ShrT_GastoProvNoAfecto
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_GastoProvNoAfecto()
        {
            this.ShrT_GastoProvNoAfectoDetalle = new HashSet<ShrT_GastoProvNoAfectoDetalle>();
        }

        /// <summary>Obtiene o establece el valor de Gna_Id.</summary>
        /// <value>Gna_Id.</value>
        public int Gna_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Tad_IdITem.</summary>
        /// <value>Tad_IdITem.</value>
        public string Tad_IdITem { set; get; }
        /// <summary>Obtiene o establece el valor de Gna_Descripcion.</summary>
        /// <value>Gna_Descripcion.</value>
        public string Gna_Descripcion { set; get; }
        /// <summary>
        /// The ShrT_GastoProvNoAfectoDetalle rows whose Gna_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_GastoProvNoAfectoDetalle> ShrT_GastoProvNoAfectoDetalle { set; get; }
    }
}
