namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Adjusted figures of a computed share sale; it shares its key with
    /// ShrT_FurEnajenacionesCalculadas, one row per sale. Ejc_IdEnajenacionCalculada is the key.
    /// </summary>
    public class ShrT_FurReajusteEnajenaciones
    {
        /// <summary>Obtiene o establece el valor de Ejc_IdEnajenacionCalculada.</summary>
        /// <value>Ejc_IdEnajenacionCalculada.</value>
        public int Ejc_IdEnajenacionCalculada { set; get; }
        /// <summary>Obtiene o establece el valor de Rje_DblCreditoImptoExterno.</summary>
        /// <value>Rje_DblCreditoImptoExterno.</value>
        public long? Rje_DblCreditoImptoExterno { set; get; }
        /// <summary>Obtiene o establece el valor de Rje_DblExcesoDeRetiros.</summary>
        /// <value>Rje_DblExcesoDeRetiros.</value>
        public long? Rje_DblExcesoDeRetiros { set; get; }
        /// <summary>Obtiene o establece el valor de Rje_DblImpto1raCcDerecho.</summary>
        /// <value>Rje_DblImpto1raCcDerecho.</value>
        public long? Rje_DblImpto1raCcDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Rje_DblImpto1raCsDerecho.</summary>
        /// <value>Rje_DblImpto1raCsDerecho.</value>
        public long? Rje_DblImpto1raCsDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Rje_DblImptoArt21.</summary>
        /// <value>Rje_DblImptoArt21.</value>
        public long? Rje_DblImptoArt21 { set; get; }
        /// <summary>Obtiene o establece el valor de Rje_DblIncrementoIdpc.</summary>
        /// <value>Rje_DblIncrementoIdpc.</value>
        public long? Rje_DblIncrementoIdpc { set; get; }
        /// <summary>Obtiene o establece el valor de Rje_DblMontoRetiroIngNoRta.</summary>
        /// <value>Rje_DblMontoRetiroIngNoRta.</value>
        public long Rje_DblMontoRetiroIngNoRta { set; get; }
        /// <summary>Obtiene o establece el valor de Rje_DblMontoRetiroIngNoRtaAis.</summary>
        /// <value>Rje_DblMontoRetiroIngNoRtaAis.</value>
        public long? Rje_DblMontoRetiroIngNoRtaAis { set; get; }
        /// <summary>Obtiene o establece el valor de Rje_DblMontoRtaAfectaIgc.</summary>
        /// <value>Rje_DblMontoRtaAfectaIgc.</value>
        public long? Rje_DblMontoRtaAfectaIgc { set; get; }
        /// <summary>Obtiene o establece el valor de Rje_DblMontoRtaExentaIgc.</summary>
        /// <value>Rje_DblMontoRtaExentaIgc.</value>
        public long? Rje_DblMontoRtaExentaIgc { set; get; }
    }
}
