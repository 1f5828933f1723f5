using System;
using System.Globalization;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.CrossCutting
{
    /// <summary>
    /// Extension methods shared by every layer: membership tests, text cuts and the conversions of
    /// grid cells, file columns and amounts.
    /// </summary>
    public static class Extensiones
    {
        private static readonly CultureInfo CulturaChile = new CultureInfo("es-CL");

        /// <summary>
        /// Tells whether the value equals any of the given values, as SQL IN does, e.g.
        /// "14 G".In("14 A", "14 G") is true.
        /// </summary>
        public static bool In<T>(this T obj, params T[] list)
        {
            return list.Contains(obj);
        }

        /// <summary>
        /// The text without its last n characters, e.g. "123456785" without 1 gives "12345678".
        /// </summary>
        public static string RemoveLastChars(this string texto, int n)
        {
            return texto.Substring(0, texto.Length - n);
        }

        /// <summary>
        /// The last n characters of the text, e.g. the check digit of "123456785".
        /// </summary>
        public static string Right(this string texto, int n)
        {
            return texto.Substring(texto.Length - n);
        }

        /// <summary>
        /// Null, DBNull and empty text give 0; any other value is converted, so non-numeric text
        /// throws FormatException.
        /// </summary>
        public static int ToInt(this object valor)
        {
            return EsVacio(valor) ? 0 : Convert.ToInt32(valor);
        }

        /// <summary>
        /// Null, DBNull and empty text give 0; decimals are rounded to the nearest whole number.
        /// </summary>
        public static long ToLong(this object valor)
        {
            return EsVacio(valor) ? 0 : Convert.ToInt64(Convert.ToDecimal(valor));
        }

        /// <summary>
        /// Null, DBNull and empty text give 0.
        /// </summary>
        public static decimal ToDecimal(this object valor)
        {
            return EsVacio(valor) ? 0 : Convert.ToDecimal(valor);
        }

        /// <summary>
        /// Whole-number text as a long, or null when the text is not one.
        /// </summary>
        public static long? ToLongN(this string texto)
        {
            long numero;
            return long.TryParse(texto, out numero) ? numero : (long?)null;
        }

        /// <summary>
        /// The amount rounded to whole pesos, halves away from zero (2.5 gives 3).
        /// </summary>
        public static long ToLongAproximado(this decimal valor)
        {
            return (long)Math.Round(valor, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The amount rounded to whole pesos as ToLongAproximado does; null stays null.
        /// </summary>
        public static long? Round(this decimal? valor)
        {
            return valor == null ? (long?)null : valor.Value.ToLongAproximado();
        }

        /// <summary>
        /// 0 becomes null, so a node with no amount is left empty.
        /// </summary>
        public static long? ZeroAsNull(this long? valor)
        {
            return valor == 0 ? null : valor;
        }

        /// <summary>
        /// A date, or a day-first text such as "31/12/2022" or "31-12-2022"; null or text that is
        /// not a date gives null.
        /// </summary>
        public static DateTime? ToDateFromStr(this object valor)
        {
            if (valor is DateTime) return (DateTime)valor;
            DateTime fecha;
            return DateTime.TryParse(Convert.ToString(valor), CulturaChile, DateTimeStyles.None, out fecha) ? fecha : (DateTime?)null;
        }

        /// <summary>
        /// As ToDateFromStr, but a value that is not a date throws InvalidOperationException.
        /// </summary>
        public static DateTime ToDate(this object valor)
        {
            return valor.ToDateFromStr().Value;
        }

        /// <summary>
        /// The date as "dd/MM/yyyy", the text ToDate reads back; null gives an empty text.
        /// </summary>
        public static string ToDateStr(this DateTime? fecha)
        {
            return fecha == null ? string.Empty : fecha.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        private static bool EsVacio(object valor)
        {
            return valor == null || valor == DBNull.Value || valor.ToString().Trim() == string.Empty;
        }
    }
}
