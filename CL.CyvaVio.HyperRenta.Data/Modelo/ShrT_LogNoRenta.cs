namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Log of non-income balances taken by a computed sale. Rows are found by sale and VieneDe and
    /// have no id in the code, so the key, Id, is a plain store-generated identity.
    /// </summary>
    public class ShrT_LogNoRenta
    {
        /// <summary>Obtiene o establece el valor de Id.</summary>
        /// <value>Id.</value>
        public int Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_IdenajenacionCalculada.</summary>
        /// <value>Ejc_IdenajenacionCalculada.</value>
        public int Ejc_IdenajenacionCalculada { set; get; }
        /// <summary>Obtiene o establece el valor de VieneDe.</summary>
        /// <value>VieneDe.</value>
        public string VieneDe { set; get; }
        /// <summary>Obtiene o establece el valor de Sdd_IdDetalleNoRenta.</summary>
        /// <value>Sdd_IdDetalleNoRenta.</value>
        public int Sdd_IdDetalleNoRenta { set; get; }
        /// <summary>Obtiene o establece el valor de Sdd_BdingresoNoRenta.</summary>
        /// <value>Sdd_BdingresoNoRenta.</value>
        public long Sdd_BdingresoNoRenta { set; get; }
        /// <summary>Obtiene o establece el valor de sdd_DbIngresoExesoRetiros.</summary>
        /// <value>sdd_DbIngresoExesoRetiros.</value>
        public long? sdd_DbIngresoExesoRetiros { set; get; }
        /// <summary>Obtiene o establece el valor de Rdd_DbIngresoNoRentaAis.</summary>
        /// <value>Rdd_DbIngresoNoRentaAis.</value>
        public long Rdd_DbIngresoNoRentaAis { set; get; }
    }
}
