using System;
using System.Globalization;
using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Win.Extension
{
    /// <summary>
    /// Text box for a whole amount: it takes digits only and shows the amount with thousand
    /// separators once left, e.g. 1500000 as "1.500.000" in es-CL. Value is 0 while the box is
    /// empty.
    /// </summary>
    public class TextBoxNumericoMonto : TextBox
    {
        private long valor;
        private bool escribiendo;

        public TextBoxNumericoMonto()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// The amount shown; setting it rewrites the text, formatted.
        /// </summary>
        public long Value
        {
            get { return valor; }
            set
            {
                valor = value;
                Escribir(value.ToString("N0", CultureInfo.CurrentCulture));
            }
        }

        /// <summary>
        /// Where an amount too large to hold is reported when the box is left.
        /// </summary>
        public ErrorProvider ErrorProvider { get; set; }

        /// <summary>
        /// Reads a text as an amount: group separators are allowed and an empty text is 0; any
        /// other text, or one beyond a long, gives null.
        /// </summary>
        public static long? Leer(string texto)
        {
            long monto;
            if (string.IsNullOrWhiteSpace(texto)) return 0;
            return long.TryParse(texto.Trim(), NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out monto) ? monto : (long?)null;
        }

        /// <summary>
        /// Only control keys and digits go in.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!escribiendo) valor = Leer(Text) ?? 0;
            base.OnTextChanged(e);
        }

        /// <summary>
        /// On leaving, a text that is not an amount is reported through ErrorProvider and left as
        /// typed; a valid one is shown formatted.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            bool invalido = Leer(Text) == null;
            if (ErrorProvider != null) ErrorProvider.SetError(this, invalido ? "Monto no válido." : string.Empty);
            if (!invalido) Value = valor;
            base.OnLeave(e);
        }

        private void Escribir(string texto)
        {
            escribiendo = true;
            try { Text = texto; }
            finally { escribiendo = false; }
        }
    }
}
