/*
 * Holds one per-holder row with integer ids, an integer RutAcc and a separate DvAcc, names, a
 * share count and nullable amounts, and builds a formatted identifier from RutAcc and DvAcc.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class DividendoAccionistaDto
    {
        public int Id { get; set; }

        public int IdDivGeneral { get; set; }

        public int IdSocAcc { get; set; }

        public int IdPersona { get; set; }

        public int RutAcc { get; set; }

        public string DvAcc { get; set; }

        public string RutAccFormat
        {
            get
            {
                // Digits are grouped by the current culture and then joined to DvAcc with a dash.
                // A null DvAcc leaves the dash at the end.
                return RutAcc.ToString("N0") + "-" + DvAcc;
            }
        }

        public string NombreAcc { get; set; }

        public string N_Apellido { get; set; }

        public long CantAcciones { get; set; }

        public decimal? MontoAccion { get; set; }

        public long? MontoHist { get; set; }

        public long? MontoAct { get; set; }

        public long? Porcentaje { get; set; }
    }
}
