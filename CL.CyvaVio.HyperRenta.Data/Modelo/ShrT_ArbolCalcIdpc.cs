namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Node of the first-category tax calculation tree. Aci_Parent is null on root nodes and
    /// Aci_IdPlantilla is null where no template is linked. Aci_Id is the key.
    /// </summary>
    public class ShrT_ArbolCalcIdpc
    {
        /// <summary>Obtiene o establece el valor de Aci_Id.</summary>
        /// <value>Aci_Id.</value>
        public int Aci_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Aci_Parent.</summary>
        /// <value>Aci_Parent.</value>
        public int? Aci_Parent { set; get; }
        /// <summary>Obtiene o establece el valor de Aci_Orden.</summary>
        /// <value>Aci_Orden.</value>
        public int Aci_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Aci_IdPlantilla.</summary>
        /// <value>Aci_IdPlantilla.</value>
        public int? Aci_IdPlantilla { set; get; }
        /// <summary>Obtiene o establece el valor de Aci_Imputable.</summary>
        /// <value>Aci_Imputable.</value>
        public bool Aci_Imputable { set; get; }
        /// <summary>Obtiene o establece el valor de Aci_Descripcion.</summary>
        /// <value>Aci_Descripcion.</value>
        public string Aci_Descripcion { set; get; }
        /// <summary>Obtiene o establece el valor de Aci_MontoNodo.</summary>
        /// <value>Aci_MontoNodo.</value>
        public long? Aci_MontoNodo { set; get; }
        /// <summary>Obtiene o establece el valor de Aci_VersionBasica.</summary>
        /// <value>Aci_VersionBasica.</value>
        public bool Aci_VersionBasica { set; get; }
    }
}
