namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Balance taken from a source ledger column. Rows are appended, so one column can have several
    /// rows and the key, Sal_Id, is a plain store-generated identity.
    /// </summary>
    public class ShrT_LibroSaldo
    {
        /// <summary>Obtiene o establece el valor de Sal_Id.</summary>
        /// <value>Sal_Id.</value>
        public int Sal_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Sal_LibroOrigen.</summary>
        /// <value>Sal_LibroOrigen.</value>
        public int Sal_LibroOrigen { set; get; }
        /// <summary>Obtiene o establece el valor de Sal_ColumnaOrigen.</summary>
        /// <value>Sal_ColumnaOrigen.</value>
        public int Sal_ColumnaOrigen { set; get; }
        /// <summary>Obtiene o establece el valor de Sal_Monto.</summary>
        /// <value>Sal_Monto.</value>
        public long? Sal_Monto { set; get; }
    }
}
