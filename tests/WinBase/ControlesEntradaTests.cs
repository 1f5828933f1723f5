using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Win;
using CL.CyvaVio.HyperRenta.Win.Extension;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// Entry and formatting rules of the numeric boxes and the calendar cell the screens place.
    /// </summary>
    public class ControlesEntradaTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, and CurrentCulture belongs to the thread, so
        /// every test starts in es-CL.
        /// </summary>
        public ControlesEntradaTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-CL");
        }

        /// <summary>
        /// A minus sign is accepted only when Negative is set and the box is empty. For TByte, "25"
        /// then '6' would give 256, which is above the byte maximum of 255.
        /// </summary>
        [Theory]
        [InlineData(NumericTextBoxType.TLong, false, "12", '3', true)]
        [InlineData(NumericTextBoxType.TLong, false, "12", 'a', false)]
        [InlineData(NumericTextBoxType.TLong, false, "", '-', false)]
        [InlineData(NumericTextBoxType.TLong, true, "", '-', true)]
        [InlineData(NumericTextBoxType.TLong, true, "5", '-', false)]
        [InlineData(NumericTextBoxType.TLong, false, "12", ',', false)]
        [InlineData(NumericTextBoxType.TDecimal, false, "12", ',', true)]
        [InlineData(NumericTextBoxType.TDecimal, false, "1,5", ',', false)]
        [InlineData(NumericTextBoxType.TByte, false, "25", '6', false)]
        public void TextBoxNumerico_AceptaSoloNumerosDeSuTipo(NumericTextBoxType tipo, bool negativo, string texto, char tecla, bool aceptada)
        {
            var txt = new TextBoxNumerico { TipoNumero = tipo, Negative = negativo, Text = texto };
            // The caret is placed at the end because whether a key is accepted depends on where it
            // goes.
            txt.SelectionStart = texto.Length;

            Assert.Equal(aceptada, txt.AceptaTecla(tecla));
        }

        [Fact]
        public void TextBoxNumerico_LeeElTextoYMuestraSeparadores()
        {
            var txt = new TextBoxNumerico { Negative = true };

            // In es-CL the dots are group separators, so this reads as -1234567.
            txt.Text = "-1.234.567";
            Assert.Equal(-1234567m, txt.Value);
            Assert.True(txt.SignoNegativo);

            txt.Text = "12x";
            Assert.Null(txt.Value);

            txt.Value = 2500000m;
            Assert.Equal("2.500.000", txt.Text);

            // FormatOnlyRead shows the digits without group separators.
            txt.FormatOnlyRead = true;
            txt.Value = 2500000m;
            Assert.Equal("2500000", txt.Text);
        }

        [Theory]
        [InlineData("1.500.000", 1500000L)]
        [InlineData("", 0L)]
        [InlineData("-5", null)]
        [InlineData("99999999999999999999", null)]
        public void TextBoxNumericoMonto_LeeMontosEnteros(string texto, long? esperado)
        {
            Assert.Equal(esperado, TextBoxNumericoMonto.Leer(texto));
        }

        [Fact]
        public void CeldaCalendario_SeEditaDentroDeLosLimitesDeLaColumna()
        {
            using (var frm = new Form())
            {
                var dgv = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                var col = new DataGridViewTextCalendarColumn(new DgvCalColTag("01-01-2022", "31-12-2022")) { Name = "Fecha" };
                dgv.Columns.Add(col);
                frm.Controls.Add(dgv);
                frm.Show();
                dgv.Rows.Add();

                Assert.Null(dgv.Rows[0].Cells[0].Value);
                Assert.Equal(typeof(DateTime), dgv.Rows[0].Cells[0].ValueType);

                // 2023-03-15 is later than the column's limit, so the editor clamps it to
                // 2022-12-31.
                dgv.Rows[0].Cells[0].Value = new DateTime(2023, 3, 15);
                dgv.CurrentCell = dgv.Rows[0].Cells[0];
                Assert.True(dgv.BeginEdit(true));

                var calendario = Assert.IsType<CalendarEditingControl>(dgv.EditingControl);
                Assert.Equal(new DateTime(2022, 12, 31), calendario.MaxDate);
                Assert.Equal(new DateTime(2022, 12, 31), calendario.Value);

                calendario.Value = new DateTime(2022, 6, 30);
                // EndEdit writes the editor's date back into the cell.
                dgv.EndEdit();
                Assert.Equal(new DateTime(2022, 6, 30), dgv.Rows[0].Cells[0].Value);
                Assert.Equal("30-06-2022", dgv.Rows[0].Cells[0].FormattedValue);
            }
        }
    }
}
