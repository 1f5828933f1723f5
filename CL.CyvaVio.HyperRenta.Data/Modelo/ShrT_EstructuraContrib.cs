using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// A structure node as used by one taxpayer, with the accumulated amount declared on it. Eco_Id
    /// is the key.
    /// </summary>
    public class ShrT_EstructuraContrib
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_EstructuraContrib()
        {
            this.ShrT_GastoProvisionado = new HashSet<ShrT_GastoProvisionado>();
            this.ShrT_ItemValor = new HashSet<ShrT_ItemValor>();
        }

        /// <summary>Obtiene o establece el valor de Eco_Id.</summary>
        /// <value>Eco_Id.</value>
        public int Eco_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Est_Id.</summary>
        /// <value>Est_Id.</value>
        public int Est_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Eco_MonTotAcum.</summary>
        /// <value>Eco_MonTotAcum.</value>
        public long? Eco_MonTotAcum { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Est_Id to the
        /// ShrT_Estructura row.
        /// </summary>
        public virtual ShrT_Estructura ShrT_Estructura { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Cnt_Id to the
        /// ShrT_Contribuyente row.
        /// </summary>
        public virtual ShrT_Contribuyente ShrT_Contribuyente { set; get; }
        /// <summary>
        /// The ShrT_GastoProvisionado rows whose Eco_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_GastoProvisionado> ShrT_GastoProvisionado { set; get; }
        /// <summary>
        /// The ShrT_ItemValor rows whose Eco_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_ItemValor> ShrT_ItemValor { set; get; }
    }
}
