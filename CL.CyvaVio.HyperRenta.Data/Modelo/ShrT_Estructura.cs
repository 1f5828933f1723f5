using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Node of a structure tree. Est_Parent and Est_IdMirror are nullable self-references:
    /// ShrT_Estructura2 follows the parent and ShrT_Estructura3 the mirror node. Est_Id is the key.
    /// </summary>
    public class ShrT_Estructura
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_Estructura()
        {
            this.ShrT_DonacionEstructura = new HashSet<ShrT_DonacionEstructura>();
            this.ShrT_EstructuraContrib = new HashSet<ShrT_EstructuraContrib>();
        }

        /// <summary>Obtiene o establece el valor de Est_Id.</summary>
        /// <value>Est_Id.</value>
        public int Est_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Tie_Id.</summary>
        /// <value>Tie_Id.</value>
        public int Tie_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Pla_Id.</summary>
        /// <value>Pla_Id.</value>
        public int? Pla_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Est_Parent.</summary>
        /// <value>Est_Parent.</value>
        public int? Est_Parent { set; get; }
        /// <summary>Obtiene o establece el valor de Est_Nivel.</summary>
        /// <value>Est_Nivel.</value>
        public int Est_Nivel { set; get; }
        /// <summary>Obtiene o establece el valor de Est_Orden.</summary>
        /// <value>Est_Orden.</value>
        public int Est_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Est_Descripcion.</summary>
        /// <value>Est_Descripcion.</value>
        public string Est_Descripcion { set; get; }
        /// <summary>Obtiene o establece el valor de Est_Imputable.</summary>
        /// <value>Est_Imputable.</value>
        public bool Est_Imputable { set; get; }
        /// <summary>Obtiene o establece el valor de Est_OpcIncisoPrimero.</summary>
        /// <value>Est_OpcIncisoPrimero.</value>
        public bool Est_OpcIncisoPrimero { set; get; }
        /// <summary>Obtiene o establece el valor de Est_OpcSaldoInicial.</summary>
        /// <value>Est_OpcSaldoInicial.</value>
        public bool Est_OpcSaldoInicial { set; get; }
        /// <summary>Obtiene o establece el valor de Est_IdMirror.</summary>
        /// <value>Est_IdMirror.</value>
        public int? Est_IdMirror { set; get; }
        /// <summary>Obtiene o establece el valor de Est_SignoPositivo.</summary>
        /// <value>Est_SignoPositivo.</value>
        public bool Est_SignoPositivo { set; get; }
        /// <summary>Obtiene o establece el valor de configVisible.</summary>
        /// <value>configVisible.</value>
        public bool? configVisible { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Tie_Id to the
        /// ShrT_TipoEstructura row.
        /// </summary>
        public virtual ShrT_TipoEstructura ShrT_TipoEstructura { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Pla_Id to the ShrT_Plantilla
        /// row.
        /// </summary>
        public virtual ShrT_Plantilla ShrT_Plantilla { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Est_Parent to the
        /// ShrT_Estructura row.
        /// </summary>
        public virtual ShrT_Estructura ShrT_Estructura2 { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Est_IdMirror to the
        /// ShrT_Estructura row.
        /// </summary>
        public virtual ShrT_Estructura ShrT_Estructura3 { set; get; }
        /// <summary>
        /// The ShrT_DonacionEstructura rows whose Est_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_DonacionEstructura> ShrT_DonacionEstructura { set; get; }
        /// <summary>
        /// The ShrT_EstructuraContrib rows whose Est_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_EstructuraContrib> ShrT_EstructuraContrib { set; get; }
    }
}
