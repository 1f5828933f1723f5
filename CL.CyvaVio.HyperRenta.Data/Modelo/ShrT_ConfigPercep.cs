namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Credit configuration of one received-income kind. Each credit flag has a nullable order
    /// column beside it. Cfp_Id is the key.
    /// </summary>
    public class ShrT_ConfigPercep
    {
        /// <summary>Obtiene o establece el valor de Cfp_Id.</summary>
        /// <value>Cfp_Id.</value>
        public int Cfp_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_Nombre.</summary>
        /// <value>Cfp_Nombre.</value>
        public string Cfp_Nombre { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_CredContar01RegA.</summary>
        /// <value>Cfp_CredContar01RegA.</value>
        public bool Cfp_CredContar01RegA { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_Contar01AOrden.</summary>
        /// <value>Cfp_Contar01AOrden.</value>
        public int? Cfp_Contar01AOrden { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_CredHasta31RegA.</summary>
        /// <value>Cfp_CredHasta31RegA.</value>
        public bool Cfp_CredHasta31RegA { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_Hasta31AOrden.</summary>
        /// <value>Cfp_Hasta31AOrden.</value>
        public int? Cfp_Hasta31AOrden { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_CredPagVolRegA.</summary>
        /// <value>Cfp_CredPagVolRegA.</value>
        public bool Cfp_CredPagVolRegA { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_PagVolAOrden.</summary>
        /// <value>Cfp_PagVolAOrden.</value>
        public int? Cfp_PagVolAOrden { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_CredContar01RegB.</summary>
        /// <value>Cfp_CredContar01RegB.</value>
        public bool Cfp_CredContar01RegB { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_Contar01BOrden.</summary>
        /// <value>Cfp_Contar01BOrden.</value>
        public int? Cfp_Contar01BOrden { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_CredHasta31RegB.</summary>
        /// <value>Cfp_CredHasta31RegB.</value>
        public bool Cfp_CredHasta31RegB { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_Hasta31BOrden.</summary>
        /// <value>Cfp_Hasta31BOrden.</value>
        public int? Cfp_Hasta31BOrden { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_CredPagVolRegB.</summary>
        /// <value>Cfp_CredPagVolRegB.</value>
        public bool Cfp_CredPagVolRegB { set; get; }
        /// <summary>Obtiene o establece el valor de Cfp_PagVolBOrden.</summary>
        /// <value>Cfp_PagVolBOrden.</value>
        public int? Cfp_PagVolBOrden { set; get; }
    }
}
