using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// The percentage and amount fields are nullable, and the class does not require them to agree
    /// with each other. For example, Sac_PorcentajeMontPag is stored in its own column and is not
    /// derived from Sac_MontoPagado here. Per_Id and Cso_Id are non-nullable keys.
    /// </summary>
    public class ShrT_SocioAccionista
    {
        /// <summary>
        /// All four collections start as empty HashSets so that new partners can receive child rows
        /// without null checks. A collection that is left null would throw when enumerated.
        /// </summary>
        public ShrT_SocioAccionista()
        {
            this.ShrT_DistribucionRetiro = new HashSet<ShrT_DistribucionRetiro>();
            this.ShrT_DividendoAccionista = new HashSet<ShrT_DividendoAccionista>();
            this.ShrT_EjecucionBienes = new HashSet<ShrT_EjecucionBienes>();
            this.ShrT_ImputacionSocio = new HashSet<ShrT_ImputacionSocio>();
        }

        /// <summary>Obtiene o establece el valor de Sac_Id.</summary>
        /// <value>Sac_Id.</value>
        public int Sac_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Per_Id.</summary>
        /// <value>Per_Id.</value>
        public int Per_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cso_Id.</summary>
        /// <value>Cso_Id.</value>
        public int Cso_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Porcentaje.</summary>
        /// <value>Sac_Porcentaje.</value>
        public decimal? Sac_Porcentaje { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_MontoSuscrito.</summary>
        /// <value>Sac_MontoSuscrito.</value>
        public long? Sac_MontoSuscrito { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_PorcentajeMontSus.</summary>
        /// <value>Sac_PorcentajeMontSus.</value>
        public decimal? Sac_PorcentajeMontSus { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_MontoPagado.</summary>
        /// <value>Sac_MontoPagado.</value>
        public long? Sac_MontoPagado { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_PorcentajeMontPag.</summary>
        /// <value>Sac_PorcentajeMontPag.</value>
        public decimal? Sac_PorcentajeMontPag { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_CantAcciones.</summary>
        /// <value>Sac_CantAcciones.</value>
        public long? Sac_CantAcciones { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_MontoCapSocial.</summary>
        /// <value>Sac_MontoCapSocial.</value>
        public long? Sac_MontoCapSocial { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_PorcCapProTrib.</summary>
        /// <value>Sac_PorcCapProTrib.</value>
        public decimal? Sac_PorcCapProTrib { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_MontoCapProTrib.</summary>
        /// <value>Sac_MontoCapProTrib.</value>
        public long? Sac_MontoCapProTrib { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_TipoPropietario.</summary>
        /// <value>Sac_TipoPropietario.</value>
        public string Sac_TipoPropietario { set; get; }
        /// <summary>
        /// This virtual reference allows lazy loading, and it points to the corporate structure
        /// that this partner belongs to.
        /// </summary>
        public virtual ShrT_CompSociet ShrT_CompSociet { set; get; }
        public virtual ICollection<ShrT_DistribucionRetiro> ShrT_DistribucionRetiro { set; get; }
        public virtual ICollection<ShrT_DividendoAccionista> ShrT_DividendoAccionista { set; get; }
        public virtual ICollection<ShrT_EjecucionBienes> ShrT_EjecucionBienes { set; get; }
        public virtual ICollection<ShrT_ImputacionSocio> ShrT_ImputacionSocio { set; get; }
    }
}
