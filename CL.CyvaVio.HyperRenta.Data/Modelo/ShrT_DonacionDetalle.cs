using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Single donation entry of a donation, with the same amount columns as its header at detail
    /// level. Dnd_Id is the key.
    /// </summary>
    public class ShrT_DonacionDetalle
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_DonacionDetalle()
        {
            this.ShrT_ImputacionSocio = new HashSet<ShrT_ImputacionSocio>();
        }

        /// <summary>Obtiene o establece el valor de Dnd_Id.</summary>
        /// <value>Dnd_Id.</value>
        public int Dnd_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_Id.</summary>
        /// <value>Dnn_Id.</value>
        public int Dnn_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_Asignable.</summary>
        /// <value>Dnd_Asignable.</value>
        public bool Dnd_Asignable { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_Descripcion.</summary>
        /// <value>Dnd_Descripcion.</value>
        public string Dnd_Descripcion { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_GastoAfectoAct.</summary>
        /// <value>Dnd_GastoAfectoAct.</value>
        public long? Dnd_GastoAfectoAct { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_TotalDonacionAct.</summary>
        /// <value>Dnd_TotalDonacionAct.</value>
        public long? Dnd_TotalDonacionAct { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_GastoAceptadoAct.</summary>
        /// <value>Dnd_GastoAceptadoAct.</value>
        public long? Dnd_GastoAceptadoAct { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_GastoRechazadoAct.</summary>
        /// <value>Dnd_GastoRechazadoAct.</value>
        public long? Dnd_GastoRechazadoAct { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_Fecha.</summary>
        /// <value>Dnd_Fecha.</value>
        public DateTime Dnd_Fecha { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_GastoAceptado.</summary>
        /// <value>Dnd_GastoAceptado.</value>
        public long? Dnd_GastoAceptado { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_GastoAfecto.</summary>
        /// <value>Dnd_GastoAfecto.</value>
        public long? Dnd_GastoAfecto { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_GastoNoAfecto.</summary>
        /// <value>Dnd_GastoNoAfecto.</value>
        public long? Dnd_GastoNoAfecto { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_GastoNoAfectoAct.</summary>
        /// <value>Dnd_GastoNoAfectoAct.</value>
        public long? Dnd_GastoNoAfectoAct { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_GastoRechazado.</summary>
        /// <value>Dnd_GastoRechazado.</value>
        public long? Dnd_GastoRechazado { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_TotalDonacion.</summary>
        /// <value>Dnd_TotalDonacion.</value>
        public long? Dnd_TotalDonacion { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Dnn_Id to the ShrT_Donacion
        /// row.
        /// </summary>
        public virtual ShrT_Donacion ShrT_Donacion { set; get; }
        /// <summary>
        /// The ShrT_ImputacionSocio rows whose Dnd_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_ImputacionSocio> ShrT_ImputacionSocio { set; get; }
    }
}
