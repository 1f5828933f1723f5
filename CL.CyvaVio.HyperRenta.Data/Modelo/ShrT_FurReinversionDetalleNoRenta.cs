using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Non-income detail of a reinvestment, under its totals row. Rda_IdDetalleNoRenta is the key.
    /// </summary>
    public class ShrT_FurReinversionDetalleNoRenta
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_FurReinversionDetalleNoRenta()
        {
            this.ShrT_FurReinversionDetalleSdoNoRenta = new HashSet<ShrT_FurReinversionDetalleSdoNoRenta>();
        }

        /// <summary>Obtiene o establece el valor de Rda_IdDetalleNoRenta.</summary>
        /// <value>Rda_IdDetalleNoRenta.</value>
        public int Rda_IdDetalleNoRenta { set; get; }
        /// <summary>Obtiene o establece el valor de Rdd_DbIngresoNoRenta.</summary>
        /// <value>Rdd_DbIngresoNoRenta.</value>
        public long? Rdd_DbIngresoNoRenta { set; get; }
        /// <summary>Obtiene o establece el valor de Rdd_DbMontoRetiroIngNoRtaAis.</summary>
        /// <value>Rdd_DbMontoRetiroIngNoRtaAis.</value>
        public long? Rdd_DbMontoRetiroIngNoRtaAis { set; get; }
        /// <summary>Obtiene o establece el valor de Rdd_DbIngresoExcesoRetiros.</summary>
        /// <value>Rdd_DbIngresoExcesoRetiros.</value>
        public long? Rdd_DbIngresoExcesoRetiros { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_IdDetalleTotales.</summary>
        /// <value>Rdt_IdDetalleTotales.</value>
        public int Rdt_IdDetalleTotales { set; get; }
        /// <summary>
        /// The ShrT_FurReinversionDetalleSdoNoRenta rows whose Rdd_IdDetalleNoRenta points to this
        /// row.
        /// </summary>
        public virtual ICollection<ShrT_FurReinversionDetalleSdoNoRenta> ShrT_FurReinversionDetalleSdoNoRenta { set; get; }
    }
}
