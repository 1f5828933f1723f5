using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    public class ShrT_TipoEstructura
    {
        /// <summary>
        /// The collection starts empty so that structures can be added without a null check. This
        /// virtual collection is the inverse side of the link to ShrT_Estructura.
        /// </summary>
        public ShrT_TipoEstructura()
        {
            this.ShrT_Estructura = new HashSet<ShrT_Estructura>();
        }

        /// <summary>Obtiene o establece el valor de Tie_Id.</summary>
        /// <value>Tie_Id.</value>
        public int Tie_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Tie_Nombre.</summary>
        /// <value>Tie_Nombre.</value>
        public string Tie_Nombre { set; get; }
        public virtual ICollection<ShrT_Estructura> ShrT_Estructura { set; get; }
    }
}
