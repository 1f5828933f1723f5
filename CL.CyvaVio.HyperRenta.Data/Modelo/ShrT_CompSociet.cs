using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Ownership structure of a taxpayer at a date; its partners hang from it. Cso_Id is the key.
    /// </summary>
    public class ShrT_CompSociet
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_CompSociet()
        {
            this.ShrT_SocioAccionista = new HashSet<ShrT_SocioAccionista>();
        }

        /// <summary>Obtiene o establece el valor de Cso_Id.</summary>
        /// <value>Cso_Id.</value>
        public int Cso_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cso_Fecha.</summary>
        /// <value>Cso_Fecha.</value>
        public DateTime Cso_Fecha { set; get; }
        /// <summary>Obtiene o establece el valor de Cso_ReglaAsignacion.</summary>
        /// <value>Cso_ReglaAsignacion.</value>
        public int Cso_ReglaAsignacion { set; get; }
        /// <summary>
        /// The ShrT_SocioAccionista rows whose Cso_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_SocioAccionista> ShrT_SocioAccionista { set; get; }
    }
}
