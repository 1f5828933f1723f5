/*
 * Holds one row of a credit control table: a text label, a sort position, nullable amounts that
 * can stay unset instead of 0, and two optional node ids.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class CtlRemanenteImpCredDto
    {
        public int Id { get; set; }
        public int Orden { get; set; }
        public string CreditosGlosa { get; set; }
        public long? RemanenteAnnioAnt { get; set; }
        public long? RemanenteAnnioAntAct { get; set; }
        public long? MontoGenAnnio { get; set; }
        public long? CredUtilizado { get; set; }
        public long? RemanenteAnnioSig { get; set; }
        public long? ExcesoCred { get; set; }
        public int? IdNodIdpcRemAnt { get; set; }
        public int? IdNodIdpcGenAnnio { get; set; }
    }
}
