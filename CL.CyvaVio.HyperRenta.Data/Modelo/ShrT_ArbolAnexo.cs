namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Node of the annex tree. Aax_Parent is nullable, and a null parent marks a root node. Aax_Id
    /// is the key.
    /// </summary>
    public class ShrT_ArbolAnexo
    {
        /// <summary>Obtiene o establece el valor de Aax_Id.</summary>
        /// <value>Aax_Id.</value>
        public int Aax_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Aax_TipoVista.</summary>
        /// <value>Aax_TipoVista.</value>
        public int Aax_TipoVista { set; get; }
        /// <summary>Obtiene o establece el valor de Aax_TipoAnexo.</summary>
        /// <value>Aax_TipoAnexo.</value>
        public int Aax_TipoAnexo { set; get; }
        /// <summary>Obtiene o establece el valor de Aax_Orden.</summary>
        /// <value>Aax_Orden.</value>
        public int Aax_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Aax_Parent.</summary>
        /// <value>Aax_Parent.</value>
        public int? Aax_Parent { set; get; }
        /// <summary>Obtiene o establece el valor de Aax_Descripcion.</summary>
        /// <value>Aax_Descripcion.</value>
        public string Aax_Descripcion { set; get; }
    }
}
