namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// nAnio, nMes and nIPC are all nullable, so a row may be missing its period or its index
    /// value. Lookups by year and month must handle null, and any division by nIPC must guard
    /// against both null and zero.
    /// </summary>
    public class ShrT_TablaIPC
    {
        /// <summary>Obtiene o establece el valor de ID_IPC.</summary>
        /// <value>ID_IPC.</value>
        public int ID_IPC { set; get; }
        /// <summary>Obtiene o establece el valor de nAnio.</summary>
        /// <value>nAnio.</value>
        public int? nAnio { set; get; }
        /// <summary>Obtiene o establece el valor de nMes.</summary>
        /// <value>nMes.</value>
        public int? nMes { set; get; }
        /// <summary>Obtiene o establece el valor de nIPC.</summary>
        /// <value>nIPC.</value>
        public decimal? nIPC { set; get; }
    }
}
