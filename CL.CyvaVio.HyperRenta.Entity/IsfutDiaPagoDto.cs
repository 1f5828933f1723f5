/*
 * Holds the inputs and results for one payment day: the date as text, three decimal index values,
 * nullable Int64 amounts and double results. Apart from parsing the date, nothing is calculated
 * inside, so the double fields are filled by the caller.
 */
using System;
using System.Diagnostics;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class IsfutDiaPagoDto
    {
        public string DiaPago { get; set; }

        /// <summary>
        /// Parses DiaPago on every read with Convert.ToDateTime under the current culture; null
        /// yields DateTime.MinValue and unparsable text throws FormatException.
        /// </summary>
        public DateTime DiaPagoFecha { get { return Convert.ToDateTime(DiaPago); } }

        /// <summary>
        /// Hidden from debugger variable windows so only the matching property shows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Decimal _ipcAnual;

        public Decimal IPCAnual
        {
            get { return _ipcAnual; }
            set { _ipcAnual = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Decimal _ipcAnterior;

        public Decimal IPCAnterior
        {
            get { return _ipcAnterior; }
            set { _ipcAnterior = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Decimal _ipcCierreAnio;

        public Decimal IPCCierreAnio
        {
            get => _ipcCierreAnio;
            set => _ipcCierreAnio = value;
        }

        public Int64? Sac2016SD { get; set; }

        /// <summary>
        /// Each _act double sits beside its Int64? source; this class does not derive one from the
        /// other.
        /// </summary>
        public double Sac2016SD_act { get; set; }


        public Int64? Sac2016CD { get; set; }

        public double Sac2016CD_act { get; set; }

        public double Tef2020 { get; set; }

        public Int64? Stut3112 { get; set; }

        public Int64? RentasAfectas { get; set; }

        public Int64? MontoIniSus { get; set; }

        public double MontoIniSus_act { get; set; }

        public Int64? RetDivEntregados { get; set; }

        public Int64? MovsReorgEmp { get; set; }

        public Int64? PartidasInciso { get; set; }

        public Int64? AjustesSII { get; set; }

        public Int64? RentasGravadas { get; set; }

        public Int64? MontoMaxSus { get; set; }

        public Int64? MontoAfectar { get; set; }

        public Int64? CantAfectaISFUT { get; set; }

        public double IncremIDPC_SD { get; set; }

        public double IncremIDPC_CD { get; set; }

        public double BaseImp { get; set; }

        public double ImpuestoSust { get; set; }

        public double CredsIDPC { get; set; }

        public double ISFUTaPagar { get; set; }

        /// <summary>
        /// Public fields, not properties, so code that enumerates only properties will not see
        /// them.
        /// </summary>
        public Nullable<decimal> grillaRebajaStut;
        public Nullable<decimal> grillaRebajaSacSD;
        public Nullable<decimal> grillaRebajaSacCD;
        public Nullable<decimal> grillaIsfutAct;
    }
}
