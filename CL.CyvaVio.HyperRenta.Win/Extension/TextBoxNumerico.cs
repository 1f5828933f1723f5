using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Win.Extension
{
    /// <summary>
    /// Text box that takes only a number of its kind (TipoNumero) and shows it with thousand
    /// separators of the current culture, e.g. 1234567 as "1.234.567" in es-CL. Value holds the
    /// number, null while the box is empty or its text is not a valid number.
    /// </summary>
    public class TextBoxNumerico : TextBox
    {
        #region Campos

        private decimal? valor;
        private bool escribiendo;

        #endregion

        public TextBoxNumerico()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        #region Propiedades

        /// <summary>
        /// Kind of number taken. Left at 0 (no kind) the box takes whole numbers of a long, as
        /// TLong does; only TDecimal takes the decimal separator.
        /// </summary>
        [DefaultValue(typeof(NumericTextBoxType), "0")]
        public NumericTextBoxType TipoNumero { get; set; }

        /// <summary>
        /// The number shown; setting it rewrites the text, formatted.
        /// </summary>
        public decimal? Value
        {
            get { return valor; }
            set
            {
                valor = value;
                SignoNegativo = value < 0;
                Escribir(Formatear(value));
            }
        }

        /// <summary>
        /// Where a text that is not a valid number is reported when the box is left.
        /// </summary>
        public ErrorProvider ErrorProvider { get; set; }

        /// <summary>
        /// When true the thousand separators are shown only while the box is read-only; an
        /// editable box then shows the plain number.
        /// </summary>
        public bool FormatOnlyRead { get; set; }

        /// <summary>
        /// Whether a negative number may be typed (a leading "-").
        /// </summary>
        public bool Negative { get; set; }

        /// <summary>
        /// True while the value held is below zero.
        /// </summary>
        public bool SignoNegativo { get; set; }

        #endregion

        #region Reglas

        private static NumberFormatInfo Formato
        {
            get { return CultureInfo.CurrentCulture.NumberFormat; }
        }

        /// <summary>
        /// Reads a text as a number of this box's kind: group separators are allowed, an empty
        /// text is null, and a text that is not such a number (a fraction in a whole kind, a value
        /// out of the kind's range, a negative one when Negative is off) is null too.
        /// </summary>
        public decimal? Leer(string texto)
        {
            decimal numero;
            if (string.IsNullOrWhiteSpace(texto)) return null;
            var estilo = NumberStyles.AllowThousands | NumberStyles.AllowLeadingSign
                         | (TipoNumero == NumericTextBoxType.TDecimal ? NumberStyles.AllowDecimalPoint : NumberStyles.None);
            if (!decimal.TryParse(texto.Trim(), estilo, Formato, out numero)) return null;
            if (numero < 0 && !Negative) return null;
            return DentroDeRango(numero) ? numero : (decimal?)null;
        }

        private bool DentroDeRango(decimal numero)
        {
            switch (TipoNumero)
            {
                case NumericTextBoxType.TDecimal: return true;
                case NumericTextBoxType.TByte: return numero >= byte.MinValue && numero <= byte.MaxValue;
                case NumericTextBoxType.TShort: return numero >= short.MinValue && numero <= short.MaxValue;
                case NumericTextBoxType.TInt: return numero >= int.MinValue && numero <= int.MaxValue;
                default: return numero >= long.MinValue && numero <= long.MaxValue;
            }
        }

        /// <summary>
        /// The text shown for a number: "N0" (or "N2" for TDecimal) with separators, or the plain
        /// number while FormatOnlyRead holds them back on an editable box.
        /// </summary>
        public string Formatear(decimal? numero)
        {
            if (numero == null) return string.Empty;
            if (FormatOnlyRead && !ReadOnly) return numero.Value.ToString(Formato);
            return numero.Value.ToString(TipoNumero == NumericTextBoxType.TDecimal ? "N2" : "N0", Formato);
        }

        /// <summary>
        /// Whether a key may go in: control keys and digits always; "-" only as the first
        /// character when Negative is on; the decimal separator only once and only for TDecimal.
        /// The text the key would leave must still read as a number of this kind (a lone "-" is
        /// let through while typing).
        /// </summary>
        public bool AceptaTecla(char tecla)
        {
            if (char.IsControl(tecla)) return true;
            string signo = Formato.NegativeSign, coma = Formato.NumberDecimalSeparator;
            string tt = tecla.ToString();
            if (!char.IsDigit(tecla) && tt != signo && tt != coma && tt != Formato.NumberGroupSeparator) return false;

            string nuevo = Program.EventosComunes.NextValue(Text, SelectionStart, SelectionLength, tt);
            if (tt == signo && (!Negative || !nuevo.StartsWith(signo) || nuevo.LastIndexOf(signo, StringComparison.Ordinal) != 0)) return false;
            if (tt == coma && TipoNumero != NumericTextBoxType.TDecimal) return false;
            if (nuevo == signo) return true;
            return Leer(nuevo) != null;
        }

        #endregion

        #region Eventos

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!ReadOnly && !AceptaTecla(e.KeyChar)) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!escribiendo)
            {
                valor = Leer(Text);
                SignoNegativo = valor < 0;
            }
            base.OnTextChanged(e);
        }

        /// <summary>
        /// On leaving, a text that is not a valid number is reported through ErrorProvider and
        /// left as typed; a valid one is shown formatted.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            bool invalido = valor == null && !string.IsNullOrWhiteSpace(Text);
            if (ErrorProvider != null) ErrorProvider.SetError(this, invalido ? "Valor numérico no válido." : string.Empty);
            if (!invalido) Escribir(Formatear(valor));
            base.OnLeave(e);
        }

        private void Escribir(string texto)
        {
            escribiendo = true;
            try { Text = texto; }
            finally { escribiendo = false; }
        }

        #endregion
    }
}
