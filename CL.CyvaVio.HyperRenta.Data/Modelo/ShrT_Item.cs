namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Item type used by template items: how it is computed and what kind of data it holds. The
    /// key, Ite_Id, is the column ShrT_ItemPlantilla.Ite_Id points to.
    /// </summary>
    public class ShrT_Item
    {
        /// <summary>Obtiene o establece el valor de Ite_Id.</summary>
        /// <value>Ite_Id.</value>
        public int Ite_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ite_TipoComp.</summary>
        /// <value>Ite_TipoComp.</value>
        public int Ite_TipoComp { set; get; }
        /// <summary>Obtiene o establece el valor de Ite_TipoDato.</summary>
        /// <value>Ite_TipoDato.</value>
        public int Ite_TipoDato { set; get; }
    }
}
