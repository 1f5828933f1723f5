using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Sec_Orden is a string, so sorting on it is ordinal or culture text order rather than
    /// numeric. For example, "10" sorts before "9". Sec_Control is a nullable bool, so it can be
    /// true, false or unset.
    /// </summary>
    public class ShrT_Secuencia
    {
        /// <summary>
        /// The detail collection starts empty so that items can be added right away without a null
        /// check. The remaining navigation properties stay null until Entity Framework loads them
        /// or code sets them.
        /// </summary>
        public ShrT_Secuencia()
        {
            this.ShrT_LibroDetalle = new HashSet<ShrT_LibroDetalle>();
        }

        /// <summary>Obtiene o establece el valor de Sec_Orden.</summary>
        /// <value>Sec_Orden.</value>
        public string Sec_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Sec_Glosa.</summary>
        /// <value>Sec_Glosa.</value>
        public string Sec_Glosa { set; get; }
        /// <summary>Obtiene o establece el valor de Sec_Accion.</summary>
        /// <value>Sec_Accion.</value>
        public string Sec_Accion { set; get; }
        /// <summary>Obtiene o establece el valor de Sec_Fuente.</summary>
        /// <value>Sec_Fuente.</value>
        public string Sec_Fuente { set; get; }
        /// <summary>Obtiene o establece el valor de Sec_Control.</summary>
        /// <value>Sec_Control.</value>
        public bool? Sec_Control { set; get; }
        /// <summary>Obtiene o establece el valor de Sec_TipoAnexo.</summary>
        /// <value>Sec_TipoAnexo.</value>
        public int Sec_TipoAnexo { set; get; }
        /// <summary>Obtiene o establece el valor de Sec_Grupo.</summary>
        /// <value>Sec_Grupo.</value>
        public int? Sec_Grupo { set; get; }
        public virtual ShrT_LibroContexto ShrT_LibroContexto { set; get; }
        public virtual ICollection<ShrT_LibroDetalle> ShrT_LibroDetalle { set; get; }
        public virtual ShrT_LibroControl ShrT_LibroControl { set; get; }
        public virtual ShrT_LibroDDAN ShrT_LibroDDAN { set; get; }
        public virtual ShrT_LibroRAP ShrT_LibroRAP { set; get; }
        public virtual ShrT_LibroREX ShrT_LibroREX { set; get; }
        public virtual ShrT_LibroSAC ShrT_LibroSAC { set; get; }
        public virtual ShrT_LibroSTUT ShrT_LibroSTUT { set; get; }
        public virtual ShrT_LibroRAI ShrT_LibroRAI { set; get; }
    }
}
