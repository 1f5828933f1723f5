namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Control of voluntary first-category tax: balances, adjustment, caps and payment, all
    /// nullable. Civ_Id is the key.
    /// </summary>
    public class ShrT_ControlIdpcVoluntario
    {
        /// <summary>Obtiene o establece el valor de Civ_Id.</summary>
        /// <value>Civ_Id.</value>
        public int Civ_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Civ_SaldoAcumAnioAnt.</summary>
        /// <value>Civ_SaldoAcumAnioAnt.</value>
        public long? Civ_SaldoAcumAnioAnt { set; get; }
        /// <summary>Obtiene o establece el valor de Civ_ReajusteAnual.</summary>
        /// <value>Civ_ReajusteAnual.</value>
        public long? Civ_ReajusteAnual { set; get; }
        /// <summary>Obtiene o establece el valor de Civ_TopeDeduRliPositiva.</summary>
        /// <value>Civ_TopeDeduRliPositiva.</value>
        public long? Civ_TopeDeduRliPositiva { set; get; }
        /// <summary>Obtiene o establece el valor de Civ_MontoDeduRli.</summary>
        /// <value>Civ_MontoDeduRli.</value>
        public long? Civ_MontoDeduRli { set; get; }
        /// <summary>Obtiene o establece el valor de Civ_BaseIdpcAnioActual.</summary>
        /// <value>Civ_BaseIdpcAnioActual.</value>
        public long? Civ_BaseIdpcAnioActual { set; get; }
        /// <summary>Obtiene o establece el valor de Civ_MontoPago.</summary>
        /// <value>Civ_MontoPago.</value>
        public long? Civ_MontoPago { set; get; }
    }
}
