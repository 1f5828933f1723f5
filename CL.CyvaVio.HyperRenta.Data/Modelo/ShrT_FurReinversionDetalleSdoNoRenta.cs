namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Remaining balance of a non-income detail. Its link to the detail is the nullable
    /// Rdd_IdDetalleNoRenta. Sdd_IdDetalleNoRenta is the key.
    /// </summary>
    public class ShrT_FurReinversionDetalleSdoNoRenta
    {
        /// <summary>Obtiene o establece el valor de Sdd_IdDetalleNoRenta.</summary>
        /// <value>Sdd_IdDetalleNoRenta.</value>
        public int Sdd_IdDetalleNoRenta { set; get; }
        /// <summary>Obtiene o establece el valor de Rdd_IdDetalleNoRenta.</summary>
        /// <value>Rdd_IdDetalleNoRenta.</value>
        public int? Rdd_IdDetalleNoRenta { set; get; }
        /// <summary>Obtiene o establece el valor de Sdd_DbIngresoNoRenta.</summary>
        /// <value>Sdd_DbIngresoNoRenta.</value>
        public long? Sdd_DbIngresoNoRenta { set; get; }
        /// <summary>Obtiene o establece el valor de Rdd_DbMontoRetiroIngNoRtaAis.</summary>
        /// <value>Rdd_DbMontoRetiroIngNoRtaAis.</value>
        public long? Rdd_DbMontoRetiroIngNoRtaAis { set; get; }
        /// <summary>Obtiene o establece el valor de Sdd_DbIngresoExcesoRetiros.</summary>
        /// <value>Sdd_DbIngresoExcesoRetiros.</value>
        public long? Sdd_DbIngresoExcesoRetiros { set; get; }
    }
}
