/*
 * Holds one movement row: code, detail, date and identifier as text, then long amounts in Ent, Sal
 * and Sdo triples, ordering integers, boolean flags, a decimal percentage and an optional nested
 * NetIsf record. Nothing links the triples here, so any Sdo balance is set by the caller.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class RenLibRetIADto
    {
        /// <summary>
        /// Nested record of public fields; its date is text, not a DateTime.
        /// </summary>
        public class NetIsf
        {
            public string fec;
            public long UtiAco;
            public long IsfPag;
        }
          
        public string CodigMovimie { get; set; }
        public string DetalMovimie { get; set; }
        public string FechaMovimie { get; set; }
        public string RutdvContrib { get; set; }
        public long DivOretTotal { get; set; }
        public long MonAfeImpFin { get; set; }
        public long RenAfe899Ent { get; set; }
        public long RenAfe899Sal { get; set; }
        public long RenAfe899Sdo { get; set; }
        public long RenAfe210Ent { get; set; }
        public long RenAfe210Sal { get; set; }
        public long RenAfe210Sdo { get; set; }
        public long RenImpRapEnt { get; set; }
        public long RenImpRapSal { get; set; }
        public long RenImpRapSdo { get; set; }
        public long CreIpeProEnt { get; set; }
        public long CreIpeProSal { get; set; }
        public long CreIpeProSdo { get; set; }
        /// <summary>
        /// Both ordering values default to 0, so rows left unset compare equal.
        /// </summary>
        public int OrdenTipoMov { get; set; }
        public int OrdenGeneral { get; set; }
        public bool ImpRexPrefer { get; set; }
        public decimal PrcRetDiv { get; set; }
        public bool RetDivUltFil { get; set; }
        public bool RenImpRapPrp { get; set; }
        public bool RenAfe899Prp { get; set; }
        public bool RenAfe210Prp { get; set; }

        /// <summary>
        /// A public field that stays null until assigned, so readers must check it before reaching
        /// UtiAco or IsfPag.
        /// </summary>
        public NetIsf netIsf;
    }

}
