using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Amount of an item, expense or donation assigned to one partner. Itv_id, Gpr_Id, Dnd_Id and
    /// Dnn_Id are nullable, and the filled one says what the assignment comes from. Ims_Id is the
    /// key.
    /// </summary>
    public class ShrT_ImputacionSocio
    {
        /// <summary>Obtiene o establece el valor de Ims_Id.</summary>
        /// <value>Ims_Id.</value>
        public int Ims_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Id.</summary>
        /// <value>Sac_Id.</value>
        public int Sac_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Itv_id.</summary>
        /// <value>Itv_id.</value>
        public int? Itv_id { set; get; }
        /// <summary>Obtiene o establece el valor de Dnd_Id.</summary>
        /// <value>Dnd_Id.</value>
        public int? Dnd_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Dnn_Id.</summary>
        /// <value>Dnn_Id.</value>
        public int? Dnn_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Gpr_Id.</summary>
        /// <value>Gpr_Id.</value>
        public int? Gpr_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ims_Monto.</summary>
        /// <value>Ims_Monto.</value>
        public long Ims_Monto { set; get; }
        /// <summary>Obtiene o establece el valor de Ims_MontoHist.</summary>
        /// <value>Ims_MontoHist.</value>
        public long Ims_MontoHist { set; get; }
        /// <summary>Obtiene o establece el valor de Ims_Fecha.</summary>
        /// <value>Ims_Fecha.</value>
        public DateTime Ims_Fecha { set; get; }
        /// <summary>Obtiene o establece el valor de Ims_PorcentSuscrito.</summary>
        /// <value>Ims_PorcentSuscrito.</value>
        public decimal? Ims_PorcentSuscrito { set; get; }
        /// <summary>Obtiene o establece el valor de Ims_PorcentPagado.</summary>
        /// <value>Ims_PorcentPagado.</value>
        public decimal? Ims_PorcentPagado { set; get; }
        /// <summary>Obtiene o establece el valor de Ims_PorcentAsignado.</summary>
        /// <value>Ims_PorcentAsignado.</value>
        public decimal? Ims_PorcentAsignado { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Sac_Id to the
        /// ShrT_SocioAccionista row.
        /// </summary>
        public virtual ShrT_SocioAccionista ShrT_SocioAccionista { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Itv_id to the ShrT_ItemValor
        /// row.
        /// </summary>
        public virtual ShrT_ItemValor ShrT_ItemValor { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Gpr_Id to the
        /// ShrT_GastoProvisionado row.
        /// </summary>
        public virtual ShrT_GastoProvisionado ShrT_GastoProvisionado { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Dnd_Id to the
        /// ShrT_DonacionDetalle row.
        /// </summary>
        public virtual ShrT_DonacionDetalle ShrT_DonacionDetalle { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Dnn_Id to the ShrT_Donacion
        /// row.
        /// </summary>
        public virtual ShrT_Donacion ShrT_Donacion { set; get; }
    }
}
