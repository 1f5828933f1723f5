namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Detail line of a ledger step, linked to the step through Sec_Orden. The table is replaced as
    /// a whole, so the key, Det_Id, is a plain store-generated identity.
    /// </summary>
    public class ShrT_LibroDetalle
    {
        /// <summary>Obtiene o establece el valor de Det_Id.</summary>
        /// <value>Det_Id.</value>
        public int Det_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Sec_Orden.</summary>
        /// <value>Sec_Orden.</value>
        public string Sec_Orden { set; get; }
        /// <summary>Obtiene o establece el valor de Det_Tipo.</summary>
        /// <value>Det_Tipo.</value>
        public int Det_Tipo { set; get; }
        /// <summary>Obtiene o establece el valor de Det_Descripcion.</summary>
        /// <value>Det_Descripcion.</value>
        public string Det_Descripcion { set; get; }
        /// <summary>Obtiene o establece el valor de Det_Valor.</summary>
        /// <value>Det_Valor.</value>
        public long? Det_Valor { set; get; }
        /// <summary>Obtiene o establece el valor de Det_LibroOrigen.</summary>
        /// <value>Det_LibroOrigen.</value>
        public int Det_LibroOrigen { set; get; }
        /// <summary>Obtiene o establece el valor de Det_ColumnaOrigen.</summary>
        /// <value>Det_ColumnaOrigen.</value>
        public int Det_ColumnaOrigen { set; get; }
    }
}
