using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Provisioned expense on a structure node of a taxpayer, with its provisioned balance and
    /// payment. Gpr_Id is the key.
    /// </summary>
    public class ShrT_GastoProvisionado
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_GastoProvisionado()
        {
            this.ShrT_ImputacionSocio = new HashSet<ShrT_ImputacionSocio>();
        }

        /// <summary>Obtiene o establece el valor de Gpr_Id.</summary>
        /// <value>Gpr_Id.</value>
        public int Gpr_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Agr_Id.</summary>
        /// <value>Agr_Id.</value>
        public int? Agr_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Eco_Id.</summary>
        /// <value>Eco_Id.</value>
        public int Eco_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Gpr_Asignable.</summary>
        /// <value>Gpr_Asignable.</value>
        public bool Gpr_Asignable { set; get; }
        /// <summary>Obtiene o establece el valor de Gpr_AnnioProv.</summary>
        /// <value>Gpr_AnnioProv.</value>
        public decimal Gpr_AnnioProv { set; get; }
        /// <summary>Obtiene o establece el valor de Gpr_Descripcion.</summary>
        /// <value>Gpr_Descripcion.</value>
        public string Gpr_Descripcion { set; get; }
        /// <summary>Obtiene o establece el valor de Gpr_SaldoProv.</summary>
        /// <value>Gpr_SaldoProv.</value>
        public long Gpr_SaldoProv { set; get; }
        /// <summary>Obtiene o establece el valor de Gpr_MontoPagado.</summary>
        /// <value>Gpr_MontoPagado.</value>
        public long Gpr_MontoPagado { set; get; }
        /// <summary>Obtiene o establece el valor de Gpr_FechaPago.</summary>
        /// <value>Gpr_FechaPago.</value>
        public DateTime Gpr_FechaPago { set; get; }
        /// <summary>Obtiene o establece el valor de Gpr_MontoPagadoAct.</summary>
        /// <value>Gpr_MontoPagadoAct.</value>
        public long Gpr_MontoPagadoAct { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Eco_Id to the
        /// ShrT_EstructuraContrib row.
        /// </summary>
        public virtual ShrT_EstructuraContrib ShrT_EstructuraContrib { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Agr_Id to the
        /// ShrT_AgregadoAdeudado row.
        /// </summary>
        public virtual ShrT_AgregadoAdeudado ShrT_AgregadoAdeudado { set; get; }
        /// <summary>
        /// The ShrT_ImputacionSocio rows whose Gpr_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_ImputacionSocio> ShrT_ImputacionSocio { set; get; }
    }
}
