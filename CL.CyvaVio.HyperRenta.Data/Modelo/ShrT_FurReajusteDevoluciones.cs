namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Adjusted figures of a computed capital refund; it shares its key with
    /// ShrT_FurDevolucionesCalculadas, one row per refund. Dlc_IdDevolucionCalculadas is the key.
    /// </summary>
    public class ShrT_FurReajusteDevoluciones
    {
        /// <summary>Obtiene o establece el valor de Dlc_IdDevolucionCalculadas.</summary>
        /// <value>Dlc_IdDevolucionCalculadas.</value>
        public int Dlc_IdDevolucionCalculadas { set; get; }
        /// <summary>Obtiene o establece el valor de Rjd_DblMontoRebajaRasImpA21.</summary>
        /// <value>Rjd_DblMontoRebajaRasImpA21.</value>
        public long? Rjd_DblMontoRebajaRasImpA21 { set; get; }
        /// <summary>Obtiene o establece el valor de Rjd_DblMontoRebajaRasImpCdd.</summary>
        /// <value>Rjd_DblMontoRebajaRasImpCdd.</value>
        public long? Rjd_DblMontoRebajaRasImpCdd { set; get; }
        /// <summary>Obtiene o establece el valor de Rjd_DblMontoRebajaRasImpExt.</summary>
        /// <value>Rjd_DblMontoRebajaRasImpExt.</value>
        public long? Rjd_DblMontoRebajaRasImpExt { set; get; }
        /// <summary>Obtiene o establece el valor de Rjd_DblMontoRebajaRasImpFut.</summary>
        /// <value>Rjd_DblMontoRebajaRasImpFut.</value>
        public long? Rjd_DblMontoRebajaRasImpFut { set; get; }
        /// <summary>Obtiene o establece el valor de Rjd_DblMontoRebajaRasImpSdd.</summary>
        /// <value>Rjd_DblMontoRebajaRasImpSdd.</value>
        public long? Rjd_DblMontoRebajaRasImpSdd { set; get; }
        /// <summary>Obtiene o establece el valor de Rjd_DblMontoRebajaRasInIdpc.</summary>
        /// <value>Rjd_DblMontoRebajaRasInIdpc.</value>
        public long? Rjd_DblMontoRebajaRasInIdpc { set; get; }
        /// <summary>Obtiene o establece el valor de Rjd_DblMontoRebajaRasIrNois.</summary>
        /// <value>Rjd_DblMontoRebajaRasIrNois.</value>
        public long? Rjd_DblMontoRebajaRasIrNois { set; get; }
        /// <summary>Obtiene o establece el valor de Rjd_NutilidaAfectaBruta.</summary>
        /// <value>Rjd_NutilidaAfectaBruta.</value>
        public long? Rjd_NutilidaAfectaBruta { set; get; }
        /// <summary>Obtiene o establece el valor de Rjd_NutilidadExentaBruta.</summary>
        /// <value>Rjd_NutilidadExentaBruta.</value>
        public long? Rjd_NutilidadExentaBruta { set; get; }
        /// <summary>Obtiene o establece el valor de Rjd_NutilidadAfectaCcred.</summary>
        /// <value>Rjd_NutilidadAfectaCcred.</value>
        public long? Rjd_NutilidadAfectaCcred { set; get; }
        /// <summary>Obtiene o establece el valor de Rjd_NutilidadAfectaScred.</summary>
        /// <value>Rjd_NutilidadAfectaScred.</value>
        public long? Rjd_NutilidadAfectaScred { set; get; }
        /// <summary>Obtiene o establece el valor de Rjd_DblMontoRebajaRasIrNais.</summary>
        /// <value>Rjd_DblMontoRebajaRasIrNais.</value>
        public long? Rjd_DblMontoRebajaRasIrNais { set; get; }
    }
}
