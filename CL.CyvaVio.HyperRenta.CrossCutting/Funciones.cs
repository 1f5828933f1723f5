using System;

namespace CL.CyvaVio.HyperRenta.CrossCutting
{
    /// <summary>
    /// Numeric helpers of the calculations.
    /// </summary>
    public static class Funciones
    {
        /// <summary>
        /// Cuts the value to the given decimals without rounding, e.g. 0.2564102 to 6 decimals
        /// gives 0.256410.
        /// </summary>
        public static decimal Truncate(decimal valor, int decimales)
        {
            decimal factor = (decimal)Math.Pow(10, decimales);
            return Math.Truncate(valor * factor) / factor;
        }

        /// <summary>
        /// The amount, or 0 when it is null.
        /// </summary>
        public static long GetLong(long? valor)
        {
            return valor ?? 0;
        }
    }
}
