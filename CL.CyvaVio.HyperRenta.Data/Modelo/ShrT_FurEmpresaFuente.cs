namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Source company of reinvested funds. The RUT is the key; a row is only added when no row with
    /// that RUT exists. Emf_SRutEmpresaFuente is the key.
    /// </summary>
    public class ShrT_FurEmpresaFuente
    {
        /// <summary>Obtiene o establece el valor de Emf_SRutEmpresaFuente.</summary>
        /// <value>Emf_SRutEmpresaFuente.</value>
        public string Emf_SRutEmpresaFuente { set; get; }
        /// <summary>Obtiene o establece el valor de Emf_SNombreEmpresaFuente.</summary>
        /// <value>Emf_SNombreEmpresaFuente.</value>
        public string Emf_SNombreEmpresaFuente { set; get; }
    }
}
