using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    public class ShrT_Plantilla
    {
        /// <summary>
        /// The constructor starts both collections as empty HashSets so that new instances can have
        /// items added without first checking for null. HashSet uses reference equality here, so
        /// adding the same instance twice leaves one entry.
        /// </summary>
        public ShrT_Plantilla()
        {
            this.ShrT_ItemPlantilla = new HashSet<ShrT_ItemPlantilla>();
            this.ShrT_Estructura = new HashSet<ShrT_Estructura>();
        }

        /// <summary>Obtiene o establece el valor de Pla_Id.</summary>
        /// <value>Pla_Id.</value>
        public int Pla_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Pla_NombreForm.</summary>
        /// <value>Pla_NombreForm.</value>
        public string Pla_NombreForm { set; get; }
        /// <summary>Obtiene o establece el valor de Pla_GenFrm.</summary>
        /// <value>Pla_GenFrm.</value>
        public bool Pla_GenFrm { set; get; }
        /// <summary>Obtiene o establece el valor de Pla_Descripcion.</summary>
        /// <value>Pla_Descripcion.</value>
        public string Pla_Descripcion { set; get; }
        /// <summary>Obtiene o establece el valor de Pla_ReajusteIpc.</summary>
        /// <value>Pla_ReajusteIpc.</value>
        public bool Pla_ReajusteIpc { set; get; }
        /// <summary>Obtiene o establece el valor de Pla_AsignableSocio.</summary>
        /// <value>Pla_AsignableSocio.</value>
        public bool Pla_AsignableSocio { set; get; }
        /// <summary>
        /// This virtual collection allows lazy loading and change tracking in Entity Framework. If
        /// it is replaced with null, code that enumerates it will throw.
        /// </summary>
        public virtual ICollection<ShrT_ItemPlantilla> ShrT_ItemPlantilla { set; get; }
        public virtual ICollection<ShrT_Estructura> ShrT_Estructura { set; get; }
    }
}
