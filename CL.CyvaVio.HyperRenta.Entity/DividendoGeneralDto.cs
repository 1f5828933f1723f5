/*
 * Holds one header row with a date, a series, nullable totals and two flags, and carries its list
 * of DividendoAccionistaDto rows.
 */
using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class DividendoGeneralDto
    {
        public int Id { get; set; }

        public int IdContrib { get; set; }

        public DateTime? Fecha { get; set; }

        public long? Numero { get; set; }

        public string Serie { get; set; }

        public long? TotAcciones { get; set; }

        public decimal? MontoAcciones { get; set; }

        public long? MontoGlbHist { get; set; }

        public long? MontoAct { get; set; }

        public bool ImputarIsfut { get; set; }

        public bool DistManual { get; set; }

        /// <summary>
        /// Not initialized by the class, so it reads null until assigned. Callers must set it
        /// before adding or enumerating rows.
        /// </summary>
        public List<DividendoAccionistaDto> ListaDividendoAccionista { get; set; }
    }
}
