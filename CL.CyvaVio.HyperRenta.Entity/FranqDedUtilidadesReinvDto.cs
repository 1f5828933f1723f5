/*
 * Computes a capped amount from stored inputs on every read. RliInvertida clamps a remainder at
 * zero, RliReinvertida takes a percentage of it, MontoTopeUf turns a unit count into money, and
 * MontoMinAplicar picks the smallest of these.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FranqDedUtilidadesReinvDto
    {
        public long RentaLiquidaImponible { get; set; }

        public long GastosRechazados { get; set; }

        public long TotalRetiroDividendo { get; set; }

        public long RliInvertida
        {
            get
            {
                // For example, 1,000,000 - 200,000 - 300,000 gives 500,000. Any negative remainder
                // becomes 0.
                var rliReinvertida = RentaLiquidaImponible - GastosRechazados - TotalRetiroDividendo;
                return rliReinvertida < 0 ? 0 : rliReinvertida;
            }
        }

        public decimal PorcentajeRliReinvertida { get; set; }

        public long RliReinvertida
        {
            get
            {
                var result = PorcentajeRliReinvertida / 100 * Convert.ToDecimal(RliInvertida);
                // Half units round away from zero: 50 percent of 5 is 2.5, which gives 3.
                return (long)Math.Round(result, 0, MidpointRounding.AwayFromZero);
            }
        }

        public long RliReinvertidaManual { get; set; }

        public int CantTopeUf { get; set; }

        public decimal ValorUf { get; set; }

        public long MontoTopeUf
        {
            get
            {
                // The cast truncates toward zero: 100 times 1234.567 gives 123456.
                return (long)(Convert.ToDecimal(CantTopeUf) * ValorUf);
            }
        }

        public long MontoMinAplicar
        {
            get
            {
                // The result is 0 unless RebajaAplicada is set. A RliReinvertidaManual of zero or
                // less is ignored; a positive one can only lower the result.
                if (!RebajaAplicada)
                    return 0;

                return RliReinvertidaManual > 0 ? Math.Min(Math.Min(RliReinvertida, MontoTopeUf), RliReinvertidaManual) : Math.Min(RliReinvertida, MontoTopeUf);
            }
        }

        public bool RebajaAplicada { get; set; }

    }
}
