using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Helper;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.DDJJ
{
    /// <summary>
    /// Summary of the 1923 sworn statement (taxable base and form 22): each concept with its
    /// amount and, for the attributed income, the partner it goes to, as TraspasosBll.Traspaso1923
    /// builds it. The transfer button writes the statement to the sworn-statement file now, as the
    /// program otherwise does on exit.
    /// </summary>
    public partial class FrmResumenDDJJ1923 : FormBase
    {
        #region Constructor

        public FrmResumenDDJJ1923()
        {
            InitializeComponent();
            // The amount columns share this one right-aligned style object, and the RUT column
            // gets its own.
            var numero = Gen.GetStyle("right");
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(50, "N°", "Concepto", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(300, "Concepto", "Glosa", true),
                Gen.DgvTxtCol(100, "RUT", "Rut", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(180, "Nombre", "Nombre", true),
                Gen.DgvTxtCol(110, "Monto", "Monto", true, numero),
                Gen.DgvTxtCol(110, "Renta atribuida", "MontoRentaAtrib", true, numero),
                Gen.DgvTxtCol(110, "Crédito con devolución", "ConDerechoDevol", true, numero),
                Gen.DgvTxtCol(110, "Crédito sin devolución", "SinDerechoDevol", true, numero),
                Gen.DgvTxtCol(110, "Crédito pagado exterior", "CredPagExterior", true, numero));
        }

        #endregion

        #region Eventos

        private void FrmResumenDDJJ1923_Load(object sender, EventArgs e)
        {
            // The summary is built once, at load, for the contributor type current then. It is not
            // refreshed while the form stays open.
            Ejecutar(() => Mostrar(TraspasosBll.Traspaso1923(Program.Contribuyente.TipoContrib.IdTipoContrib)));
        }

        private void btnTraspasar_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes leaves the statement untransferred.
            if (MessageBox.Show(this, "Se traspasará la DDJJ 1923 con los montos mostrados. ¿Desea continuar?", "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            Ejecutar(() =>
            {
                // Only the contributor type is passed, so the transfer is rebuilt by the business
                // layer rather than taken from the rows shown in this grid.
                MaTraspasosBll.CargarDeclaracionJurada1923(Program.Contribuyente.TipoContrib.IdTipoContrib);
                MessageBox.Show(this, "DDJJ 1923 traspasada.", "Traspaso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmResumenDDJJ1923_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the menu's reference to this form once it is closed.
            Program.FormMenu.FormResumenDDJJ1923 = null;
        }

        #endregion

        #region Metodos

        private void Mostrar(List<Ddjj1923Dto> lista)
        {
            dgv.Rows.Clear();
            // Rows are sorted by concept number, whatever order the list arrives in. A Rut of 0
            // marks a row with no partner and shows a blank RUT. Otherwise, where the culture
            // groups digits with a dot, Rut 12345678 with Dv 5 shows as 12.345.678-5.
            foreach (var f in lista.OrderBy(p => p.Concepto))
                dgv.Rows.Add(f.Concepto, Glosa(f.Concepto), f.Rut == 0 ? "" : f.Rut.ToString("N0") + "-" + f.Dv, f.Nombre,
                             Gen.Format(f.Monto), Gen.Format(f.MontoRentaAtrib), Gen.Format(f.ConDerechoDevol), Gen.Format(f.SinDerechoDevol), Gen.Format(f.CredPagExterior));
        }

        /// <summary>
        /// Caption of a concept from its name in Concepto1923, without the legal reference: e.g.
        /// "Remuneraciones_48XV1F578" gives "Remuneraciones".
        /// </summary>
        private static string Glosa(int concepto)
        {
            // A number with no Concepto1923 member gets an empty caption instead of a bare number.
            if (!Enum.IsDefined(typeof(Concepto1923), concepto)) return "";
            string nombre = ((Concepto1923)concepto).ToString().Split('_')[0];
            // A space goes before each capital that follows a lower-case letter or a digit, so a
            // name such as RentaAtribuida becomes Renta Atribuida. A run of capitals stays
            // together.
            return Regex.Replace(nombre, "(?<=[a-z0-9])(?=[A-Z])", " ");
        }
        #endregion
    }
}
