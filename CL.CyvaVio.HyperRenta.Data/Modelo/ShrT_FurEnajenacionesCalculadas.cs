using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Share sale computed for a reinvestment totals row, with the amounts it takes from each
    /// register. Ejc_IdEnajenacionCalculada is the key.
    /// </summary>
    public class ShrT_FurEnajenacionesCalculadas
    {
        /// <summary>Obtiene o establece el valor de Ejc_IdEnajenacionCalculada.</summary>
        /// <value>Ejc_IdEnajenacionCalculada.</value>
        public int Ejc_IdEnajenacionCalculada { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_DFechaVenta.</summary>
        /// <value>Ejc_DFechaVenta.</value>
        public DateTime? Ejc_DFechaVenta { set; get; }
        /// <summary>Obtiene o establece el valor de Com_IAnnioEjercicio.</summary>
        /// <value>Com_IAnnioEjercicio.</value>
        public int? Com_IAnnioEjercicio { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_SRutSocioAccionista.</summary>
        /// <value>Sac_SRutSocioAccionista.</value>
        public string Sac_SRutSocioAccionista { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_IdDetalleTotales.</summary>
        /// <value>Rdt_IdDetalleTotales.</value>
        public int Rdt_IdDetalleTotales { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_DblAccionesCompradas.</summary>
        /// <value>Ejc_DblAccionesCompradas.</value>
        public long Ejc_DblAccionesCompradas { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_IAccionesVendidas.</summary>
        /// <value>Ejc_IAccionesVendidas.</value>
        public long? Ejc_IAccionesVendidas { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_IPorcentaje.</summary>
        /// <value>Ejc_IPorcentaje.</value>
        public decimal Ejc_IPorcentaje { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_DblMontoRtaAfectaIgc.</summary>
        /// <value>Ejc_DblMontoRtaAfectaIgc.</value>
        public long? Ejc_DblMontoRtaAfectaIgc { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_DblMontoRtaExentaIgc.</summary>
        /// <value>Ejc_DblMontoRtaExentaIgc.</value>
        public long? Ejc_DblMontoRtaExentaIgc { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_DblExcesoDeRetiros.</summary>
        /// <value>Ejc_DblExcesoDeRetiros.</value>
        public long? Ejc_DblExcesoDeRetiros { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_DblMontoRetiroIngNoRta.</summary>
        /// <value>Ejc_DblMontoRetiroIngNoRta.</value>
        public long? Ejc_DblMontoRetiroIngNoRta { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_DblMontoRetiroIngNoRtaAis.</summary>
        /// <value>Ejc_DblMontoRetiroIngNoRtaAis.</value>
        public long? Ejc_DblMontoRetiroIngNoRtaAis { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_DblIncrementoIdpc.</summary>
        /// <value>Ejc_DblIncrementoIdpc.</value>
        public long? Ejc_DblIncrementoIdpc { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_DblCreditoImptoExterno.</summary>
        /// <value>Ejc_DblCreditoImptoExterno.</value>
        public long? Ejc_DblCreditoImptoExterno { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_DblImpto1raCcDerecho.</summary>
        /// <value>Ejc_DblImpto1raCcDerecho.</value>
        public long? Ejc_DblImpto1raCcDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_DblImpto1raCsDerecho.</summary>
        /// <value>Ejc_DblImpto1raCsDerecho.</value>
        public long? Ejc_DblImpto1raCsDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_DblImptoArt21.</summary>
        /// <value>Ejc_DblImptoArt21.</value>
        public long? Ejc_DblImptoArt21 { set; get; }
    }
}
