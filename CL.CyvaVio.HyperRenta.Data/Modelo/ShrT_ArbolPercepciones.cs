namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Node of the received-income tree. The Bloq flags say for which regimes the node is locked.
    /// Ape_Id is the key.
    /// </summary>
    public class ShrT_ArbolPercepciones
    {
        /// <summary>Obtiene o establece el valor de Ape_Id.</summary>
        /// <value>Ape_Id.</value>
        public int Ape_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ape_Orden.</summary>
        /// <value>Ape_Orden.</value>
        public int Ape_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Ape_Parent.</summary>
        /// <value>Ape_Parent.</value>
        public int? Ape_Parent { set; get; }
        /// <summary>Obtiene o establece el valor de Ape_Descripcion.</summary>
        /// <value>Ape_Descripcion.</value>
        public string Ape_Descripcion { set; get; }
        /// <summary>Obtiene o establece el valor de Ape_BloqRegB.</summary>
        /// <value>Ape_BloqRegB.</value>
        public bool Ape_BloqRegB { set; get; }
        /// <summary>Obtiene o establece el valor de Ape_BloqRegA.</summary>
        /// <value>Ape_BloqRegA.</value>
        public bool Ape_BloqRegA { set; get; }
        /// <summary>Obtiene o establece el valor de Ape_Bloq14Ter.</summary>
        /// <value>Ape_Bloq14Ter.</value>
        public bool Ape_Bloq14Ter { set; get; }
        /// <summary>Obtiene o establece el valor de Ape_BloqRtaPresunta.</summary>
        /// <value>Ape_BloqRtaPresunta.</value>
        public bool Ape_BloqRtaPresunta { set; get; }
        /// <summary>Obtiene o establece el valor de Ape_BloqRtaEfectiva.</summary>
        /// <value>Ape_BloqRtaEfectiva.</value>
        public bool Ape_BloqRtaEfectiva { set; get; }
        /// <summary>Obtiene o establece el valor de Ape_Imputable.</summary>
        /// <value>Ape_Imputable.</value>
        public bool Ape_Imputable { set; get; }
        /// <summary>Obtiene o establece el valor de Ape_UtilCalcPpua.</summary>
        /// <value>Ape_UtilCalcPpua.</value>
        public bool Ape_UtilCalcPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Ape_Nivel.</summary>
        /// <value>Ape_Nivel.</value>
        public int? Ape_Nivel { set; get; }
    }
}
