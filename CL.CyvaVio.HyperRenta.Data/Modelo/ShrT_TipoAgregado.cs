namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Catalogue of add-back types. No code reads or writes its columns, so only the key, Id, is
    /// declared.
    /// </summary>
    public class ShrT_TipoAgregado
    {
        /// <summary>Obtiene o establece el valor de Id.</summary>
        /// <value>Id.</value>
        public int Id { set; get; }
    }
}
