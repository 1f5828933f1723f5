namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Control table of share sales. No code reads or writes its columns, so only the key, Id, is
    /// declared.
    /// </summary>
    public class ShrT_FurCtrlEnajenaciones
    {
        /// <summary>Obtiene o establece el valor de Id.</summary>
        /// <value>Id.</value>
        public int Id { set; get; }
    }
}
