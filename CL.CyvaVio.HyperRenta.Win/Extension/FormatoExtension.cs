using System.Globalization;

namespace CL.CyvaVio.HyperRenta.Win.Extension
{
    /// <summary>
    /// Display format of amounts in grids and labels.
    /// </summary>
    public static class FormatoExtension
    {
        /// <summary>
        /// The amount with thousand separators of the current culture and no decimals, e.g.
        /// 1234567 as "1.234.567" in es-CL.
        /// </summary>
        public static string Format(this long valor)
        {
            return valor.ToString("N0", CultureInfo.CurrentCulture);
        }
    }
}
