/*
 * Carries long amounts for one record keyed by IdContrib and derives three totals from them on
 * every read, so nothing is cached and a setter changes the totals at once. The nullable fields,
 * DepFinanciera and CantidadBienes feed none of the totals.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class DdanDto
    {
        public int Id { get; set; }

        public int IdContrib { get; set; }

        public long DepFinanciera { get; set; }

        public long MtoTotalDepTrib
        {
            get
            {
                // Equals BienesDepNormal plus MtoTotalDepAcel. BienesDepNorAce is not added.
                return BienesDepNormal + BienesDepAce1Ter + BienesDepAce1Annio + BienesDepAce1Dec + BienesDepInst50 + BienesDepInst100 + DepInst100Bis;
            }
        }

        public long MtoTotalDepAcel
        {
            get
            {
                return BienesDepAce1Ter + BienesDepAce1Annio + BienesDepAce1Dec + BienesDepInst50 + BienesDepInst100 + DepInst100Bis;
            }
        }

        public long BienesDepNormal { get; set; }

        public long BienesDepNorAce { get; set; }

        public long BienesDepAce1Ter { get; set; }

        public long BienesDepAce1Annio { get; set; }

        public long BienesDepAce1Dec { get; set; }

        public long BienesDepInst50 { get; set; }

        public long BienesDepInst100 { get; set; }

        public long DepInst100Bis { get; set; }

        public long? DifDeprecEnajenacion { get; set; }

        public long? DifDeprecCastigos { get; set; }

        public long? OtrosAjustes { get; set; }

        public long CantidadBienes { get; set; }

        public long DiferenciaDepreciaciones
        {
            get
            {
                // Adds five of the six fields that MtoTotalDepAcel sums, leaving out
                // BienesDepAce1Annio, then subtracts BienesDepNorAce. For example, 100 + 0 + 50 +
                // 0 + 0 - 30 gives 120, and the result can be negative.
                return BienesDepAce1Ter + BienesDepAce1Dec + BienesDepInst50 + BienesDepInst100 + DepInst100Bis - BienesDepNorAce;
            }
        }
    }
}
