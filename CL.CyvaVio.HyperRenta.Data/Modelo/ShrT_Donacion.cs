using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Donation header with its accepted, affected and non-affected expense amounts, historical and
    /// adjusted. The amounts are nullable longs. Dnn_Id is the key.
    /// </summary>
    public class ShrT_Donacion
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_Donacion()
        {
            this.ShrT_ImputacionSocio = new HashSet<ShrT_ImputacionSocio>();
            this.ShrT_DonacionEstructura = new HashSet<ShrT_DonacionEstructura>();
            this.ShrT_DonacionDetalle = new HashSet<ShrT_DonacionDetalle>();
        }

        /// <summary>Obtiene o establece el valor de Dnn_Id.</summary>
        /// <value>Dnn_Id.</value>
        public int Dnn_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_Asignable.</summary>
        /// <value>Dnd_Asignable.</value>
        public bool? Dnd_Asignable { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_Descripcion.</summary>
        /// <value>Dnn_Descripcion.</value>
        public string Dnn_Descripcion { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_GastoAfectoAct.</summary>
        /// <value>Dnn_GastoAfectoAct.</value>
        public long? Dnn_GastoAfectoAct { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_GastoAceptadoAct.</summary>
        /// <value>Dnn_GastoAceptadoAct.</value>
        public long? Dnn_GastoAceptadoAct { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_TotalDonacion.</summary>
        /// <value>Dnn_TotalDonacion.</value>
        public long? Dnn_TotalDonacion { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_TotalDonacionAct.</summary>
        /// <value>Dnn_TotalDonacionAct.</value>
        public long? Dnn_TotalDonacionAct { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_GastoAceptado.</summary>
        /// <value>Dnn_GastoAceptado.</value>
        public long? Dnn_GastoAceptado { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_GastoAfecto.</summary>
        /// <value>Dnn_GastoAfecto.</value>
        public long? Dnn_GastoAfecto { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_GastoNoAfecto.</summary>
        /// <value>Dnn_GastoNoAfecto.</value>
        public long? Dnn_GastoNoAfecto { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_GastoNoAfectoAct.</summary>
        /// <value>Dnn_GastoNoAfectoAct.</value>
        public long? Dnn_GastoNoAfectoAct { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_TipoModificador.</summary>
        /// <value>Dnn_TipoModificador.</value>
        public int? Dnn_TipoModificador { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_Porcentaje.</summary>
        /// <value>Dnn_Porcentaje.</value>
        public decimal? Dnn_Porcentaje { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_TopeGtoCred.</summary>
        /// <value>Dnn_TopeGtoCred.</value>
        public long? Dnn_TopeGtoCred { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_GrNoAfectoActCalc.</summary>
        /// <value>Dnn_GrNoAfectoActCalc.</value>
        public long? Dnn_GrNoAfectoActCalc { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_GrNoAfectoActSit.</summary>
        /// <value>Dnn_GrNoAfectoActSit.</value>
        public long? Dnn_GrNoAfectoActSit { set; get; }
        /// <summary>
        /// The ShrT_ImputacionSocio rows whose Dnn_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_ImputacionSocio> ShrT_ImputacionSocio { set; get; }
        /// <summary>
        /// The ShrT_DonacionEstructura rows whose Dnn_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_DonacionEstructura> ShrT_DonacionEstructura { set; get; }
        /// <summary>
        /// The ShrT_DonacionDetalle rows whose Dnn_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_DonacionDetalle> ShrT_DonacionDetalle { set; get; }
    }
}
