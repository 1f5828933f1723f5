namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Log of taxed-income balances taken by a computed sale. Rows are found by sale and VieneDe
    /// and have no id in the code, so the key, Id, is a plain store-generated identity.
    /// </summary>
    public class ShrT_LogAfecto
    {
        /// <summary>Obtiene o establece el valor de Id.</summary>
        /// <value>Id.</value>
        public int Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ejc_IdenajenacionCalculada.</summary>
        /// <value>Ejc_IdenajenacionCalculada.</value>
        public int Ejc_IdenajenacionCalculada { set; get; }
        /// <summary>Obtiene o establece el valor de sda_IdDetalleAfecto.</summary>
        /// <value>sda_IdDetalleAfecto.</value>
        public int sda_IdDetalleAfecto { set; get; }
        /// <summary>Obtiene o establece el valor de UtilidadBruta.</summary>
        /// <value>UtilidadBruta.</value>
        public long? UtilidadBruta { set; get; }
        /// <summary>Obtiene o establece el valor de UtilidadNetaConCredito.</summary>
        /// <value>UtilidadNetaConCredito.</value>
        public long? UtilidadNetaConCredito { set; get; }
        /// <summary>Obtiene o establece el valor de UtilidadNetaSinCredito.</summary>
        /// <value>UtilidadNetaSinCredito.</value>
        public long? UtilidadNetaSinCredito { set; get; }
        /// <summary>Obtiene o establece el valor de CreditoConDerecho.</summary>
        /// <value>CreditoConDerecho.</value>
        public long? CreditoConDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de CreditoSinDerecho.</summary>
        /// <value>CreditoSinDerecho.</value>
        public long? CreditoSinDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de CreditoArt21.</summary>
        /// <value>CreditoArt21.</value>
        public long? CreditoArt21 { set; get; }
        /// <summary>Obtiene o establece el valor de Incremento.</summary>
        /// <value>Incremento.</value>
        public long? Incremento { set; get; }
        /// <summary>Obtiene o establece el valor de VieneDe.</summary>
        /// <value>VieneDe.</value>
        public string VieneDe { set; get; }
        /// <summary>Obtiene o establece el valor de ImpuestoExterno.</summary>
        /// <value>ImpuestoExterno.</value>
        public long? ImpuestoExterno { set; get; }
    }
}
