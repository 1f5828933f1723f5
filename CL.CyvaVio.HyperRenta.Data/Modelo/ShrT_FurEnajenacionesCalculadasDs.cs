using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Share sale computed for a partner of the taxpayer, with the amounts it takes from each
    /// register. Ecd_IdEnajenacionCalculadaDs is the key.
    /// </summary>
    public class ShrT_FurEnajenacionesCalculadasDs
    {
        /// <summary>Obtiene o establece el valor de Ecd_IdEnajenacionCalculadaDs.</summary>
        /// <value>Ecd_IdEnajenacionCalculadaDs.</value>
        public int Ecd_IdEnajenacionCalculadaDs { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_SRutSocioAccionista.</summary>
        /// <value>Sac_SRutSocioAccionista.</value>
        public string Sac_SRutSocioAccionista { set; get; }
        /// <summary>Obtiene o establece el valor de Com_IAnnioEjercicio.</summary>
        /// <value>Com_IAnnioEjercicio.</value>
        public int? Com_IAnnioEjercicio { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_DFechaVenta.</summary>
        /// <value>Ecd_DFechaVenta.</value>
        public DateTime? Ecd_DFechaVenta { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_DblIncrementoIdpc.</summary>
        /// <value>Ecd_DblIncrementoIdpc.</value>
        public long? Ecd_DblIncrementoIdpc { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_DblCreditoImptoExterno.</summary>
        /// <value>Ecd_DblCreditoImptoExterno.</value>
        public long? Ecd_DblCreditoImptoExterno { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_DblImpto1raCcDerecho.</summary>
        /// <value>Ecd_DblImpto1raCcDerecho.</value>
        public long? Ecd_DblImpto1raCcDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_DblImpto1raCsDerecho.</summary>
        /// <value>Ecd_DblImpto1raCsDerecho.</value>
        public long? Ecd_DblImpto1raCsDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_DblImptoArt21.</summary>
        /// <value>Ecd_DblImptoArt21.</value>
        public long? Ecd_DblImptoArt21 { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_IPorcentajeEnaj.</summary>
        /// <value>Ecd_IPorcentajeEnaj.</value>
        public decimal? Ecd_IPorcentajeEnaj { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_SRutContribuyente.</summary>
        /// <value>Cnt_SRutContribuyente.</value>
        public string Cnt_SRutContribuyente { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_IPorcentajeDsSocio.</summary>
        /// <value>Ecd_IPorcentajeDsSocio.</value>
        public decimal? Ecd_IPorcentajeDsSocio { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_DblMontoRtaAfectaIgc.</summary>
        /// <value>Ecd_DblMontoRtaAfectaIgc.</value>
        public long? Ecd_DblMontoRtaAfectaIgc { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_DblMontoRtaExentaIgc.</summary>
        /// <value>Ecd_DblMontoRtaExentaIgc.</value>
        public long? Ecd_DblMontoRtaExentaIgc { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_DblExcesoDeRetiros.</summary>
        /// <value>Ecd_DblExcesoDeRetiros.</value>
        public long? Ecd_DblExcesoDeRetiros { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_DblMontoRetiroIngNoRta.</summary>
        /// <value>Ecd_DblMontoRetiroIngNoRta.</value>
        public long? Ecd_DblMontoRetiroIngNoRta { set; get; }
        /// <summary>Obtiene o establece el valor de Ecd_DblMontoRetiroIngNoRtaAis.</summary>
        /// <value>Ecd_DblMontoRetiroIngNoRtaAis.</value>
        public long? Ecd_DblMontoRetiroIngNoRtaAis { set; get; }
    }
}
