namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Computation parameter of a template item, ordered by Cpi_OrdenParametro; Ipn_Id points to
    /// the item. Cpi_Id is the key.
    /// </summary>
    public class ShrT_ComputoItem
    {
        /// <summary>Obtiene o establece el valor de Cpi_Id.</summary>
        /// <value>Cpi_Id.</value>
        public int Cpi_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ipn_Id.</summary>
        /// <value>Ipn_Id.</value>
        public int Ipn_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cpi_OrdenParametro.</summary>
        /// <value>Cpi_OrdenParametro.</value>
        public int Cpi_OrdenParametro { set; get; }
    }
}
