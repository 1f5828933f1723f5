namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Tax-position adjustment by origin, holding the opening and closing amounts as plain longs.
    /// Aju_Id is the key.
    /// </summary>
    public class ShrT_AjusteSituacionTributaria
    {
        /// <summary>Obtiene o establece el valor de Aju_Id.</summary>
        /// <value>Aju_Id.</value>
        public int Aju_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Aju_Origen.</summary>
        /// <value>Aju_Origen.</value>
        public int Aju_Origen { set; get; }
        /// <summary>Obtiene o establece el valor de Aju_MontoFinal.</summary>
        /// <value>Aju_MontoFinal.</value>
        public long Aju_MontoFinal { set; get; }
        /// <summary>Obtiene o establece el valor de Aju_MontoInicial.</summary>
        /// <value>Aju_MontoInicial.</value>
        public long Aju_MontoInicial { set; get; }
    }
}
