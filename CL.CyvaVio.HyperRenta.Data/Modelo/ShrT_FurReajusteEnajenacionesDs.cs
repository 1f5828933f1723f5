namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Adjusted figures of a partner share sale; it shares its key with
    /// ShrT_FurEnajenacionesCalculadasDs, one row per sale. Ecd_IdEnajenacionCalculadaDs is the
    /// key.
    /// </summary>
    public class ShrT_FurReajusteEnajenacionesDs
    {
        /// <summary>Obtiene o establece el valor de Ecd_IdEnajenacionCalculadaDs.</summary>
        /// <value>Ecd_IdEnajenacionCalculadaDs.</value>
        public int Ecd_IdEnajenacionCalculadaDs { set; get; }
        /// <summary>Obtiene o establece el valor de Rds_DblCreditoImptoExterno.</summary>
        /// <value>Rds_DblCreditoImptoExterno.</value>
        public long? Rds_DblCreditoImptoExterno { set; get; }
        /// <summary>Obtiene o establece el valor de Rds_DblExcesoDeRetiros.</summary>
        /// <value>Rds_DblExcesoDeRetiros.</value>
        public long? Rds_DblExcesoDeRetiros { set; get; }
        /// <summary>Obtiene o establece el valor de Rds_DblImpto1raCcDerecho.</summary>
        /// <value>Rds_DblImpto1raCcDerecho.</value>
        public long? Rds_DblImpto1raCcDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Rds_DblImpto1raCsDerecho.</summary>
        /// <value>Rds_DblImpto1raCsDerecho.</value>
        public long? Rds_DblImpto1raCsDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Rds__DblImptoArt21.</summary>
        /// <value>Rds__DblImptoArt21.</value>
        public long? Rds__DblImptoArt21 { set; get; }
        /// <summary>Obtiene o establece el valor de Rds_DblIncrementoIdpc.</summary>
        /// <value>Rds_DblIncrementoIdpc.</value>
        public long? Rds_DblIncrementoIdpc { set; get; }
        /// <summary>Obtiene o establece el valor de Rds_DblMontoRetiroIngNoRta.</summary>
        /// <value>Rds_DblMontoRetiroIngNoRta.</value>
        public long Rds_DblMontoRetiroIngNoRta { set; get; }
        /// <summary>Obtiene o establece el valor de Rds_DblMontoRetiroIngNoRtaAis.</summary>
        /// <value>Rds_DblMontoRetiroIngNoRtaAis.</value>
        public long? Rds_DblMontoRetiroIngNoRtaAis { set; get; }
        /// <summary>Obtiene o establece el valor de Rds_DblMontoRtaAfectaIgc.</summary>
        /// <value>Rds_DblMontoRtaAfectaIgc.</value>
        public long? Rds_DblMontoRtaAfectaIgc { set; get; }
        /// <summary>Obtiene o establece el valor de Rds_DblMontoRtaExentaIgc.</summary>
        /// <value>Rds_DblMontoRtaExentaIgc.</value>
        public long? Rds_DblMontoRtaExentaIgc { set; get; }
    }
}
