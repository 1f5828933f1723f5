namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Property taxes paid in the year and between January and April, both as plain longs. Cbr_Id
    /// is the key.
    /// </summary>
    public class ShrT_ContribucionBienesRaices
    {
        /// <summary>Obtiene o establece el valor de Cbr_Id.</summary>
        /// <value>Cbr_Id.</value>
        public int Cbr_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cbr_PagadasAnnio.</summary>
        /// <value>Cbr_PagadasAnnio.</value>
        public long Cbr_PagadasAnnio { set; get; }
        /// <summary>Obtiene o establece el valor de Cbr_PagadasEneroAbril.</summary>
        /// <value>Cbr_PagadasEneroAbril.</value>
        public long Cbr_PagadasEneroAbril { set; get; }
    }
}
