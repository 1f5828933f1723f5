namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Free-zone credit per branch. Czf_Id is the key.
    /// </summary>
    public class ShrT_CredZonaFranca
    {
        /// <summary>Obtiene o establece el valor de Czf_Id.</summary>
        /// <value>Czf_Id.</value>
        public int Czf_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Czf_SucursalDesc.</summary>
        /// <value>Czf_SucursalDesc.</value>
        public string Czf_SucursalDesc { set; get; }
        /// <summary>Obtiene o establece el valor de Czf_Monto.</summary>
        /// <value>Czf_Monto.</value>
        public long Czf_Monto { set; get; }
    }
}
