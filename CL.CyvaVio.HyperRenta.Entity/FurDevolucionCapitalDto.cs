/*
 * Flat record of prefixed fields with no logic, so each value is exactly what the caller sets.
 * Apart from Dlc_IdDevolucionCalculadas, every value-type field is nullable, so an unset amount
 * reads as null rather than 0 and must be handled before any arithmetic.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurDevolucionCapitalDto
    {
        /// <summary>
        /// This is the only non-nullable member; a new instance reads 0 until it is set.
        /// </summary>
        public int Dlc_IdDevolucionCalculadas { get; set; }

        public string XXX_SRutContribuyente { get; set; }

        public string XXX_SRutSocioAccionista { get; set; }

        public int? Com_IAnnioEjercicio { get; set; }

        public DateTime? Cld_DFechaDevolucion { get; set; }

        public long? Dlc_DblMontoADevol { get; set; }

        /// <summary>
        /// The rate fields are decimal while the amounts are long, so fractional values keep their
        /// digits.
        /// </summary>
        public decimal? Dlc_DblPorcImputado { get; set; }

        public decimal? Dlc_DblVariacionIpc { get; set; }

        public long? Dlc_DblMontoActualizado { get; set; }

        public long? Dlc_NutilidaAfectaBruta { get; set; }

        public long? Dlc_NutilidadAfectaCcred { get; set; }

        public long? Dlc_NutilidadAfectaScred { get; set; }

        public long? Dlc_NutilidadExentaBruta { get; set; }

        public long? Dlc_DblMontoRebajaRasIrNois { get; set; }

        public long? Dlc_DblMontoRebajaRasIrNais { get; set; }

        public long? Dlc_DblMontoRebajaRasImpFut { get; set; }

        public long? Dlc_DblMontoRebajaRasInIdpc { get; set; }

        public long? Dlc_DblMontoRebajaRasImpCdd { get; set; }

        public long? Dlc_DblMontoRebajaRasImpSdd { get; set; }

        public long? Dlc_DblMontoRebajaRasImpExt { get; set; }

        public long? Dlc_DblMontoRebajaRasImpA21 { get; set; }

        public DateTime? FechaEnaje { get; set; }
    }
}
