namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Balance of shares bought for one reinvestment totals row. The key,
    /// Asd_IdAccionesCompradasSdo, is the id column that the raw SQL loading this table names.
    /// </summary>
    public class ShrT_FurAccionesCompradasSdo
    {
        /// <summary>Obtiene o establece el valor de Asd_IdAccionesCompradasSdo.</summary>
        /// <value>Asd_IdAccionesCompradasSdo.</value>
        public int Asd_IdAccionesCompradasSdo { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_IdDetalleTotales.</summary>
        /// <value>Rdt_IdDetalleTotales.</value>
        public int Rdt_IdDetalleTotales { set; get; }
        /// <summary>Obtiene o establece el valor de Asd_TotalSaldoAcciones.</summary>
        /// <value>Asd_TotalSaldoAcciones.</value>
        public long? Asd_TotalSaldoAcciones { set; get; }
    }
}
